/*
 * Draws a level selection screen with twenty level buttons inside a framed panel, and starts the
 * chosen level. Start loads the textures and builds the layout once. OnGUI opens a GUI group on
 * the frame, so item rectangles are relative to its corner. A click writes CURRENT_LEVEL before
 * the scene loads.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour
{
	public Texture appear ;
	public Texture appearOn ;
	public Texture appear1 ;
	public Texture2D frame ;
	public Texture2D MenuSplash;
	public int Level ;
	public int count;
	public float x;
	public float y;
	
	public Rect framePos ;
	public Rect MenuPos;
	public bool draw_ = true;
	public GUIStyle MainGUI;
	
	public GUIStyle BGUI;
	
	//Back Button Var
	public Rect BbtnPos ;
	public Rect LbtnPos;
	public Texture2D Backbtn ;
	public Texture2D BackbtnOn ;
	public GUIStyle Bbtn ;
	
	public GUIStyle appearbtn ;
	
	public GUIStyle appear1btn;
	
	 public bool butn= false;
	
	float w = Screen.width ;
	
	float h = Screen.height ;
	public virtual void Awake ()				// Awake is called when the script instance is being loaded.
	{
		Level = PlayerPrefs.GetInt ("LEVEL", 1);// Get the last level played from Player Prefs.
		x = 0.015f ;
		y = 0.03f ;
	}
	
	public virtual void Start ()				// Start is called just before any of the Update methods is called the first time
	{
		Backbtn = (Texture2D)Resources.Load ("Back");
		BackbtnOn = (Texture2D)Resources.Load ("BackOn");
		frame = (Texture2D)Resources.Load ("SelectionFrame");
		MenuSplash = (Texture2D)Resources.Load ("MenuSplash");
		appear = (Texture)Resources.Load ("1");
		appearOn = (Texture)Resources.Load ("1On");
		appear1 = (Texture)Resources.Load ("2");
		Bbtn.normal.background = Backbtn;
		Bbtn.hover.background = BackbtnOn;
		Bbtn.active.background = BackbtnOn;
		appearbtn.normal.background = (Texture2D)appear;
		appearbtn.hover.background = (Texture2D)appearOn;
		appearbtn.active.background = (Texture2D)appearOn;
		appear1btn.normal.background = (Texture2D)appear1;
		MenuPos = new Rect (0, 0, Screen.width, Screen.height);
		
		// The frame height is 51% of the screen width, not of the height. On a 1280x720 screen
		// framePos is (64, 21.6, 1152, 652.8).
		framePos = new Rect (0.05f * MenuPos.width, 0.03f * MenuPos.height, 0.90f * MenuPos.width, 0.51f * MenuPos.width);
		
		// The back and loading-label rectangles are relative to the frame group, so with that
		// frame the back button sits at (23.04, 554.88, 172.8, 80.64).
		BbtnPos = new Rect (0.02f * framePos.width, 0.85f * framePos.height, 0.15f * framePos.width, 0.07f * framePos.width);
	
		LbtnPos = new Rect (0.75f * framePos.width, 0.85f * framePos.height, 0.4f * framePos.width, 0.20f * framePos.width);
		AdsManager.ShowAd ();
	}
	
	public virtual void OnGUI ()
	{
			BGUI.fontSize = 32;
			BGUI.normal.textColor = Color.white ;

				GUI.DrawTexture(MenuPos, MenuSplash);
				GUI.DrawTexture (framePos, frame);
				GUI.BeginGroup (framePos);
				
				if (butn)
					GUI.Label (LbtnPos, "Loading...", BGUI);
				if (GUI.Button (BbtnPos, "", Bbtn))				// Back Button
					Application.LoadLevel ("MainMenu");
				//  Calls the createLevelItem method to create all the levels

				createLevelItem (1, 0.05f, 0.065f);
				// Items step by 0.1 of screen width along a row, and rows sit at 0.065, 0.220 and
				// 0.375 of screen height, giving eight, eight and four items.
				createLevelItem (2, 0.15f, 0.065f);
				createLevelItem (3, 0.25f, 0.065f);
				createLevelItem (4, 0.35f, 0.065f);
				createLevelItem (5, 0.45f, 0.065f);
				createLevelItem (6, 0.55f, 0.065f);
				createLevelItem (7, 0.65f, 0.065f);
				createLevelItem (8, 0.75f, 0.065f);
				createLevelItem (9, 0.05f, 0.220f);
				createLevelItem (10, 0.15f, 0.220f);
				createLevelItem (11, 0.25f, 0.220f);
				createLevelItem (12, 0.35f, 0.220f);
				createLevelItem (13, 0.45f, 0.220f);
				createLevelItem (14, 0.55f, 0.220f);
				createLevelItem (15, 0.65f, 0.220f);
				createLevelItem (16, 0.75f, 0.220f);
				createLevelItem (17, 0.05f, 0.375f);
				createLevelItem (18, 0.15f, 0.375f);
				createLevelItem (19, 0.25f, 0.375f);
				createLevelItem (20, 0.35f, 0.375f);
				GUI.EndGroup ();
	}
	
	public virtual void createLevelItem (int level, float x, float y)
	{
		bool locked;
		// The item box is sized from the screen, not the frame, and x and y are screen fractions.
		// On 1280x720, level 2 at (0.15, 0.065) gets (192, 46.8, 217.6, 144) inside the frame.
		Rect levelPos = new Rect (x * w, y  * h,  0.17f * w, 0.2f * h);
		int width = (int)levelPos.width ;
		int height = (int)levelPos.height ;
		// A level is open when the stored LEVEL (default 1) is at least its number, so level 1 is
		// open on a fresh install.
		if (PlayerPrefs.GetInt ("LEVEL", 1) >= level)
			locked = false;
		else
			locked = true;
		GUI.BeginGroup (levelPos);
		// The button is square, using half the item width for both sides.
		Rect buttonPos = new Rect (0.01f * width, 0.02f * height, 0.5f * width, 0.5f * width);
		if (!locked) {
			if (GUI.Button (buttonPos, "", appearbtn)) {
				butn = true;
				PlayerPrefs.SetInt ("CURRENT_LEVEL", level);
				PlayerPrefs.Save ();
				Application.LoadLevel ("Level" + level);
			}
			
			MainGUI.fontSize = GetFontSize (20);
			MainGUI.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (0.42f * buttonPos.width, 0.55f * buttonPos.height, 0.20f * buttonPos.width, 0.2f * buttonPos.height), "" + level, MainGUI);
		} else {
			// Locked levels draw with the locked style and ignore clicks.
			if (GUI.Button (buttonPos, "", appear1btn)) {
			}
		}
		GUI.EndGroup ();
	}
	
	public virtual int GetFontSize (int Ratio)
	{
		// Font size is the shorter screen side divided by Ratio, so 720 / 20 gives 36.
		return (int)(Mathf.Min (w, h) / Ratio);
	}
	
	public virtual void Main ()
	{
	}

}
