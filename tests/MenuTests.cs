/*
 * Tests of the two menu levels. Each loads level 0 or 2 and drives it through Host taps at screen
 * points, key presses or messages sent by method name. It then checks the stored preferences,
 * which objects are active, the GUI records of the last frame, log lines and the quit flag.
 */
using UnityEngine;
using Xunit;

// Level 0, the main menu, and level 2, the newer menu.
public class MenuTests : LevelTest
{
    [Fact]
    public void MusicAndSoundButtonsSaveTheOppositeAndMusicFollows()
    {
        Load(0);
        // With nothing stored before the load, the menu stores "True" for music.
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.True(Find("MenuAudio").activeSelf);
        Host.Tap(1190, 560);
        Host.Tap(1050, 560);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.False(Find("MenuAudio").activeSelf);
        // PlayerPrefs writes this file only in Save, so the line shows that a save has stored the
        // music setting.
        Assert.Contains("MusicOn\tFalse", System.IO.File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void StartKeepsOnlyAStoredFalse()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        // A stored "False" for music survives the start, while a sound value of "off", not being
        // "False", is replaced by "True".
        Load(0, sound: "off");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(Drawn("musicOff"));
    }

    [Fact]
    public void MissionButtonStartsTheIndicatorAndLoadsTheGame()
    {
        Load(0);
        Host.Tap(640, 350);
        // The indicator start is logged exactly once, and the level 1 player object shows that the
        // game level has loaded.
        Assert.Equal(1, Count("[activity indicator] start"));
        Assert.Equal(1, Host.loadedLevel);
        Assert.NotNull(Find("First Person Controls"));
    }

    [Fact]
    public void MoreAppsOpensTheStore()
    {
        Load(0);
        Host.Tap(80, 570);
        Assert.Contains(Host.log, l => l.StartsWith("[url] https://play.google.com/store/apps/developer"));
    }

    [Fact]
    public void EscapeTogglesTheQuitDialogWhoseButtonsCloseOrQuit()
    {
        Load(0);
        Host.Key(KeyCode.Escape);
        Assert.True(Drawn("texQuit"));
        // After the tap closes the dialog, one more frame is run so the draw records no longer
        // hold it.
        Host.Tap(850, 460);
        Host.Frame();
        Assert.False(Drawn("texQuit"));
        Host.Key(KeyCode.Escape);
        // A second Escape closes the dialog that the first one opened, so the pair leaves it
        // hidden.
        Host.Key(KeyCode.Escape);
        Assert.False(Drawn("texQuit"));
        Host.Key(KeyCode.Escape);
        Host.Tap(420, 460);
        Assert.True(Host.quit);
    }

    [Fact]
    public void ShowAdReportsTheClickForThatFrame()
    {
        Load(0);
        // The "click" label is recorded only in the frame of the tap and is gone from the next
        // frame's draws.
        Host.Tap(100, 100);
        Assert.True(Drawn("\"click\""));
        Host.Frame();
        Assert.False(Drawn("\"click\""));
    }

    [Fact]
    public void NewMenuShowsTheChoicesAndSwapsInTheQuitDialog()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        Load(2);
        Assert.True(Find("soundOn").activeSelf && !Find("soundOff").activeSelf);
        Assert.True(Find("musicOff").activeSelf && !Find("musicOn").activeSelf);
        Host.Send("Menu", "MusicOffClicked");
        Host.Send("Menu", "SoundOnClicked");
        Host.Run(0.2f);
        Assert.True(Find("musicOn").activeSelf && Find("MenuAudio").activeSelf);
        Assert.True(Find("soundOff").activeSelf && PlayerPrefs.GetString("SoundOn") == "False");
        Host.Send("Menu", "MoreApps");
        Assert.Contains(Host.log, l => l.StartsWith("[url] "));
        Host.Key(KeyCode.Escape);
        Assert.True(Find("QuitDialogue").activeSelf && !Find("GUIButtons").activeSelf);
        Host.Tap(850, 460);
        Host.Frame();
        Assert.True(Find("GUIButtons").activeSelf && !Find("QuitDialogue").activeSelf);
        Host.Key(KeyCode.Escape);
        Host.Tap(420, 460);
        Assert.True(Host.quit);
    }
}
