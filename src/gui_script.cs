/*
 * Runs the in-level heads-up display and the end-of-level flow for a Unity scene, using the
 * immediate-mode GUI. Start resets the static game-state flags and loads button textures from
 * Resources. Each OnGUI call first runs showgui, which turns the current flag combination into a
 * dialog. It then runs showhud, which draws the pause button, health bar, timer and score, and
 * sets timeOver or levelcomplet when their limits are reached. Because showhud sets those flags
 * after showgui has run, the matching dialog appears from the next OnGUI call. All layout is
 * written for an 800x480 screen and scaled through GetWidth and GetHeight.
 */
using UnityEngine;


/// <summary>
/// The numeric values order the levels from Low at 0 up to High at 2.
/// </summary>
public enum WaterQuality {
    High=2,
    Medium=1,
    Low=0
}

public class gui_script : MonoBehaviour
{
    public GUIStyle labels;
    /// <summary>
    /// Holds the elapsed level time plus one second, refreshed by showgui only while play runs; the
    /// countdown is timeDuration minus this value.
    /// </summary>
    double startTime = 0;
    int secondsLeft;
    double timer = 0;
    /// <summary>
    /// This is public static, so other scripts can change health. Start puts it back to 120 because
    /// static values survive a scene reload.
    /// </summary>
    public static int HEALTH = 120;
    int w, h;
    int pauseTime;
    private bool isDeathAds = true;
    private bool ishyzpAds = true;
    private bool isleadAds = true;
    public GUISkin SliderSkin;


    //for health bar
    public Texture2D h01;
    public Texture2D h02;
    public Texture2D h03;
    public Texture2D h04;
    public Texture2D h05;
    public Texture2D h06;
    public Texture2D h07;
    public Texture2D h08;
    public Texture2D h09;
    public Texture2D h10;
    public Texture2D h11;
    public Texture2D h12;
    public Texture2D fir;
    public Texture2D targettexture;
    public Texture2D zoom;
    private Texture2D levelfailedtxture;
    private Texture2D TitleTexture;
    private Texture2D LevelPausedTexture;
    // for Buttons style
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle ResumeButtonStyle;
    public GUIStyle PausedButtonStyle;


    /// <summary>
    /// Score at which showhud sets levelcomplet; while currentscore is below it, the counter is
    /// drawn instead.
    /// </summary>
    public int targetscore = 5;

    // for score
    public static int currentscore = 0;

    // Rect for buttons and menu
    Rect GroupRect;
    Rect pauseRect;

    /// <summary>
    /// Set by healthbar once HEALTH is zero or less, and turned into the Crashed dialog by showgui.
    /// </summary>
    public static bool kill;
    public bool timeOver;
    public static bool stopescene;
    public bool show = true;
    /// <summary>
    /// Level length in seconds. Resume adds the whole seconds spent paused, so the countdown
    /// carries on where it stopped.
    /// </summary>
    public double timeDuration = 160;
    bool ispaused = false;
    public static bool levelcomplet;

    GameObject[] dinosaurs;
    GameObject[] sniper;
    GameObject[] joysticks;
    GameObject[] Stags;
    GameObject[] loins;
    GameObject[] wolf;



    float vSliderValue;
    public static bool ShowZoomSlider = false;



    enum Dialogs
    {
        Success, Crashed, TimeOver, Paused,warning
    };

    void Awake()
    {
        startTime = Time.time;
    }

    // Use this for initialization
    void Start()
    {
        // Every static flag is cleared here because statics persist across Application.LoadLevel,
        // and otherwise a finished or failed state would carry into the reloaded level.
        Time.timeScale = 1.0f;
        timeOver = false;
        levelcomplet = false;
        stopescene = false;
        kill = false;
        show = true;
        ispaused = false;
        currentscore = 0;
        HEALTH = 120;
        labels.normal.textColor = Color.yellow;
        // The size is scaled from the 800-wide reference: on a 1600-pixel-wide screen, 36 becomes
        // 72.
        labels.fontSize =GetWidth( 36);
        labels.font = Resources.Load("28 Days Later_0") as Font;
        labels.fontStyle = FontStyle.Bold;

        //Group Rect  
        GroupRect = new Rect(0 , 0, GetWidth(800), GetHeight(480));
        // On a 1600x960 screen this places the pause button at x 1460 and y 20, with a size of
        // 120x118.
        pauseRect = new Rect( GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59)); 
        levelfailedtxture = Resources.Load("MainMenu/menunewbuttons/failed") as Texture2D;
        TitleTexture = Resources.Load("MainMenu/menunewbuttons/you won") as Texture2D;
        LevelPausedTexture = Resources.Load("MainMenu/menunewbuttons/d") as Texture2D;

