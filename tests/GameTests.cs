/*
 * Plays the game end to end through Program.Start and Program.Run, then checks the console text
 * captured in a StringWriter and which named objects are active. The constructor clears
 * PlayerPrefs and redirects output before each test. Start then seeds the highest unlocked level
 * and loads Menus, whose load destroys the previous scene's unkept root objects. Engine and game
 * statics such as Time.timeScale are not cleared here.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job played through the console host, as a player would, checking what the player sees.
public class GameTests
{
    readonly StringWriter _console = new StringWriter();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(_console);
    }

    // Starts the host with the given highest unlocked level.
    void Start(int maxUnlocked = 0, string platform = "Android")
    {
        // Saved before the host starts, so it is in place when the first frame builds and starts
        // the Menus scene.
        PlayerPrefs.SetInt(GTConstants.kKEYMaxUnlockedLvl, maxUnlocked);
        Program.Start(platform);
    }

    // Plays the commands and returns what they printed.
    string Play(params string[] commands)
    {
        // Remembers the captured length first, so only this call's output is returned.
        int from = _console.ToString().Length;
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return _console.ToString().Substring(from);
    }

    /// <summary>
    /// Relies on Find skipping objects that are hidden directly or through a hidden parent.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void LevelSelectionShowsSavedProgress()
    {
        // Two stars are saved for level index 0 and two levels are unlocked. Level1 shows two of
        // three stars, Level2 none, Level3 is open, and Level4 (index 3) is locked with empty
        // text.
        PlayerPrefs.SetInt("0_Star_", 2);
        Start(2);
        string shown = Play("show Levels");
        Assert.Contains("Level1\n    Text \"1\"\n    Star1\n    Star2\n    Star3 (hidden)\n", shown);
        Assert.Contains("Level2\n    Text \"2\"\n    Star1 (hidden)\n", shown);
        Assert.Contains("Level3\n    Text \"3\"\n", shown);
        Assert.Contains("Level4 [locked]\n    Text \"\"\n", shown);
    }

    [Fact]
    public void PickingAnOpenLevelLoadsItAndALockedOneDoesNothing()
    {
        Start(2);
        // Level4 is index 3, above the unlocked 2, so the click prints the nothing message and no
        // scene loads.
        Assert.DoesNotContain("Scene:", Play("click Level4"));
        Assert.Contains("Scene: Gameplay", Play("click Level3"));
        Assert.Equal(2, GTSessionManager._selectedLvl);
    }

    [Fact]
    public void StartingALevelShowsItsObjectiveThenPlaysIt()
    {
        Start(3);
        Play("click Level4", "wait 2");
        Assert.Equal(GTGameEconomy.ObjectiveTextsArr[3], TextOf("ObjectiveText"));
        // The objective screen holds time at scale 0 through the 20 frames of 'wait 2'.
        Assert.Equal(0, Time.timeScale);

        Assert.Contains("Playing GPMusic (loop)", Play("click OK"));
        Assert.False(Shown("ObjectiveScreen"));
        Assert.True(Shown("Level4") && Shown("Granny"));
        Assert.Equal(GameObject.Find("Level4").transform.Find("PlayerStart").position, GameObject.Find("Player").transform.position);
        Play("wait 3");
        // 30 frames after OK give 197, which fits the 200-second limit that the next test checks.
        Assert.Equal("197", TextOf("Timer"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        Start(3);
        Play("click Level4", "click OK", "wait 199");
        // 199 s of frames leave the level running. The 200th second fails it, playing the
        // game-over sound before the interstitial.
        Assert.False(Shown("LevelFailScreen"));
        string shown = Play("wait 1");
        Assert.Contains("Playing GameOverSFX\nAd: interstitial\n", shown);
        Assert.True(Shown("LevelFailScreen"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReachingTheDestinationCompletesTheLevel()
    {
        Start(1);
        string shown = Play("click Level1", "click OK", "enter Destination", "wait 1");
        Assert.Contains("Analytics: Game_Complt_Scr_LvlNo_0", shown);
        Assert.True(Shown("LevelCompleteScreen"));
        // Completing index 0 moves the selection to 1 but leaves the saved maximum at 1, already
        // unlocked.
        Assert.Equal(1, GTSessionManager._selectedLvl);
        Assert.Equal(1, PlayerPrefs.GetInt(GTConstants.kKEYMaxUnlockedLvl));

        // Level2 has a cutscene, and is the highest unlocked.
        Play("click Next", "click OK", "enter Destination");
        // With a cutscene, the Canvas goes away at once and the cutscene objects swap within 1 s.
        // Completion comes after 3 s in all and raises the maximum to 2.
        Assert.False(Shown("Canvas"));
        Play("wait 1");
        Assert.True(Shown("GrannyInBottle") && Shown("ItemInHand"));
        Assert.False(Shown("StandingGranny") || Shown("ItemOnFloor") || Shown("LevelCompleteScreen"));
        Assert.Contains("Analytics: Game_Complt_Scr_LvlNo_1", Play("wait 2"));
        Assert.True(Shown("LevelCompleteScreen"));
        Assert.Equal(2, PlayerPrefs.GetInt(GTConstants.kKEYMaxUnlockedLvl));
    }

    [Fact]
    public void CaughtByTheNeighbourPlaysTheGameOverCutsceneThenFails()
    {
        Start();
        Play("click Level1", "click OK");
        // Times add up: the attack image is still shown at 0.9 s and gone by 1.1 s. The fail
        // screen is absent at 2.9 s and shown at 3.0 s.
        Assert.Contains("Playing GirlScreamSFX", Play("enter Granny"));
        Assert.True(Shown("GameOverCutScene") && Shown("GrannyAttackImage"));
        Assert.False(Shown("MainUI"));
        Play("wait 0.9");
        Assert.True(Shown("GrannyAttackImage"));
        Play("wait 0.2");
        Assert.False(Shown("GrannyAttackImage"));
        Play("wait 1.8");
        Assert.False(Shown("LevelFailScreen"));
        Play("wait 0.1");
        Assert.True(Shown("LevelFailScreen"));
    }

    [Fact]
    public void PauseStopsTimeAndResumesRestartsOrLeaves()
    {
        Start(2);
        Play("click Level3", "click OK");
        string shown = Play("click Pause");
        // Pausing on Level3 logs index 2, after the interstitial.
        Assert.Contains("Ad: interstitial\nAnalytics: Pause_Button_Clicked_OnLvl_2\n", shown);
        Assert.True(Shown("PauseScreen"));
        Assert.Equal(0, Time.timeScale);
        Play("click Resume");
        Assert.False(Shown("PauseScreen"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Scene: Gameplay", Play("click Pause", "click Restart"));
        // A restarted level shows its objective again, so OK must be clicked before Pause can be
        // reached.
        Assert.Contains("Scene: Menus", Play("click OK", "click Pause", "click PauseMenus"));
    }

    [Fact]
    public void CompleteScreenReplaysLeavesOrMovesOn()
    {
        // Level14 is index 13. Next loads index 14, Replay keeps 14, and Next from the last level
        // goes back to Menus.
        Start(13);
        Play("click Level14", "click OK", "enter Destination", "wait 3");
        Assert.Contains("Scene: Gameplay", Play("click Next"));
        Assert.Equal(14, GTSessionManager._selectedLvl);
        Play("click OK", "enter Destination", "wait 1");
        Assert.Contains("Scene: Gameplay", Play("click Replay"));
        Assert.Equal(14, GTSessionManager._selectedLvl);
        Play("click OK", "enter Destination", "wait 1");
        Assert.Contains("Scene: Menus", Play("click Next"));
        Play("click Level15", "click OK", "enter Destination", "wait 1");
        Assert.Contains("Scene: Menus", Play("click CompleteMenus"));
    }

    [Fact]
    public void FailScreenRetriesOrLeaves()
    {
        Start(2);
        Play("click Level3", "click OK", "enter Granny", "wait 3");
        Assert.Contains("Scene: Gameplay", Play("click Retry"));
        Assert.Equal(2, GTSessionManager._selectedLvl);
        Play("click OK", "enter Granny", "wait 3");
        Assert.Contains("Scene: Menus", Play("click FailMenus"));
    }

    [Fact]
    public void RateUsClosesOrOpensTheStorePage()
    {
        Start();
        Play("click Level1", "click OK", "enter Destination", "wait 1", "click RateUs");
        Assert.True(Shown("RateUsScreen"));
        Play("click RateClose");
        Assert.False(Shown("RateUsScreen"));
        // The store address carries Application.identifier as set by Program.Start.
        Assert.Contains("Open URL: market://details?id=" + Application.identifier + "\n", Play("click RateUs", "click Rate"));
        Assert.False(Shown("RateUsScreen"));
    }

    [Fact]
    public void DoorOpensFromItsPrompt()
    {
        Start();
        Play("click Level1", "click OK", "enter Door");
        Assert.True(Shown("DoorText") && Shown("OpenDoor"));
        Play("exit Door");
        Assert.False(Shown("DoorText") || Shown("OpenDoor"));
        Play("enter Door", "click OpenDoor");
        // The click only sets the flag; the frame that Run ends with lets Update hide the Door and
        // its prompt.
        Assert.False(Shown("Door") || Shown("DoorText") || Shown("OpenDoor"));
    }

    [Fact]
    public void ObjectivesButtonShowsTheLevelsObjective()
    {
        Start(2);
        Play("click Level3", "click OK", "click Objectives");
        Assert.Equal(GTGameEconomy.ObjectiveTextsArr[2], TextOf("ObjectivesText"));
        Play("click ObjectivesOK");
        Assert.False(Shown("ObjectivesScreen"));
    }

    [Fact]
    public void MoreGamesOpensThePlatformsStore()
    {
        string[] platforms = { "Android", "WebGLPlayer", "IPhonePlayer", "WindowsPlayer" };
        // Android and WebGL share one store page, iPhone gets another, and Windows opens none,
        // which the null entry checks as a false Contains.
        string[] pages = { "https://play.google.com/", "https://play.google.com/", "https://itunes.apple.com/", null };
        for (int i = 0; i < platforms.Length; i++)
        {
            // Each round restarts the host, so Menus is built again for each platform.
            Start(0, platforms[i]);
            string shown = Play("click MoreGames");
            Assert.Contains("Analytics: ButtonHit_MoreApps", shown);
            Assert.Equal(pages[i] != null, shown.Contains("Open URL: " + pages[i]));
        }
    }

    [Fact]
    public void OneSoundManagerLastsAcrossScenesAndMuteKeysSilenceIt()
    {
        Start();
        GTSoundManager first = GTSoundManager.instance_;
        Play("click Level1");
        // Find returns the newest active object, so matching the first instance also shows that
        // the copy Gameplay built is gone or hidden.
        Assert.Same(first, GTSoundManager.instance_);
        Assert.Same(first.gameObject, GameObject.Find("SoundManager"));

        // With music muted the click sound still plays; muting sounds as well silences even the
        // pause click.
        PlayerPrefs.SetInt(GTConstants.kKEYISMUSICMUTE, 1);
        string shown = Play("click OK");
        Assert.Contains("Playing BTNClickSFX", shown);
        Assert.DoesNotContain("Playing GPMusic", shown);
        PlayerPrefs.SetInt(GTConstants.kKEYISSOUNDMUTE, 1);
        Assert.DoesNotContain("Playing", Play("click Pause"));
    }
}
