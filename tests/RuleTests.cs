/*
 * Drives the same host through GameTest with data-driven theories. Each case sets stored values,
 * places parts or generates a machine, then checks PlayerPrefs keys or the count of placed parts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: per-type maxima, the current game's slots, the unlock thresholds,
// the achievement families, and the error paths.
public class RuleTests : GameTest
{
    [Theory]
    [InlineData("engine0", 1)]
    [InlineData("camera1", 1)]
    [InlineData("gp0", 2)]
    [InlineData("art0", 1)]
    [InlineData("theme0", 2)]
    [InlineData("extra0", 3)]
    public void EachTypeTakesUpToItsMaximum(string part, int max)
    {
        // extra0 is unlocked first so that the extra row can place it. The parts at x = 0 to max -
        // 1 fill the type (three for extra0), and one more at x = max must be refused with the
        // count unchanged.
        Workshop("extra0lock=1");
        for (int i = 0; i < max; i++) Place(part, i, 0);
        Assert.Equal(max, Object.FindObjectsOfType<PartVariables>().Length);
        Place(part, max, 0);
        Assert.Contains("max is reached for this type", Look());
        Assert.Equal(max, Object.FindObjectsOfType<PartVariables>().Length);
    }

    /// <summary>
    /// The first row places each type up to its maximum, ten parts in all (1+1+2+1+2+3); the second
    /// places only an engine and a gameplay part. Each row's locked achievements are the other
    /// row's unlocked ones, so each one is checked both ways.
    /// </summary>
    [Theory]
    [InlineData("engine0 camera1 gp0 gp0 art0 theme0 theme0 extra0 extra0 extra0", "6 7 15 16 17", "19 20 21")]
    [InlineData("engine0 gp0", "19 20 21", "6 7 15 16 17")]
    public void TheGamesSlotsDecideTheSlotAchievements(string parts, string unlocked, string locked)
    {
        Workshop("extra0lock=1");
        Generate(parts.Split(' '));
        Assert.All(unlocked.Split(' '), n => Assert.Equal(1, PlayerPrefs.GetInt("achievement" + n, 0)));
        Assert.All(locked.Split(' '), n => Assert.Equal(0, PlayerPrefs.GetInt("achievement" + n, 0)));
    }

    /// <summary>
    /// Each row stores a count one short of a threshold, so the generated game reaches it: 14 games
    /// become 15, gp9 goes from 4 to 5 (its lock key lets it be placed), and engine0 from 1 to 2.
    /// The unlocked part's name then heads the list.
    /// </summary>
    [Theory]
    [InlineData("gameCount=14", "engine0 gp7", "extra2lock", "Licence")]
    [InlineData("gp9Count=4 gp9lock=1", "engine0 gp9", "extra3lock", "MMO")]
    [InlineData("engine0Count=1", "engine0 gp7", "engine1lock", "United Engine")]
    public void AThresholdReachedUnlocksItsPart(string prefs, string parts, string key, string name)
    {
        Workshop(prefs.Split(' '));
        Generate(parts.Split(' '));
        Assert.Equal(1, PlayerPrefs.GetInt(key, 0));
        Assert.Contains($"text unlockedNamesText:  \n {name}", Look());
    }

    /// <summary>
    /// Nine stored games make this the tenth, which unlocks achievement2. The last two rows bracket
    /// achievement44: it unlocks from 39 stored achievements but not from 38.
    /// </summary>
    [Theory]
    [InlineData("gameCount=9", "engine0 gp7", "achievement2", 1)]
    [InlineData("engine0Count=9", "engine0 gp7", "achievement5", 1)]
    [InlineData("tutoDone=1", "engine0 gp0 art0", "achievement25", 1)]
    [InlineData("achievementCount=39", "engine0 gp7", "achievement44", 1)]
    [InlineData("achievementCount=38", "engine0 gp7", "achievement44", 0)]
    public void AchievementRulesUnlockWhenTheirConditionHolds(string prefs, string parts, string key, int expected)
    {
        Workshop(prefs);
        Generate(parts.Split(' '));
        Assert.Equal(expected, PlayerPrefs.GetInt(key, 0));
    }

    [Fact]
    public void EveryPartUnlockedGivesTheLockSetAchievementsAndMechanic()
    {
        // Eight named keys, gp1 to gp18, and theme1 to theme5 with extra1 to extra5 make 36 lock
        // keys, all set to 1. One game must then unlock achievements 8 to 14, which is Range(8,
        // 7).
        string[] locks = { "engine1", "engine2", "camera0", "camera2", "art1", "art2", "art3", "art4" };
        locks = locks.Concat(Enumerable.Range(1, 18).Select(i => "gp" + i)).Concat(Enumerable.Range(1, 5).SelectMany(i => new[] { "theme" + i, "extra" + i })).ToArray();
        Workshop(locks.Select(l => l + "lock=1").ToArray());
        Generate("engine0", "gp7");
        Assert.All(Enumerable.Range(8, 7), n => Assert.Equal(1, PlayerPrefs.GetInt("achievement" + n, 0)));
    }

    [Theory]
    [InlineData("engine0")]
    [InlineData("gp0")]
    public void StartingWithoutAnEngineOrAGameplayIsAnError(string part)
    {
        Workshop();
        string screen = Generate(part) + Look();
        Assert.Contains("Can't generate game : no Engine nor Gameplay part found", screen);
        Assert.DoesNotContain("gameName", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("gameCount", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("achievement18", 0));
    }
}
