/*
 * Each test sends host commands through GameTest's helpers, then reads the text that look returns,
 * checking scene names, texts, buttons, parts and sounds by substring, and reads stored progress
 * back through PlayerPrefs. The base constructor gives each test an empty prefs file, so a test
 * sets up a returning player with Workshop and key=value pairs. Replacing host with a new Host
 * keeps that same file, as a restart of the program would.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of JOBS.md, J1 to J11.
public class JobTests : GameTest
{
    [Fact]
    public void J1_PlayOpensTheTutorialFirstThenTheWorkshop_ExitEndsTheProgram()
    {
        Assert.Contains("scene MainMenu", Look());
        Run("click Play");
        Assert.Contains("scene Tutorial", Look());

        // A new host on the same prefs file stands for a second run, and the test expects Play to
        // skip the tutorial once it has been opened.
        host = new Host();
        Run("click Play");
        Assert.Contains("scene Workshop", Look());

        // Exit must set host.Quit, which is what ends the read loop in Program.
        host = new Host();
        Run("click Exit");
        Assert.True(host.Quit);
    }

    [Fact]
    public void J2_NextShowsEachPageInTheMainOrSideBoxThenOpensTheWorkshop()
    {
        Run("click Play");
        Assert.Contains("text titleText: Welcome!", Look());
        // Two Next clicks reach the third page; the trailing newline makes the assertion match the
        // whole images list.
        Run("click Next", "click Next");
        Assert.Contains("images: screenMain, showMenu\n", Look());
        Run("click Next");
        // On the fourth page the text moves to the side box: mainTextSide appears and mainText
        // must be gone.
        string side = Look();
        Assert.Contains("text mainTextSide: ... place them in the workshop grid...", side);
        Assert.DoesNotContain("text mainText:", side);
        Assert.Contains("images: screenPos1, showGrid\n", side);
        Run("click Next");
        Assert.Contains("images: screenPos2, showGrid\n", Look());
        // After six Next clicks the seventh page is the last; one more click opens the workshop
        // and stores tutoDone as 1.
        Run("click Next", "click Next");
        string last = Look();
        Assert.Contains("text titleText: What else?", last);
        Assert.Contains("images: screenPos1, showAchievements\n", last);
        Run("click Next");
        Assert.Contains("scene Workshop", Look());
        Assert.Equal(1, PlayerPrefs.GetInt("tutoDone", 0));
    }

    [Fact]
    public void J3_CategoryPanelsAndHelpAndQuitMenusOpenAndClose()
    {
        Workshop();
        Run("click Themes");
        // Only theme1 is marked locked on an empty save, so theme0 is usable from the start.
        Assert.Contains("buttons: Back, theme0, theme1 (locked)", Look());
        Run("click Back");
        Assert.Contains("buttons: Engines, Cameras, Gameplay, Art, Themes, Extras, Start", Look());
        Run("click Help");
        Assert.Contains("text helpText:", Look());
        // Close shuts the help before Quit opens the Yes/No confirmation.
        Run("click Close", "click Quit");
        string quit = Look();
        Assert.DoesNotContain("helpText", quit);
        Assert.Contains("Yes, No", quit);
        Run("click No");
        Assert.DoesNotContain("Yes", Look());
    }

    [Fact]
    public void J4_PastTheMaximumTheErrorShowsFor1Point3Seconds_TheTenthUnlocksBeyondTheLimits()
    {
        // With 8 errors stored and engine1 still locked, clicking engine1 is refused. A second
        // engine0 then passes engine's maximum of one, so it shows the error and counts the ninth.
        Workshop("errorCount=8");
        Assert.Equal("can't click engine1\n", Run("click Engines", "click engine1"));
        Place("engine0", 0, 0);
        Run("click Engines", "click engine0");
        Assert.Contains("text errorText: Can't add this part : max is reached for this type", Look());
        // The error is still there after 1.2 seconds and gone after 1.3 seconds.
        Run("wait 1.2");
        Assert.Contains("errorText", Look());
        Run("wait 0.1");
        Assert.DoesNotContain("errorText", Look());
        Assert.Equal(9, PlayerPrefs.GetInt("errorCount", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("achievement22", 0));

        // A second refused click makes the tenth error, which unlocks achievement22.
        Run("click engine0");
        Assert.Contains("text AchievementNotification(Clone): Beyond The Limits", Look());
        Assert.Equal(1, PlayerPrefs.GetInt("achievement22", 0));
    }

    [Fact]
    public void J5_APartFollowsTheMouseOnTheGrid_IsPlacedUnlessItOverlaps_AndCanBeDropped()
    {
        Workshop();
        // The part follows the mouse on whole cells, so 2.7, 3.2 shows at (2, 3); at x = 40 it
        // stays put, so off-grid positions are ignored.
        Run("click Engines", "click engine0", "mouse 2.7 3.2");
        Assert.Contains("part engine0(Clone) at (2, 3)\n", Look());
        Run("mouse 40 3");
        Assert.Contains("part engine0(Clone) at (2, 3)\n", Look());
        Run("mouse 2 3", "left");
        string placed = Look();
        Assert.Matches(@"part engine0\(Clone\) at \(2, 3\) placed, word (Super|Mega)\n", placed);
        Assert.Contains("sound posSound", placed);

        // A gameplay part over the placed engine shows the marker and cannot be placed until it
        // moves to a free cell.
        Run("click Back", "click Gameplay", "click gp0", "mouse 2 3");
        Assert.Contains("marker at (2, 3)", Look());
        Run("left");
        Assert.Contains("part gp0(Clone) at (2, 3)\n", Look());
        Run("mouse 3 3");
        Assert.DoesNotContain("marker", Look());
        Run("left");
        Assert.Contains("part gp0(Clone) at (3, 3) placed", Look());

        // Both a right click and Escape drop the held part without placing it.
        Assert.Contains("part gp7", Run("click gp7", "look"));
        Assert.DoesNotContain("part gp7", Run("right", "look"));
        Assert.Contains("part gp7", Run("click gp7", "look"));
        Assert.DoesNotContain("part gp7", Run("key Escape", "look"));
    }

    [Fact]
    public void J6_StartShowsTheGameNameInOrderAndTheUnlockedParts()
    {
        // extra0 starts locked, so the stored lock key makes it usable. Starting with nothing
        // placed gives the error and its achievement.
        Workshop("extra0lock=1");
        Run("click Start");
        string error = Look();
        Assert.Contains("text errorText: Can't generate game : no Engine nor Gameplay part found", error);
        Assert.Contains("AchievementNotification(Clone): Not Even A Game", error);

        Generate("extra0", "gp0", "theme0", "art0", "engine0");
        string screen = Look();
        // The parts are placed out of order, but the expected name takes each part's word by
        // partType in the order 0, 3, 2, 4, 5.
        string[] words = new[] { 0, 3, 2, 4, 5 }.Select(t => Object.FindObjectsOfType<PartVariables>().Single(p => p.partType == t).word).ToArray();
        Assert.Contains($"text gameName:  {string.Join(" ", words)}\n", screen);
        Assert.Contains("text unlockedNamesText:  \n Shooter \n Fighting \n Cartoon \n Sci-Fi", screen);
        Assert.Contains("sound buildSound", screen);
    }

    [Fact]
    public void J7_GamesAndPartsAreCountedAndKeptAcrossScenesAndRuns()
    {
        Workshop();
        Generate("engine0", "gp0");
        // Two games made in separate loads still add up: engine0 is counted twice and gp7 once.
        Run("click New machine");
        Generate("engine0", "gp7");
        Assert.Equal(2, PlayerPrefs.GetInt("gameCount", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("engine0Count", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("gp7Count", 0));
        // The stored values are written to the file as key=value lines.
        Assert.Contains("gameCount=2", File.ReadAllText(prefsFile));
    }

    [Fact]
    public void J8_ReachedThresholdsUnlockPartsWithANotificationASecondApart_UsableFromTheNextLoad()
    {
        Workshop();
        Generate("engine0", "gp0");
        string first = Look();
        Assert.Contains("PartNotification(Clone): Shooter", first);
        Assert.DoesNotContain("PartNotification(Clone): Fighting", first);
        // The second unlock notification appears one second after the first.
        Run("wait 1");
        Assert.Contains("PartNotification(Clone): Fighting", Look());
        Run("click Gameplay");
        // gp1 stays locked in the current load and becomes usable only after New machine reloads
        // the scene.
        Assert.Contains("gp1 (locked)", Look());

        Run("click New machine", "click Gameplay");
        Assert.Contains("gp1, gp2 (locked), gp3,", Look());
    }

    [Fact]
    public void J9_EachRuleUnlocksItsAchievementOnce_TheSceneShowsTitlesOrLockedWithClue()
    {
        Workshop();
        Generate("engine0", "gp0");
        Run("wait 2");
        string screen = Look();
        Assert.Contains("AchievementNotification(Clone): The Beginning", screen);
        Assert.Contains("sound achievementSound", screen);
        // The first game unlocks four achievements. Generating the same game again leaves the
        // count at 4, so each achievement counts once.
        Assert.Equal(4, PlayerPrefs.GetInt("achievementCount", 0));
        Run("click New machine");
        Generate("engine0", "gp0");
        Assert.Equal(4, PlayerPrefs.GetInt("achievementCount", 0));

        Run("click Achievements");
        string achievements = Look();
        // An unlocked entry shows its title with an empty clue, and a locked one shows LOCKED, its
        // clue and a grey label.
        Assert.Contains("text name1: The Beginning\ntext clue1: \n", achievements);
        Assert.Contains("text name2: LOCKED\ntext clue2: Make 10 games\n", achievements);
        Assert.Contains("images: label1, label2 (grey),", achievements);
    }

    [Fact]
    public void J10_NewMachineReloadsEmpty_AchievementsAndBack_CloseEnds()
    {
        Workshop();
        Generate("engine0", "gp0");
        Run("click New machine");
        string fresh = Look();
        Assert.DoesNotContain("part ", fresh);
        Assert.DoesNotContain("gameName", fresh);
        Place("engine0", 0, 0);
        // Reset must clear the placed parts within the same load.
        Run("click Reset");
        Assert.DoesNotContain("part ", Look());
        Run("click Achievements");
        Assert.Contains("scene Achievements", Look());
        Run("click Back", "click Quit", "click Yes");
        Assert.True(host.Quit);
    }

    [Fact]
    public void J11_SpaceSpawnsTheDefaultPartAtTheMouse_EscapeWithRightShiftErasesProgress()
    {
        Workshop("gameCount=3");
        // Space spawns engine0 at the mouse cell without opening any category.
        Run("mouse 4 5", "key Space");
        Assert.Contains("part engine0(Clone) at (4, 5)\n", Look());
        // Escape with RightShift clears all stored values, including tutoDone.
        Run("key Escape RightShift");
        Assert.Equal(0, PlayerPrefs.GetInt("tutoDone", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("gameCount", 0));
    }
}
