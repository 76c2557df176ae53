/*
 * Plays the Menu, Intro and Wheel scenes from command scripts and checks the log, the saved
 * preferences and the Screen state afterwards. The options test runs the menu twice, feeding the
 * preferences saved by the first run into the second to check that they are loaded back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsResolutionAndIgnoresClicksForOneTenthSecond()
    {
        // The clicks at 0.00 and 0.06 both fall inside the first tenth of a second, so neither
        // plays click1 nor leaves menu1.
        string log = Play.From("Menu", "click Options\nwait 0.06\nclick Options\nwait 0.06");
        Assert.Equal(11, PlayerPrefs.GetInt("ResolutionInt"));
        Assert.Contains("[   0.00] resolution: 1920 x 1080, fullscreen", log);
        Assert.Contains("[   0.00] cursor: Locked", log);
        Assert.Contains("[   0.10] cursor: None", log);
        Assert.DoesNotContain("sound: click1", log);
        Assert.True(Play.Object("menu1").activeSelf);
    }

    [Fact]
    public void PlayFadesOutAndLoadsIntroOneSecondLater()
    {
        // The second Play click plays no sound, and Intro loads at 1.20, one second after the
        // click at 0.20.
        string log = Play.From("Menu", "wait 0.2\nclick Play\nclick Play\nwait 1.1");
        Assert.Single(log.Split('\n'), l => l.Contains("sound: click1"));
        Assert.Contains("[   1.20] scene loaded: Intro", log);
    }

    [Fact]
    public void OptionsWrapToggleSaveAndReload()
    {
        // One decrease followed by four increases must end on 1280 x 720, which is then applied in
        // windowed mode.
        string commands = "wait 0.2\nclick Options\nclick ResolutionDecrease\nclick ResolutionIncrease\nclick ResolutionIncrease\n" +
            "click ResolutionIncrease\nclick ResolutionIncrease\nclick ChangeScreen\nclick ChangeSubtitles\nshow resolutionText\nclick Back";
        string log = Play.From("Menu", commands);
        Assert.Contains("resolutionText: \"1280 x 720\"", log);
        Assert.Contains("text screenText: \"Fullscreen: No\"", log);
        Assert.Contains("text subtitlesText: \"Subtitles: No\"", log);
        Assert.Contains("resolution: 1280 x 720, windowed", log);
        string[] saved = Host.SavedPrefs().ToArray();

        // The preferences saved by the first run seed the second, so the option texts show the
        // saved values at 0.00.
        log = Play.From("Menu", "wait 0.2\nclick Options\nclick ResolutionDecrease\nclick Back", saved);
        Assert.Contains("[   0.00] text resolutionText: \"1280 x 720\"\n[   0.00] text screenText: \"Fullscreen: No\"\n" +
            "[   0.00] text subtitlesText: \"Subtitles: No\"", log);
        // One decrease from the saved 1280 x 720 gives a width of 3840.
        Assert.Equal(3840, Screen.width);
        Assert.False(Screen.fullScreen);
        Assert.Equal(1, PlayerPrefs.GetInt("Subtitles"));
    }

    [Fact]
    public void InstructionsAndCreditsShowTheirPageAndBackReturns()
    {
        Play.From("Menu", "wait 0.2\nclick Instructions");
        Assert.True(Play.Object("menu2").activeSelf);
        Assert.False(Play.Object("menu1").activeSelf);
        string log = Play.From("Menu", "wait 0.2\nclick Credits\nclick Back");
        Assert.Contains("shown: menu4", log);
        Assert.False(Play.Object("menu4").activeSelf);
        Assert.True(Play.Object("menu1").activeSelf);
        Assert.Equal(11, PlayerPrefs.GetInt("ResolutionInt"));
    }

    [Fact]
    public void ExitFadesOutAndQuitsOneSecondLater()
    {
        // The quit comes at 1.20, one second after the click, and afterwards the overlay stays
        // opaque with menu1 hidden.
        string log = Play.From("Menu", "wait 0.2\nclick Exit\nwait 5\nshow menu1");
        Assert.Contains("[   1.20] game quit", log);
        Assert.DoesNotContain("menu1: active", log);
        Assert.True(Play.Object("BlackScreen").GetComponent<Image>().color.a >= 1);
    }
}

public class IntroTests
{
    [Fact]
    public void NarrationAtOneSecondMusicFadesFromSixtyHouseAtSixtyThreeAndAHalf()
    {
        // The show commands fall at 59.98, 60.98 and 63.40, catching the music at volume 1, near
        // 0.3 and at 0 before House loads at 63.50.
        string log = Play.From("Intro", "wait 59.98\nshow music\nwait 1\nshow music\nwait 2.42\nshow music\nwait 1");
        Assert.Contains("[   1.00] sound: narration", log);
        Assert.Contains("volume=1,", log);
        Assert.Matches(@"volume=0\.3", log);
        Assert.Contains("volume=0,", log);
        Assert.Matches(@"\[  63\.50\] .*House", log);
    }
}

public class WheelTests
{
    [Fact]
    public void ArrowsSpinTheWheelAndClampTheMotionAmount()
    {
        // After one second of UpArrow the amount starts with 0.1; after four seconds it is held at
        // 0.25, and after eight seconds of DownArrow at -0.25.
        string log = Play.From("Wheel", "press UpArrow\nwait 1\nshow Wheel\nwait 3\nshow Wheel\nrelease UpArrow\npress DownArrow\nwait 8\nshow Wheel");
        Assert.Contains("material=[_MotionAmount=0.1", log);
        Assert.Contains("material=[_MotionAmount=0.25]", log);
        Assert.Contains("material=[_MotionAmount=-0.25]", log);
    }
}