        // Buttons Texture
        RestartButtonStyle.normal.background = Resources.Load("MainMenu/menunewbuttons/restart") as Texture2D;
        RestartButtonStyle.hover.background = Resources.Load("MainMenu/menunewbuttons/restart_red") as Texture2D;
        LevelsButtonStyle.normal.background = Resources.Load("MainMenu/menunewbuttons/menu") as Texture2D;
        NextButtonStyle.normal.background = Resources.Load("MainMenu/menunewbuttons/next") as Texture2D;
        NextButtonStyle.hover.background = Resources.Load("MainMenu/menunewbuttons/next_red") as Texture2D;
        ResumeButtonStyle.normal.background = Resources.Load("MainMenu/menunewbuttons/resume") as Texture2D;
        ResumeButtonStyle.hover.background = Resources.Load("MainMenu/menunewbuttons/resume_red") as Texture2D;
        PausedButtonStyle.normal.background = Resources.Load("MainMenu/menunewbuttons/pau") as Texture2D;

        RestartButtonStyle.active.background = Resources.Load("MainMenu/menunewbuttons/restart_red") as Texture2D;
        LevelsButtonStyle.hover.background = Resources.Load("MainMenu/menunewbuttons/menu_red") as Texture2D;
        LevelsButtonStyle.active.background = Resources.Load("MainMenu/menunewbuttons/menu_red") as Texture2D;
        NextButtonStyle.active.background = Resources.Load("MainMenu/menunewbuttons/next_red") as Texture2D;
        ResumeButtonStyle.active.background = Resources.Load("MainMenu/menunewbuttons/resume_red") as Texture2D;
        PausedButtonStyle.hover.background = Resources.Load("MainMenu/menunewbuttons/pau") as Texture2D;
        PausedButtonStyle.active.background = Resources.Load("MainMenu/menunewbuttons/pau") as Texture2D;
    }

    void Update()
    {
        w = Screen.width;
        h = Screen.height;
        timer = startTime;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {

    }

    void OnGUI()
    {
        showgui();
        // If timeDuration is 160 and 30.4 seconds have passed, startTime is 31.4, so secondsLeft
        // is (int)128.6, which is 128.
        secondsLeft = (int)(timeDuration - startTime);
        if (show ==true)
        {
            showhud();
        }
    }

    void showhud()
    {
        // Setting ispaused stops showgui from refreshing startTime, which freezes the countdown.
        // pauseTime records the whole second of the press so that Resume can extend timeDuration.
        if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))
        {
            ispaused = true;
            timer = startTime;
            pauseTime = (int)Time.timeSinceLevelLoad;
            stopescene = true;
        }

        if (ShowZoomSlider == true)
        {
            GUI.skin = SliderSkin;
            // The top of the slider is 1 and the bottom is 0. The slider sits at 90% of the screen
            // width and 30% of the height.
            vSliderValue = GUI.VerticalSlider(new Rect(w * 0.9f, h * 0.3f, w * 0.1f, h * 0.2f), vSliderValue, 1.0F, 0.0F);
        }

        healthbar();


        // Width and height both come from Screen.width, so these icons are drawn square on any
        // aspect ratio.
        GUI.DrawTexture(new Rect(Screen.width * 0.87f, Screen.height * 0.76f, Screen.width * 0.1f, Screen.width * 0.1f), fir); // Display Sniper Rifle Button

        GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.1f, Screen.width * 0.04f, Screen.width * 0.04f), targettexture);

        GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.13f, Screen.width * 0.13f), zoom);

        // Once startTime reaches timeDuration, the timer label stops being drawn and timeOver is
        // raised for showgui on the next call.
        if (startTime < timeDuration)
        {
            labels.fontSize = TimerFormat.getFontSize(22);
            GUI.Box(new Rect(0.76f * w, 0.04f * h, 200, 40), "Time  " + TimerFormat.FormatTime(secondsLeft), labels);
          

        }
        else
        {
            timeOver = true;
        }
        // Reaching targetscore hides the counter and raises levelcomplet, which showgui turns into
        // the Success dialog.
        if (currentscore < targetscore)
        {
            GUI.Box(new Rect(0.05f * w, 0.11f * h, 200, 40), "  : " + currentscore + "/" + targetscore, labels);
        }
        else
        {
           levelcomplet = true;
        }
    }

    void showgui()
    {
        // The clock only advances while no end state and no pause is active, so it stops at the
        // moment any of them is set.
        if (!timeOver && !levelcomplet && !ispaused && !kill) { startTime = Time.timeSinceLevelLoad+1; }// For Timer
        // Each branch requires the other three flags to be false, so at most one dialog path runs
        // per call. Because OnGUI repeats every frame, a branch keeps running, and its dialog
        // stays drawn, for as long as the flags hold.
        if (timeOver && !levelcomplet && !ispaused && !kill)
        {
            dinosaurs = GameObject.FindGameObjectsWithTag("dragon");
            foreach (GameObject toDisable in dinosaurs) {
                toDisable.SetActive(false);
            }
            joysticks = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject toDisable in joysticks)
            {
                toDisable.SetActive(false);
            }

            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject toDisable in sniper)
            {
                toDisable.SetActive(false);
            }

            show = false;
            stopescene = true;
            audio.Stop();
            ShowDialog(Dialogs.TimeOver);
        }

        if (!timeOver && levelcomplet && !ispaused && !kill)
        {
            print("level complet");
            // This unlocks the next level by build index. In the level at index 3 it writes the
            // key LockedLevel4 with the value 4, again on every call while the Success state
            // lasts.
            PlayerPrefs.SetInt("LockedLevel"+(Application.loadedLevel+1), Application.loadedLevel+1);
            joysticks = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject toDisable in joysticks)
            {
                toDisable.SetActive(false);
            }

            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject toDisable in sniper)
            {
                toDisable.SetActive(false);
            }
            show = false;

            ShowDialog(Dialogs.Success);
            audio.Stop();
            stopescene = true;
        }

        if (kill && !timeOver && !levelcomplet && !ispaused)
        {
            
            dinosaurs = GameObject.FindGameObjectsWithTag("dragon");
            foreach (GameObject toDisable in dinosaurs)
            {
                toDisable.SetActive(false);
            }

            sniper = GameObject.FindGameObjectsWithTag("gun");
            foreach (GameObject toDisable in sniper)
            {
                toDisable.SetActive(false);
            }

            joysticks = GameObject.FindGameObjectsWithTag("joyestack");
            foreach (GameObject toDisable in joysticks)
            {
                toDisable.SetActive(false);
            }
            audio.Stop();
            show = false;

            ShowDialog(Dialogs.Crashed);
            
           

            stopescene = true;
        }

        // Pausing only hides the HUD and stops audio; the scene objects stay active, unlike in the
        // other end states.
        if (!kill && !timeOver && !levelcomplet && ispaused)
        {
            show = false;
            audio.Stop();
            ShowDialog(Dialogs.Paused);
        }

    }

    void healthbar()
    {
        // The bands are ten points wide, starting from the initial 120. At HEALTH 95 the tests for
        // above 110 and above 100 fail, and the test for above 90 passes, so h03 is drawn. The h09
        // to h11 images use a 180 width instead of 130. At zero or below, kill is also set.
        if (HEALTH > 110)
        { GUI.DrawTexture(new Rect(GetWidth(10),GetHeight(5),GetWidth(130),GetHeight(40)), h01); }
        else if (HEALTH > 100)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h02); }
        else if (HEALTH > 90)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h03); }
        else if (HEALTH > 80)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)),h04); }
        else if (HEALTH > 70)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h05); }
        else if (HEALTH > 60)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h06);}
        else if (HEALTH > 50)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h07);}
        else if (HEALTH > 40)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)),h08);}
        else if (HEALTH > 30)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(180), GetHeight(40)), h09);}
        else if (HEALTH > 20)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(180), GetHeight(40)), h10); }
        else if (HEALTH > 10)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(180), GetHeight(40)), h11); }
        else if (HEALTH <= 0)
        { GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(130), GetHeight(40)), h12); kill = true; }
    }

    // Fuction Call for Level Complete, Restart, playerDied , back to menu etc
    private void ShowDialog(Dialogs dialog)
    {
        // Dialog rectangles are given relative to the GroupRect origin and in 800x480 reference
        // units, which GetWidth and GetHeight convert to pixels.
        if (dialog == Dialogs.Success)
        {

            GUI.BeginGroup(GroupRect);

            GUI.DrawTexture(new Rect(GetWidth(80), GetHeight(70), GetWidth(650), GetHeight(400)), TitleTexture);


            // The Levels button returns to the scene named live_manue.
            if (GUI.Button(new Rect(GetWidth(530), GetHeight(330), GetWidth(120), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("live_manue");
            }


            // ****** Restart Button Start  ***     --------------------------------------------
            if (GUI.Button(new Rect(GetWidth(360), GetHeight(330), GetWidth(120), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                // These flags are cleared before the reload, and Start clears them again when the
                // reloaded scene begins.
                show = true;
                levelcomplet = false;
                stopescene = false;
                Time.timeScale = 1.0f;
                Application.LoadLevel(Application.loadedLevelName);
            }
            // ****** Restart Button Ends  ***     --------------------------------------------
          
        

            // ******  Main Menu Start, but here NEXT button :)-------------------------------------------
            if (GUI.Button(new Rect(GetWidth(190), GetHeight(330), GetWidth(120), GetHeight(54)), string.Empty, NextButtonStyle))
            {
                // The next level is loaded by build index, one past the current scene.
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            // ******  Main Menu Ends, but here NEXT button )-------------------------------------------
            

            GUI.EndGroup();
        }

        // Crashed and TimeOver draw the same failure image and the same buttons. They differ only
        // in which flag the Restart button clears.
        if (dialog == Dialogs.Crashed)
        {
            GUI.BeginGroup(GroupRect);

            GUI.DrawTexture(new Rect(GetWidth(80), GetHeight(70), GetWidth(650), GetHeight(400)), levelfailedtxture);
                                             
            // ****** Restart Button Start  ***     --------------------------------------------
            if (GUI.Button(new Rect(GetWidth(180), GetHeight(330), GetWidth(180), GetHeight(60)), string.Empty, RestartButtonStyle))
            {
                show = true;
                kill = false;
                stopescene = false;
                Application.LoadLevel(Application.loadedLevelName);
            }
            // ****** Restart Button Ends  ***     --------------------------------------------
            
            // ******  Main Menu Start  -------------------------------------------
            if (GUI.Button(new Rect(GetWidth(460), GetHeight(330), GetWidth(180), GetHeight(60)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("live_manue");
            }
            // ******  Main Menu Ends  -------------------------------------------

            GUI.EndGroup();

        }
        else if (dialog == Dialogs.TimeOver)
        {
            GUI.BeginGroup(GroupRect);

            GUI.DrawTexture(new Rect(GetWidth(80), GetHeight(70), GetWidth(650), GetHeight(400)), levelfailedtxture);

            // ****** Restart Button Start  ***     --------------------------------------------
            if (GUI.Button(new Rect(GetWidth(180), GetHeight(330), GetWidth(180), GetHeight(60)), string.Empty, RestartButtonStyle))
            {
                show = true;
                timeOver = false;
                stopescene = false;
                Application.LoadLevel(Application.loadedLevelName);
            }
            // ****** Restart Button Ends  ***     --------------------------------------------

            // ******  Main Menu Start  -------------------------------------------
            if (GUI.Button(new Rect(GetWidth(460), GetHeight(330), GetWidth(180), GetHeight(60)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("live_manue");
            }
            // ******  Main Menu Ends  -------------------------------------------

            GUI.EndGroup();

        }
        else if (dialog == Dialogs.Paused)
        {
            GUI.BeginGroup(GroupRect);
           
            GUI.DrawTexture(new Rect(0, 0, GetWidth(800), GetHeight(480)),LevelPausedTexture); 

            // ***** Resume Button Start *** ------------------------------------------
            if (GUI.Button(new Rect(GetWidth(190), GetHeight(300), GetWidth(120), GetHeight(54)), string.Empty, ResumeButtonStyle))
            {
                // Resume undoes the pause: the countdown and the HUD return, and audio restarts.
                stopescene = false;
                ispaused = false;
                show = true;
                Time.timeScale = 1f;
                audio.Play();
                // For a pause pressed at 50 seconds and resumed at 62.7, (int)12.7 adds 12 seconds
                // to timeDuration.
                timeDuration = timeDuration + (int)(Time.timeSinceLevelLoad - pauseTime);

            }
            // ***** Resume Button Ends *** ------------------------------------------


            // ****** Restart Button Start  ***     --------------------------------------------
            if (GUI.Button(new Rect(GetWidth(360), GetHeight(300), GetWidth(120), GetHeight(54)), string.Empty, RestartButtonStyle))
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
            // ****** Restart Button Ends  ***     --------------------------------------------

            // ******  Main Menu Start  -------------------------------------------
            if (GUI.Button(new Rect(GetWidth(530), GetHeight(300), GetWidth(120), GetHeight(54)), string.Empty, LevelsButtonStyle))
            {
                Application.LoadLevel("live_manue");
            }
            // ******  Main Menu Ends  -------------------------------------------

            GUI.EndGroup();
        }
        
    }
    /// <summary>
    /// This converts a y value on the 480-high reference screen into pixels. For example, 240 on a
    /// 960-high screen gives 50%, which is 480.
    /// </summary>
    int GetHeight(float value)
    {
        float percent = (value * 100 / 480);
        return (int)((Screen.height * percent) / 100);
    }
    /// <summary>
    /// This converts an x value on the 800-wide reference screen into pixels. For example, 730 on a
    /// 1600-wide screen gives 91.25%, which is 1460; the result is truncated to an int.
    /// </summary>
    int GetWidth(float value)
    {
        float percent = (value * 100 / 800);
        return (int)((Screen.width * percent) / 100);
    }
}
