/*
 * Runs a main menu drawn with Unity's immediate-mode GUI. Start loads button textures from
 * Resources and lays out rectangles scaled from an 800x480 reference. Update advances a timed
 * progress value and watches for Escape. OnGUI then picks one panel per frame from a chain of
 * flags. A title screen with a progress bar comes first and clears showtitle once the bar fills;
 * after that the quit dialog, help image, level grid or main buttons are drawn according to
 * Isdialog, helpdialog and levelshow. Level buttons read unlock flags from PlayerPrefs and load
 * the scene whose build index equals the level number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class live_manue : MonoBehaviour {
	public GUIStyle playStyle;
	public GUIStyle moreStyle;
	public GUIStyle soundoff;
	public GUIStyle backStyle;
	public Texture2D title;
	public Texture2D aboutUs;
	public Texture2D dialogframe;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle help;
	public Rect playPos;
	/// <summary>
	/// Static, so the value is shared by every instance and survives scene loads; showgui draws the
	/// sound button only while it is false.
	/// </summary>
	public static bool IsSound = true;
	/// <summary>
	/// Panel flags read by OnGUI in priority order: Isdialog, then helpdialog, then levelshow; when
	/// all are false the main buttons are drawn.
	/// </summary>
	public bool Isdialog;
	public bool helpdialog;
	public bool levelshow;
	[NonSerialized]
	public static bool isMenuAds = true;
	public Rect morePos;
	public Rect titlePos;
	public Rect helpose;
	public Rect soundpos;
	public Rect sharepos;
	public Rect aboutCPos;
	public Rect backPos;
	private bool loadbar;
	/// <summary>
	/// Rewritten every frame from Time.time in Update; loadingbar clamps it to 0..1 before use.
	/// </summary>
	public float progress;
	public Vector2 pos;
	public Vector2 size;
	public Texture2D progressBarEmpty;
	public Texture2D loadingtexture;
	public Texture2D progressBarFull;
	private float w;
	private float h;
	/// <summary>
	/// While true, OnGUI draws only the title and progress bar and ignores the other panel flags.
	/// </summary>
	private bool showtitle = true;
	public int counter;
	private AsyncOperation async;
	public Rect levelFramePos;
	public Rect backPos1;
	private bool isLoadingLevel;
	public GUIStyle buttonStyle;
	public GUIStyle backStyle1;
	public GUIStyle level1Texture;
	public GUIStyle level2Texture;
	public GUIStyle level3Texture;
	public GUIStyle level4Texture;
	public GUIStyle level5Texture;
	public GUIStyle level6Texture;
	public Texture2D levelFrame;
	public Texture LevelLockedTexture;

	public virtual void Start () {
		showtitle = true;
		loadbar = true;
		// Screen size is read once here, so pos and size keep these values even if the screen size
		// changes later.
		w = Screen.width;
		h = Screen.height;
		// The bar starts at 30% of width and 85% of height and spans 35% by 5%; on 1280x720 that
		// gives x=384, y=612 and a size of 448 by 36.
		pos = new Vector2(w*0.3f, h*0.85f);
		size = new Vector2(w*0.35f, h*0.05f);
		playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/play");
		playStyle.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/play_red");
		playStyle.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/play_red");
		dialogframe = (Texture2D)Resources.Load("MainMenu/menunewbuttons/quitpanel");
		aboutUs = (Texture2D)Resources.Load("Help");
		title = (Texture2D)Resources.Load("MainMenu/menunewbuttons/Loading");
		yes.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/yes");
		yes.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/yes_red");
		yes.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/yes_red");
		no.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/no");
		no.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/no_red");
		no.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/no_red");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/more");
		moreStyle.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/more_red");
		moreStyle.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/more_red");
		soundoff.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/sound off");
		soundoff.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/sound off");
		soundoff.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/sound off");
		help.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/help");
		help.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/help_red");
		help.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/help_red");
		backStyle.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		backStyle.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		backStyle.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		// Rects are given in 800x480 reference units and scaled by GetWidth and GetHeight; on
		// 1600x960 every value doubles, so playPos becomes (660, 800, 300, 120).
		playPos = new Rect(GetWidth(330), GetHeight(400), GetWidth(150),GetHeight(60));
		morePos = new Rect(GetWidth(80), GetHeight(400), GetWidth(150),GetHeight(60));
		titlePos = new Rect(GetWidth(10), GetHeight(50),GetWidth(350),GetHeight(209));
		helpose = new Rect(GetWidth(570), GetHeight(400),GetWidth(150),GetHeight(60));
		soundpos = new Rect(GetWidth(10), GetHeight(10),GetWidth(60),GetHeight(60));
		sharepos = new Rect(GetWidth(730), GetHeight(10),GetWidth(60),GetHeight(60));
		// Covers the whole reference area, which is the full screen, and is reused for the title,
		// the help image and the level frame.
		aboutCPos = new Rect(0, 0,GetWidth(800),GetHeight(480));
		backPos = new Rect(GetWidth(730), GetHeight(5),GetWidth(70),GetHeight(70));
		levelFramePos = new Rect(GetWidth(70),GetHeight(80),GetWidth(670),GetHeight(400));
		backPos1 = new Rect(GetWidth(7),GetHeight(420),GetWidth(60),GetHeight(60));
		LevelLockedTexture = (Texture)Resources.Load("MainMenu/menunewbuttons/lock");
		levelFrame = (Texture2D)Resources.Load("MainMenu/menunewbuttons/levels panel");
		backStyle1.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		backStyle1.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		backStyle1.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/back");
		level1Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/1");
		level1Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/1");
		level1Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/1");
		level2Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/2");
		level2Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/2");
		level2Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/2");
		level3Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/3");
		level3Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/3");
		level3Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/3");
		level4Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/4");
		level4Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/4");
		level4Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/4");
		level5Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/5");
		level5Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/5");
		level5Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/5");
		level6Texture.normal.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/6");
		level6Texture.hover.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/6");
		level6Texture.active.background = (Texture2D)Resources.Load("MainMenu/menunewbuttons/6");
		// Level 1 is marked unlocked on every start; a level whose key was never stored reads as 0
		// in createLevelItem and stays locked.
		PlayerPrefs.SetInt("LockedLevel1", 1);
		PlayerPrefs.Save();
	}

	public virtual void Update () {
		// Time.time counts from application start, so the clamped value reaches 1 after about 11.1
		// seconds (1 / 0.09) of run time.
		progress = Time.time*0.09F;
		// This only raises the flag; while showtitle is set OnGUI takes the title branch first, so
		// the quit dialog appears only after the title ends.
		if (Input.GetKeyDown(KeyCode.Escape)) Isdialog = true;
	}

	public virtual void OnGUI () {
		if (showtitle) {
			showTitle();
			loadingbar();
		} else if (Isdialog) quitdialog();
		else if (helpdialog) showAboutWindow();
		else if (levelshow) MapMenu();
		else showgui();
	}

	public virtual void showgui ()  {

		// Play opens the level grid rather than loading a scene directly.
		if(GUI.Button(playPos,string.Empty,playStyle)) levelshow = true;
		if(GUI.Button(morePos,string.Empty,moreStyle)) Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		if(GUI.Button(helpose,string.Empty,help)) helpdialog = true;
		if(!IsSound) {
			if(GUI.Button(soundpos,string.Empty,soundoff)) {
				IsSound = true ;
				// Plays the AudioSource on this GameObject through the legacy audio property.
				audio.Play();
			}
		}
	}

	public virtual void quitdialog ()  {
		GUI.DrawTexture(new Rect(0,0,GetWidth(800),GetHeight(480)),dialogframe);
		if(GUI.Button(new Rect(GetWidth(250),GetHeight(300),GetWidth(80),GetHeight(80)),string.Empty,yes)) Application.Quit();
		if(GUI.Button(new Rect(GetWidth(500),GetHeight(300),GetWidth(80),GetHeight(80)),string.Empty,no)) Isdialog = false;
	}

	public virtual int GetHeight (float value) {
		// Converts a reference height out of 480 into pixels by way of a percentage, truncating to
		// int; on a 1080-pixel screen, 400 becomes 83.33% and then 900.
		float percent = ((value*100)/480);
		return  (int)(Screen.height * percent / 100);
	}

	public virtual int GetWidth (float value) {
		// Same scaling against an 800-unit reference width; on a 1920-pixel screen, 330 becomes
		// 41.25% and then 792.
		float percent = ((value*100)/800);
		return (int)(Screen.width * percent / 100);
	}

	public virtual void MapMenu ()  {
		GUI.DrawTexture(aboutCPos,levelFrame);
		if(GUI.Button(backPos1,string.Empty,backStyle1)) levelshow = false;

		// The flag is checked on every OnGUI pass, so while it stays set, Load is started again on
		// each call.
		if( isLoadingLevel )
			StartCoroutine(Load());

		//First Row
		createLevelItem(1,GetWidth(170),GetHeight(200),GetWidth(110),GetHeight(85),level1Texture);
		createLevelItem(2,GetWidth(330),GetHeight(200),GetWidth(110),GetHeight(85),level2Texture);
		createLevelItem(3,GetWidth(500),GetHeight(200),GetWidth(110),GetHeight(85),level3Texture);

		//Second Row
		createLevelItem(4,GetWidth(170),GetHeight(340),GetWidth(110),GetHeight(85),level4Texture);
		createLevelItem(5,GetWidth(330),GetHeight(340),GetWidth(110),GetHeight(85),level5Texture);
		createLevelItem(6,GetWidth(500),GetHeight(340),GetWidth(110),GetHeight(85),level6Texture);
	}

	public virtual void createLevelItem (int level, float x, float y, float w, float h, GUIStyle levelStyle) {
		var levelLocked = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so any level without a stored nonzero
		// value counts as locked.
		if (PlayerPrefs.GetInt("LockedLevel" + level) == 0) levelLocked = true;
		else levelLocked = false;
		var rect = new Rect(x, y, w, h);

		// GUI.Button runs before the lock test, so a click on a locked level is still taken but
		// does nothing; on an unlocked level the level number is used directly as the scene build
		// index.
		if(GUI.Button(rect,string.Empty,levelStyle) && !levelLocked) {
			isLoadingLevel = true;
			Application.LoadLevel(level);
		}

		if(levelLocked) {
			// The shared buttonStyle gets the lock texture on each call, and the overlay sits 70
			// by 35 reference units inside the level button.
			buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
			if(GUI.Button(new Rect(x+GetWidth(70),y+GetHeight(35),GetWidth(50),GetHeight(65)),string.Empty,buttonStyle)) {

			}
		}
	}

	//loading
	public virtual void loadingbar()
	{
		GUI.DrawTexture (new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);					
		GUI.DrawTexture (new Rect (GetWidth(290), GetHeight(430), GetWidth(200), GetHeight(40)), loadingtexture);					
		// Only the width of the filled bar grows, so at progress 0.5 it covers half of size.x; the
		// aspect ratio passed is that of the full bar.
		GUI.DrawTexture (new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull,ScaleMode.ScaleAndCrop,false,size.x / size.y);					
		print("prograssbar..."+Mathf.Clamp01(progress));
		// Clamp01 returns exactly 1 once progress reaches 1 or more, so this equality ends the
		// title screen and lets OnGUI move on to the other panels.
		if(Mathf.Clamp01(progress) == 1) showtitle = false;
	}

	public virtual IEnumerator Load ()  {
		// Shows the large handheld activity indicator, then yields a zero-second wait.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0F);
	}

	public virtual void showAboutWindow ()  {
		GUI.DrawTexture(aboutCPos,aboutUs);
		// Clearing helpdialog returns OnGUI to the next panel in its chain.
		if(GUI.Button(backPos,string.Empty,backStyle)) helpdialog = false;
	}

	public virtual void showTitle ()  {
		GUI.DrawTexture(aboutCPos,title);
	}
}
