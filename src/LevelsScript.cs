/*
 * Draws a level-select screen with Unity's immediate-mode GUI: six level tiles, a back button and
 * a loading image. Start caches the screen size, applies the saved music setting, loads textures
 * into the styles and reads the highest unlocked level from PlayerPrefs. On each OnGUI pass,
 * LevelsWithLocks compares that value with each tile's number to draw either a clickable button or
 * a locked box. Choosing a level, pressing back or pressing Escape plays a click, starts the
 * activity spinner and loads a scene by name.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LevelsScript : MonoBehaviour
{
	/// <summary>
	/// Screen size is captured once in Start; nearly every rect is a fraction of these values.
	/// </summary>
	private int w, h;
	public  GUIStyle mLevelBgStyle;
    public  GUIStyle mLevelsHeaderStyle;
	public  GUIStyle mLevel1Style;
	public  GUIStyle mLevel2Style;
	public  GUIStyle mLevel3Style;
	public  GUIStyle mLevel4Style;
	public  GUIStyle mLevel5Style;
	public  GUIStyle mLevel6Style;
	public  GUIStyle mLevel7Style;
	public  GUIStyle mLevel8Style;
	public 	GUIStyle mLevel9Style;
	public	GUIStyle mBackButtonStyle;
	public 	GUIStyle mLockStyle;
	public 	GUIStyle mLockLevelStyle;
	
	AudioSource      audioSource;
	Texture2D        mLoading;
	bool             isLoading = false;
	public   int          highest_level_achieved;
	/// <summary>
	/// Tile and padlock sizes are fractions of screen size, so on a 1280x720 screen a tile is 153.6
	/// by 144 pixels.
	/// </summary>
	float mLevelWidth = 0.12f,
	           mLevelHeight = 0.2f,
		       mLockWidth = 0.04f,
			   mLockHeight = 0.06f;
	public AudioClip clicksound;
	
	
	public void Start()
	{	
		w   = Screen.width;
		h   = Screen.height;
		
		// Only the exact string "True" unpauses audio; any other value, including a missing key,
		// pauses it.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			AudioListener.pause=false;
		else 
			AudioListener.pause=true;
		
		// Resource textures replace whatever backgrounds the inspector set, and a missing resource
		// leaves null.
		mLevelsHeaderStyle.normal.background = Resources.Load("ribbon") as Texture2D;
		mLoading                             = Resources.Load("LOADING") as Texture2D;
		
		mBackButtonStyle.normal.background  = Resources.Load("back") as Texture2D;
		
		mLevel1Style.normal.background    = Resources.Load("Unlocked_level") as Texture2D;
		mLevel1Style.hover.background     = Resources.Load("unlocked_level_hover") as Texture2D;
		// Font size scales with the shorter screen side: 720 / 18 = 40 on a 1280x720 screen.
		mLevel1Style.fontSize             = GetFontSize(18);
		mLevel1Style.fontStyle            = FontStyle.Bold;
		mLevel1Style.alignment            = TextAnchor.MiddleCenter;
		
		mLockLevelStyle.normal.background = Resources.Load("locked_level") as Texture2D;
		mLockLevelStyle.fontSize          = GetFontSize(18);
		mLockLevelStyle.fontStyle         = FontStyle.Bold;
		mLockLevelStyle.alignment         = TextAnchor.MiddleCenter;
		
		mLockStyle.normal.background      = Resources.Load("lock") as Texture2D;
		
		highest_level_achieved            = PlayerPrefs.GetInt("HighestLevelAchieved");
		
		// A missing key reads as 0, so the pref is seeded with 1. The field still stays 0 for this
		// session, which leaves only level 1 playable.
		if(highest_level_achieved == 0)
		 	PlayerPrefs.SetInt("HighestLevelAchieved", 1);
		else
			highest_level_achieved = PlayerPrefs.GetInt("HighestLevelAchieved");
		
		clicksound = Resources.Load ("click") as AudioClip;
	}
	
	public  void Update() 
	{
		// Escape mirrors the back button.
		if (Input.GetKeyDown(KeyCode.Escape) )
		{
			audio.PlayOneShot(clicksound);
			StartCoroutine(showLoading());
			Application.LoadLevel("mainmenu");
		}
	}
	
	public void OnGUI() 
	{
		GUI.Box (new Rect(0, 0, w, h),"", mLevelBgStyle);
		// Uses the live Screen size rather than the cached w and h.
		GUI.Box (new Rect(Screen.width * 0.14f,Screen.height * 0.14f, Screen.width*0.72f,Screen.height*0.72f), "");
			     
        GUI.Box(new Rect(w*0.25f, h*0.02f, w*0.5f, h*0.2f), "", mLevelsHeaderStyle);
		
		// Unlike the level tiles, back leaves isLoading false, so the loading image is not drawn.
		if(GUI.Button (new Rect(w*0.07f, h*0.7f, w*0.16f, h*0.12f),"", mBackButtonStyle))
		{
			audio.PlayOneShot(clicksound);
			StartCoroutine(showLoading());
			Application.LoadLevel("mainmenu");
		}
			
		LevelsWithLocks();
		
		if(isLoading)
			GUI.DrawTexture(new Rect(w * 0.70f,h*0.73f, w*0.3f,h*0.1f), mLoading );
	}
	
	public void LevelsWithLocks()
	{
		// Level 1 is never locked.
		if(GUI.Button (new Rect(w*0.3f, h*0.2f, w*mLevelWidth,h*mLevelHeight),"1", mLevel1Style))
		{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			// Scene names are the tile numbers as strings.
			Application.LoadLevel("1");
		}
		// Each later level n follows this pattern. Below n, it is a non-clickable box plus a
		// padlock offset 0.07w and 0.1h into the tile; otherwise it is a button that loads scene
		// n. For example, with highest_level_achieved = 3, tiles 2 and 3 are buttons and 4 to 6
		// are locked.
		if(highest_level_achieved < 2)
		{
			GUI.Box(new Rect(w*0.44f, h*0.2f, w*mLevelWidth, h*mLevelHeight),"2", mLockLevelStyle);
		    GUI.Box(new Rect(w*0.51f, h*0.3f, w*mLockWidth, h*mLockHeight),"", mLockStyle);
		}
		else
		if(GUI.Button (new Rect(w*0.44f, h*0.2f, w*mLevelWidth, h*mLevelHeight),"2", mLevel1Style))
			if(highest_level_achieved >= 2)
		{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			Application.LoadLevel("2");
		}
		if(highest_level_achieved < 3)
		{
			GUI.Box(new Rect(w*0.58f, h*0.2f, w*mLevelWidth, h*mLevelHeight),"3", mLockLevelStyle);
		    GUI.Box(new Rect(w*0.65f, h*0.3f, w*mLockWidth,h*mLockHeight),"", mLockStyle);
		}
		else
		if(GUI.Button (new Rect(w*0.58f, h*0.2f, w*mLevelWidth, h*mLevelHeight),"3", mLevel1Style))
			if(highest_level_achieved >= 3)
			{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			Application.LoadLevel("3");
		    }
		// Levels 4 and 5 form a second row at 0.44h, and level 6 sits alone below them.
		if(highest_level_achieved < 4)
		{
			GUI.Box(new Rect(w*0.38f, h*0.44f, w*mLevelWidth, h*mLevelHeight),"4", mLockLevelStyle);
		    GUI.Box(new Rect(w*0.45f, h*0.54f, w*mLockWidth, h*mLockHeight),"", mLockStyle);
		}
		else
		if(GUI.Button (new Rect(w*0.38f, h*0.44f, w*mLevelWidth, h*mLevelHeight),"4", mLevel1Style))
			if(highest_level_achieved >= 4)
			{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			Application.LoadLevel("4");
			}
		if(highest_level_achieved < 5)
		{
			GUI.Box(new Rect(w*0.53f, h*0.44f, w*mLevelWidth, h*mLevelHeight),"5", mLockLevelStyle);
		    GUI.Box(new Rect(w*0.6f, h*0.54f, w*mLockWidth, h*mLockHeight),"", mLockStyle);
		}
		else
		if(GUI.Button (new Rect(w*0.53f, h*0.44f, w*mLevelWidth, h*mLevelHeight),"5", mLevel1Style))
			if(highest_level_achieved >= 5)
			{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			Application.LoadLevel("5");
			}
		if(highest_level_achieved < 6)
		{
			GUI.Box(new Rect(w*0.44f, h*0.67f, w*mLevelWidth, h*mLevelHeight),"6", mLockLevelStyle);
		    GUI.Box(new Rect(w*0.51f, h*0.77f, w*mLockWidth, h*mLockHeight),"", mLockStyle);
		}
		else
		if(GUI.Button (new Rect(w*0.44f, h*0.67f, w*mLevelWidth, h*mLevelHeight),"6", mLevel1Style))
			if(highest_level_achieved >= 6)
			{
			audio.PlayOneShot(clicksound);
			isLoading = true;
			StartCoroutine(showLoading());
			Application.LoadLevel("6");
			}
		
	}
	
	public int GetFontSize(int Ratio) 
	{
		// Integer division truncates: a 300-pixel short side gives 300 / 18 = 16.
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
	
	public IEnumerator showLoading()
	{
		// Shows the large native spinner and clears it after 7 seconds of scaled game time.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(7);
		Handheld.StopActivityIndicator();
	}
}
