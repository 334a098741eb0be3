/*
 * Uses the same PlayerPrefs settings and Escape quit toggle as the menu class, but shows its
 * buttons as scene GameObjects instead of drawing them in OnGUI. Start syncs each pair of on/off
 * icon objects with the stored settings. Update shows either GUIButtons or QuitDialogue from the
 * static isQuit flag, and OnGUI only adds two invisible hit areas over the dialogue. Each Clicked
 * coroutine waits 0.1 s, swaps its icon pair and writes the setting. Update then applies a MusicOn
 * change to MenuAudio on the next frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class menu_new : MonoBehaviour
{
    /// <summary>
    /// This is a separate static flag from menu.isQuit, shared by all menu_new instances.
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
    
    /// <summary>
    /// These two objects are always shown alternately, driven by isQuit in Update.
    /// </summary>
    public GameObject QuitDialogue;
    
    public GameObject GUIButtons;
    
    /// <summary>
    /// The soundOn and soundOff objects form a pair, and Start and the Clicked coroutines keep
    /// exactly one of them active. The music objects work the same way.
    /// </summary>
    public GameObject soundOn;
    
    public GameObject soundOff;
    
    public GameObject musicOn;
    
    public GameObject musicOff;
    [NonSerialized]
    public static bool isMenuAds = true;
    
    public menu_new()
    {
        this.SW = Screen.width;
        this.SH = Screen.height;
        this.rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        this.istexTryMe = true;
    }
    
    public virtual void Start()
    {
        this.Invoke("callAds", 3f);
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
        if (menu_new.isMenuAds)
        {
            menu_new.isMenuAds = false;
        }
        // This must run after the normalization above, which guarantees each value is exactly
        // "True" or "False".
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            this.soundOff.SetActive(false);
            this.soundOn.SetActive(true);
        }
        else
        {
            this.soundOn.SetActive(false);
            this.soundOff.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.musicOff.SetActive(false);
            this.musicOn.SetActive(true);
        }
        else
        {
            this.musicOn.SetActive(false);
            this.musicOff.SetActive(true);
        }
    }
    
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menu_new.isQuit = !menu_new.isQuit;
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            this.MenuAudio.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            this.MenuAudio.gameObject.SetActive(false);
        }
        // This runs every frame, so a change to isQuit from Escape or the OnGUI button shows on
        // the next frame.
        if (menu_new.isQuit)
        {
            this.GUIButtons.SetActive(false);
            this.QuitDialogue.SetActive(true);
        }
        else
        {
            this.QuitDialogue.SetActive(false);
            this.GUIButtons.SetActive(true);
        }
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = this.mySkin;
        // Returns early so nothing is drawn while the menu is showing. The two rects below use the
        // menu class's coordinates and must line up with the QuitDialogue artwork.
        if (!menu_new.isQuit)
        {
            return;
        }
        if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), string.Empty, this.mySkin.customStyles[0]))
        {
            Application.Quit();
        }
        if (GUI.Button(new Rect(Screen.width * 0.26f + Screen.width * 0.335f, Screen.height * 0.3f + Screen.height * 0.28f, Screen.height * 0.25f, Screen.height * 0.13f), string.Empty, this.mySkin.customStyles[0]))
        {
            menu_new.isQuit = false;
        }
    }
    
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
    
    public virtual IEnumerator Load()
    {
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
    
    public virtual void callAds()
    {
    }
    
    public virtual void ShareClicked()
    {
    }
    
    /// <summary>
    /// Opens the developer's store page in the platform browser or store app.
    /// </summary>
    public virtual void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
    }
    
    /// <summary>
    /// This is the handler for the "on" icon and turns sound off. As an iterator it must be started
    /// with StartCoroutine; calling it directly only creates the iterator and runs nothing.
    /// </summary>
    public virtual IEnumerator SoundOnClicked()
    {
        // The swap and save happen 0.1 s after the click rather than in the same frame.
        yield return new WaitForSeconds(0.1f);
        this.soundOn.SetActive(false);
        this.soundOff.SetActive(true);
        PlayerPrefs.SetString("SoundOn", "False");
        PlayerPrefs.Save();
    }
    
    public virtual IEnumerator SoundOffClicked()
    {
        yield return new WaitForSeconds(0.1f);
        this.soundOff.SetActive(false);
        this.soundOn.SetActive(true);
        PlayerPrefs.SetString("SoundOn", "True");
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Turns music off. Update deactivates MenuAudio on the first frame after the setting is saved.
    /// </summary>
    public virtual IEnumerator MusicOnClicked()
    {
        yield return new WaitForSeconds(0.1f);
        this.musicOn.SetActive(false);
        this.musicOff.SetActive(true);
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.Save();
        print("MusicOnClicked");
    }
    
    /// <summary>
    /// Turns music back on. Update reactivates MenuAudio on the next frame once MusicOn reads
    /// "True".
    /// </summary>
    public virtual IEnumerator MusicOffClicked()
    {
        yield return new WaitForSeconds(0.1f);
        this.musicOff.SetActive(false);
        this.musicOn.SetActive(true);
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.Save();
        print("MusicOffClicked");
    }
    
    public virtual void Main()
    {
    }
}
