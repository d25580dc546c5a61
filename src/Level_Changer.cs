/*
 * Detects when the bus reaches its parking spot, pauses the game and shows a level-complete dialog
 * with a star rating. Update sets the static collisionD flag. OnGUI then freezes time and saves
 * progress and score once per scene load through isScore. It shows ads once through ShowAds and
 * draws the dialog through closeGUI.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level_Changer : MonoBehaviour
{
	public Vector3 busPos;										// Reference to the position of the bus in world space
	public Transform parkSign;									// Reference to the park sign
	public Vector3 parkPos;										// Position of the Park where the Bus has to reach
	public int Level_No;										// Current level
	public Texture2D dialogCompleted;							// Return level complete box				
	[System.NonSerialized]
	public static bool collisionD = false;							// Boolean Set True when the Bus reaches the parking area
	public Texture[] StarTexture;
	
	public GUIStyle btnMenu;
	public GUIStyle btnRestart;
	public GUIStyle btnNext;
	public int score;
	public Rotater player;
	private bool ShowAds = false;
	private bool isScore = false;
	
	public virtual void Start ()
	{
		ShowAds = false;
		collisionD=false;
		isScore=false;
		parkPos = parkSign.transform.position;		
		player = (Rotater)transform.GetComponent ("Rotater");
	}
	
	public virtual void Update ()
	{
		busPos = gameObject.transform.position;

		Vector3 leftTop = new Vector3 (parkPos.x + 0.5f, parkPos.y + 0.5f, parkPos.z + 0.5f);
		Vector3 rightBottom = new Vector3 (parkPos.x - 0.5f, parkPos.y - 0.5f, parkPos.z - 0.5f);
		
		// Only x and z are tested, against strict half-unit bounds, so height is ignored. Once
		// set, nothing in Update clears the flag.
		if (busPos.x < leftTop.x && busPos.x > rightBottom.x && busPos.z < leftTop.z && busPos.z > rightBottom.z)
			collisionD = true;
	}
	
	public virtual void OnGUI ()
	{
		 if(collisionD)
        {
       		Time.timeScale = 0;
			Rotater.showGUI = false ;
			if(!isScore)
			{
				// LEVEL is read with a default of 0 here. Finishing the highest unlocked level
				// raises LEVEL to CURRENT_LEVEL + 1, while replaying an earlier level leaves it
				// unchanged.
				if(PlayerPrefs.GetInt("LEVEL") <= PlayerPrefs.GetInt("CURRENT_LEVEL",1))
					PlayerPrefs.SetInt("LEVEL",PlayerPrefs.GetInt("CURRENT_LEVEL",1) + 1);
				// The score is ten per unit of player.timeDuration - player.startTime, plus ten,
				// truncated; a difference of 2.5 gives 35.
				score = (int)((player.timeDuration - player.startTime) * 10 + 10);
				Debug.Log(" CURRENT_LEVEL= " + PlayerPrefs.GetInt("CURRENT_LEVEL",1));
				PlayerPrefs.SetInt("SCORE_LEVEL" + PlayerPrefs.GetInt("CURRENT_LEVEL",1),score);
				PlayerPrefs.Save();
				isScore = true;
			}
			closeGUI();
			if(!ShowAds){
				ShowAds = true;
				AdsManager.ShowBannerBC();
				AdsManager.ShowAd();
			}
            
        }
        // Time scale is restored every frame the bus is not parked.
        if (!collisionD)
            Time.timeScale = 1.0f;
	}
	
	public virtual void closeGUI ()
	{
		GUI.DrawTexture (new Rect (GetWidth (300), GetHeight (160), GetWidth (600), GetHeight (400)), dialogCompleted);
		
		if (GUI.Button (new Rect (GetWidth (716), GetHeight (460), GetWidth (144), GetHeight (64)), "", btnMenu)) {
				StartCoroutine (Load ());
				Time.timeScale = 1.0f;
				Application.LoadLevel ("MainMenu");
				
		}
		if (GUI.Button (new Rect (GetWidth (528), GetHeight (460), GetWidth (144), GetHeight (64)), "", btnRestart)) {
				StartCoroutine (Load ());
				collisionD = false;
				Time.timeScale = 1.0f;
				Application.LoadLevel (Application.loadedLevel);
				AdsManager.HideBannerBC();
		}
		if (GUI.Button (new Rect (GetWidth (340), GetHeight (460), GetWidth (144), GetHeight (64)), "", btnNext)) {
				StartCoroutine (Load ());
				Time.timeScale = 1.0f;
				Rotater.showGUI = false ;
				collisionD = false;
				// Build index 21 goes back to the menu. Any other scene loads the next build index
				// and advances CURRENT_LEVEL by one.
				if (Application.loadedLevel == 21) {
					Application.LoadLevel ("MainMenu");
				} else {
					Application.LoadLevel (Application.loadedLevel + 1);
					PlayerPrefs.SetInt ("CURRENT_LEVEL", PlayerPrefs.GetInt ("CURRENT_LEVEL", 1) + 1);
					PlayerPrefs.Save ();
				}
				AdsManager.HideBannerBC();
		}
		
			// Stars: 40 or more picks StarTexture[3], 25-39 picks [2], 10-24 picks [1] and below
			// 10 picks [0], so a score of 35 shows [2].
			if(score >= 40)
				GUI.DrawTexture (new Rect (GetWidth (454), GetHeight (285), GetWidth (292), GetHeight (147)), StarTexture[3]);
			if(score >= 25 && score < 40 )
				GUI.DrawTexture (new Rect (GetWidth (454), GetHeight (285), GetWidth (292), GetHeight (147)), StarTexture[2]);
			if(score >= 10 && score < 25)
				GUI.DrawTexture (new Rect (GetWidth (454), GetHeight (285), GetWidth (292), GetHeight (147)), StarTexture[1]);
			if(score < 10)
				GUI.DrawTexture (new Rect (GetWidth (454), GetHeight (285), GetWidth (292), GetHeight (147)), StarTexture[0]);
	}
	public virtual int GetHeight (float value)
	{
		// Maps a value on a 1200x720 reference layout to the screen; at 1080 pixels high, 160
		// becomes 240.
		float percent = (value * 100) / 720;
		return (int)(((Screen.height * percent) / 100));
	}
	
	public virtual int GetWidth (float value)
	{
		float percent = (value * 100) / 1200;
		return (int)(((Screen.width * percent) / 100));
	}
	
	public virtual IEnumerator Load ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);
	}
	
	public virtual void Main ()
	{
	}
}
