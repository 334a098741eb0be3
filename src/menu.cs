/*
 * Draws the main menu with Unity's immediate-mode GUI and stores the music and sound settings in
 * PlayerPrefs as the strings "True" or "False". Start normalizes both settings and loads the
 * button textures from Resources. Each frame, Update toggles the static isQuit flag on Escape and
 * switches the MenuAudio object to match the MusicOn setting. OnGUI reads the same flag to draw
 * either the menu buttons or a quit confirmation screen. A settings button writes PlayerPrefs in
 * OnGUI, and Update applies the music change on the next frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
    /// <summary>
    /// Static, so all menu instances share this value and loading a scene does not reset it. Escape
    /// toggles it and the quit screen's second button clears it.
    /// </summary>
    [NonSerialized]
    public static bool isQuit;
    
    public GUISkin mySkin;
    
    public int playerHealth;
    
    private float SW;
    
    private float SH;
    
    public GameObject MenuAudio;
    
    private bool isPause;
    
    private Texture2D mainMenuBtnBG;
    
    private Texture missionBtn;
    
    private Texture helpBtn;
    
    private Texture helpText;
    
    private Texture startBtn;
    
    private Texture instructionBG;
    
    private Texture backText;
    
    private Texture musicOnText;
    
    private Texture musicOffText;
    
    private Texture texShare;
    
    private Texture texApp;
    
    private Texture texSoundOn;
    
    private Texture texSoundOff;
    
    private Texture texTitle;
    
    private Texture texBG;
    
    private Texture texQuit;
    
    [NonSerialized]
    public static AndroidJavaClass pluginClass;
    
    [NonSerialized]
    public static AndroidJavaObject jObject;
    
    private Rect rectTryMe;
    
    private bool istexTryMe;
    
    private Texture texTryMe;
    [NonSerialized]
    public static bool isMenuAds = true;
    
    /// <summary>
    /// Builds a square with sides 25.6% of the screen height, pinned to the bottom-left corner. On
    /// a 720-pixel-high screen that is a 184.32-pixel square at y = 535.68.
    /// </summary>
    public menu()
    {
        this.SW = Screen.width;
        this.SH = Screen.height;
        this.rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        this.istexTryMe = true;
    }
    
    public virtual void Start()
    {
        // The call is made by method name, so renaming callAds would make it fail without any
        // compile error.
        this.Invoke("callAds", 3f);
        // Only an exact "False" survives this step. A missing key reads as an empty string and
        // becomes "True", so a first launch starts with music on. Later checks compare against
        // these two strings only.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
        this.LoadMyResources();
        if (menu.isMenuAds)
        {
            menu.isMenuAds = false;
        }
    }
    
    public virtual void Update()
    {
        // On Android the back key arrives as Escape, so pressing back toggles between the menu and
        // the quit screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menu.isQuit = !menu.isQuit;
        }
        // After Start's normalization exactly one of these two checks matches. A toggle pressed in
        // OnGUI therefore takes effect on the next frame.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.MenuAudio.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            this.MenuAudio.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Unity can call OnGUI several times per frame for different events. GUI.Button returns true
    /// only on the event that completes a click.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin = this.mySkin;
        if (!menu.isQuit)
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {
                // Positions and sizes scale with the screen height, so the buttons keep their
                // shape at any resolution. On a 1280x720 screen this button sits at x = 1280 -
                // 129.6 = 1150.4, y = 504 and is 108 by 141.12 pixels.
                if (GUI.Button(new Rect(Screen.width - Screen.height * 0.18f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.musicOnText, this.mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("MusicOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width - Screen.height * 0.18f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.musicOffText, this.mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("MusicOn", "True");
                    PlayerPrefs.Save();
                }
            }
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                // This uses 0.38 instead of 0.18, so the sound button sits 0.2 of the screen
                // height to the left of the music button.
                if (GUI.Button(new Rect(Screen.width - Screen.height * 0.38f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.texSoundOn, this.mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width - Screen.height * 0.38f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.texSoundOff, this.mySkin.customStyles[0]))
                {
                    PlayerPrefs.SetString("SoundOn", "True");
                    PlayerPrefs.Save();
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.4f, Screen.height * 0.296f, Screen.height * 0.182f), this.missionBtn, this.mySkin.customStyles[0]))
            {
                // Scene index 1 refers to the build settings order. The coroutine only starts the
                // platform activity indicator while the new level loads.
                this.StartCoroutine(this.Load());
                Application.LoadLevel(1);
            }
            if (GUI.Button(new Rect(Screen.height * 0.035f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.texApp, this.mySkin.customStyles[0]))
            {
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
            }
            if (GUI.Button(new Rect(Screen.height * 0.23f, Screen.height * 0.7f, Screen.height * 0.15f, Screen.height * 0.196f), this.texShare, this.mySkin.customStyles[0]))
            {
            }
        }
        else
        {
            // The background covers the whole screen first, then the quit panel is drawn over the
            // middle half of the width.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.texBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.3f, Screen.width * 0.5f, Screen.height * 0.421f), this.texQuit);
            // The empty label with customStyles[0] makes an invisible hit area over the panel
            // artwork. On a 1280x720 screen it sits at x = 332.8, y = 417.6.
            if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), string.Empty, this.mySkin.customStyles[0]))
            {
                Application.Quit();
            }
            // This hit area is offset 0.335 of the screen width right of the first one. Clearing
            // isQuit returns to the menu on the next OnGUI call.
            if (GUI.Button(new Rect(Screen.width * 0.26f + Screen.width * 0.335f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), string.Empty, this.mySkin.customStyles[0]))
            {
                menu.isQuit = false;
            }
        }
    }
    
    /// <summary>
    /// Paths are relative to a Resources folder. Resources.Load returns null when the asset is not
    /// found.
    /// </summary>
    public virtual void LoadMyResources()
    {
        this.mainMenuBtnBG = ((Texture2D)(Resources.Load("buttonsBg", typeof(Texture2D))));
        this.missionBtn = ((Texture)(Resources.Load("missionBtn", typeof(Texture))));
        this.helpBtn = ((Texture)(Resources.Load("helpBtn", typeof(Texture))));
        this.helpText = ((Texture)(Resources.Load("HelpScreen", typeof(Texture))));
        this.instructionBG = ((Texture)(Resources.Load("instructionBG", typeof(Texture))));
        this.musicOnText = ((Texture)(Resources.Load("musicOn", typeof(Texture))));
        this.musicOffText = ((Texture)(Resources.Load("musicOff", typeof(Texture))));
        this.texShare = ((Texture)(Resources.Load("texShare", typeof(Texture))));
        this.texApp = ((Texture)(Resources.Load("texApp", typeof(Texture))));
        this.texSoundOn = ((Texture)(Resources.Load("texSoundOn", typeof(Texture))));
        this.texSoundOff = ((Texture)(Resources.Load("texSoundOff", typeof(Texture))));
        this.texTitle = ((Texture)(Resources.Load("texTitle", typeof(Texture))));
        this.texBG = ((Texture)(Resources.Load("texBG", typeof(Texture))));
        this.texQuit = ((Texture)(Resources.Load("texQuit", typeof(Texture))));
        this.texTryMe = ((Texture)(Resources.Load("texTryMe", typeof(Texture))));
    }
    
    /// <summary>
    /// Starts the device activity indicator, then yields a zero-second wait so the coroutine
    /// resumes on a later frame.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
    
    public virtual void callAds()
    {
    }
    
    public virtual void Main()
    {
    }
}
