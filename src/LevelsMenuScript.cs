/*
 * Draws the level map menu, a grid of twenty level tiles with star ratings plus a back button, and
 * loads the chosen level. Start makes sure LEVEL is at least 1, starts music when MUSIC is 1 and
 * hides the banner. OnGUI applies the skin and calls MapMenu each frame. MapMenu lays tiles out on
 * a 1200x720 reference scaled by GetWidth and GetHeight. Locks and stars come from the LEVEL and
 * SCORE_LEVELn keys written when a level is completed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class LevelsMenuScript : MonoBehaviour
{
	public GUISkin newSkin;
	public Texture2D titelTexture;
	public GUIStyle levelTexture;
	public GUIStyle levelLockedTexture;
	float w = Screen.width ;
	float h = Screen.height ;
	public GUIStyle backButtonStyle;
	public Texture[] StarTexture;
	public Texture[] LevelNumberTexture;
	public AudioClip bgMusic;
	
	public virtual void Start ()
	{
		w = Screen.width ;
		h = Screen.height ;
		// GetInt returns 0 when LEVEL is missing, so a fresh install is set to 1 and level 1
		// opens.
		if (PlayerPrefs.GetInt ("LEVEL") < 1) {
			PlayerPrefs.SetInt ("LEVEL", 1);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("MUSIC") == 1)
			playMusic ();
		AdsManager.HideBannerBC ();
	}
	
	public virtual void Update ()
	{
		// Escape, which is the Android back key, returns to the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			StartCoroutine(Load());
			Application.LoadLevel ("MainMenu");
		}
	}
	
	//this method handles the map selection menu
	public virtual void MapMenu ()
	{
		
		GUI.DrawTexture (new Rect (GetWidth (362), GetHeight (10), GetWidth (475), GetHeight (92)), titelTexture);  //Map selection titel texture
		
	
		// Five columns 154 reference pixels apart starting at 230, and four rows 136 apart
		// starting at 120; each tile is 114x121.
		createLevelItem(1,GetWidth(230), GetHeight(120), GetWidth(114), GetHeight(121));
		createLevelItem(2,GetWidth(384), GetHeight(120), GetWidth(114), GetHeight(121));
		createLevelItem(3,GetWidth(538), GetHeight(120), GetWidth(114), GetHeight(121));
		createLevelItem(4,GetWidth(692), GetHeight(120), GetWidth(114), GetHeight(121));
		createLevelItem(5,GetWidth(846), GetHeight(120), GetWidth(114), GetHeight(121));
		createLevelItem(6,GetWidth(230), GetHeight(256), GetWidth(114), GetHeight(121));
		createLevelItem(7,GetWidth(384), GetHeight(256), GetWidth(114), GetHeight(121));
		createLevelItem(8,GetWidth(538), GetHeight(256), GetWidth(114), GetHeight(121));
		createLevelItem(9,GetWidth(692), GetHeight(256), GetWidth(114), GetHeight(121));
		createLevelItem(10,GetWidth(846), GetHeight(256), GetWidth(114), GetHeight(121));
		createLevelItem(11,GetWidth(230), GetHeight(392), GetWidth(114), GetHeight(121));
		createLevelItem(12,GetWidth(384), GetHeight(392), GetWidth(114), GetHeight(121));
		createLevelItem(13,GetWidth(538), GetHeight(392), GetWidth(114), GetHeight(121));
		createLevelItem(14,GetWidth(692), GetHeight(392), GetWidth(114), GetHeight(121));
		createLevelItem(15,GetWidth(846), GetHeight(392), GetWidth(114), GetHeight(121));
		createLevelItem(16,GetWidth(230), GetHeight(528), GetWidth(114), GetHeight(121));
		createLevelItem(17,GetWidth(384), GetHeight(528), GetWidth(114), GetHeight(121));
		createLevelItem(18,GetWidth(538), GetHeight(528), GetWidth(114), GetHeight(121));
		createLevelItem(19,GetWidth(692), GetHeight(528), GetWidth(114), GetHeight(121));
		createLevelItem(20,GetWidth(846), GetHeight(528), GetWidth(114), GetHeight(121));
		
		 if (GUI.Button(new Rect(GetWidth(10), GetHeight(645), GetWidth(219), GetHeight(81)), "", backButtonStyle)) {
			StartCoroutine(Load());
			Application.LoadLevel ("MainMenu");
		} 
	}
	
	//this method creates each level item
	public virtual void createLevelItem (int level, float x, float y, float w, float h)
	{
		// The w and h parameters hide the screen-size fields inside this method. A level with no
		// stored score reads 0.
		int score = PlayerPrefs.GetInt("SCORE_LEVEL" + level);
		
		bool locked;
		
		// A level is locked when the stored LEVEL is below its number, so with LEVEL 3, levels 1-3
		// are open and 4-20 are locked.
		if (PlayerPrefs.GetInt ("LEVEL") < level) {
			locked = true;
		} else {
			locked = false;
		}
		
		Rect buttonPos = new Rect (x, y, w, h);
		
		if(!locked)
		{
			if (GUI.Button (buttonPos, "", levelTexture)) {
					StartCoroutine(Load());
					PlayerPrefs.SetInt ("CURRENT_LEVEL", level);
					PlayerPrefs.Save ();
					// The scene name is built from the CURRENT_LEVEL value just saved, so level 7
					// loads level7.
					Application.LoadLevel ("level" + PlayerPrefs.GetInt ("CURRENT_LEVEL",1));
				}
			
			// Number images are indexed level-1, so LevelNumberTexture needs twenty entries.
			// Single digits use a 34-wide image at offset 40, and two digits a 60-wide image at
			// offset 30.
			if(level < 10)
				GUI.DrawTexture(new Rect(x + GetWidth(40), y + GetHeight (20), GetWidth(34), GetHeight(55)), LevelNumberTexture[level-1]);
			else
				GUI.DrawTexture(new Rect(x + GetWidth(30), y + GetHeight (20), GetWidth(60), GetHeight(55)), LevelNumberTexture[level-1]);
		} else {
			// Locked tiles take the locked style and ignore clicks.
			if (GUI.Button (buttonPos, "", levelLockedTexture)) {//locked level
				
				}
		}
	// Stars use the same thresholds as the completion dialog, so an open level that has not been
	// played shows StarTexture[0].
	if(!locked)
	{
		if(score >= 40)
			GUI.DrawTexture (new Rect (x + GetWidth(10), y + GetHeight(75), GetWidth(96), GetHeight(29)), StarTexture[3]);
		
		if(score >= 25 && score < 40 )
			GUI.DrawTexture (new Rect (x + GetWidth(10), y + GetHeight(75), GetWidth(96), GetHeight(29)), StarTexture[2]);
		
		if(score >= 10 && score < 25)
			GUI.DrawTexture (new Rect (x + GetWidth(10), y + GetHeight(75), GetWidth(96), GetHeight(29)), StarTexture[1]);
		
		if(score < 10)
			GUI.DrawTexture (new Rect (x + GetWidth(10), y + GetHeight(75), GetWidth(96), GetHeight(29)), StarTexture[0]);
	}
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = newSkin;
		MapMenu ();
	}
	
	
	public virtual int GetFontSize (float Ratio)
	{
		return (int)(Mathf.Min (Screen.width, Screen.height) / Ratio);
	}
	
	public virtual int GetHeight (float value)										// Height and Width Based on the Display
	{
		// Scales a value from a 720-high reference; at 1080 pixels, GetHeight(120) is 180.
		float percent = (value * 100) / 720;
		return (int)(((Screen.height * percent) / 100));
	}
	
	public virtual int GetWidth (float value)
	{
		// Scales a value from a 1200-wide reference; at 1920 pixels, GetWidth(230) is 368.
		float percent = (value * 100) / 1200;
		return (int)(((Screen.width * percent) / 100));
	}
	
	//music methods
	public virtual void playMusic ()
	{
		// Starts only if nothing is playing, so repeated calls do not restart the clip. It loops
		// at full volume and normal pitch.
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().clip = bgMusic;
			GetComponent<AudioSource>().Play ();
		}
	}
	
	public virtual void stopMusic ()
	{
		if (GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Stop ();
	}
	
	public virtual IEnumerator Load ()													// Load Method called when any of the button which requires loading is clicked
	{
		// Shows the large Android activity indicator, then yields a zero-second wait.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);
	}
	
	public virtual void Main ()
	{
	}
}
