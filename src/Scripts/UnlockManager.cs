/*
 * Decides which parts and achievements have been earned, using the counters and current part
 * selection held by a TrackScript. Each earned item is recorded as a PlayerPrefs key set to 1, and
 * a notification is shown for it. UnlockPartsCheck and UnlockAchievementsCheck test every rule
 * against its stored key, so an item is announced once, and they pass each hit to UnlockPart or
 * UnlockAchievement, which save the key and start a coroutine. Both coroutines share
 * achievementDelayQueue: each new notification waits as many seconds as are already pending, then
 * spawns its prefab, sets its text, lowers the queue and plays a sound. Achievement rules also
 * read the part keys, so saved parts feed later achievement checks.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A MonoBehaviour so it can run the notification coroutines with StartCoroutine; those coroutines
/// belong to this component and stop if its GameObject is disabled or destroyed before they fire.
/// </summary>
public class UnlockManager : MonoBehaviour
{
    /// <summary>
    /// Receives the display name of each newly unlocked part in its unlockedPartsStrings list, one
    /// entry per unlock, in the order the checks below run.
    /// </summary>
    public GameGeneration generationScript;
    /// <summary>
    /// Source of every counter read here (engine0Count, the gp, art, theme and extra counts,
    /// gameCount, achievementCount) and of currentParts, the array of chosen parts indexed by slot.
    /// </summary>
    public TrackScript track;
    /// <summary>
    /// Both notification prefabs must carry an AchievementSettings component, since the coroutines
    /// call GetComponent&lt;AchievementSettings&gt;() on each new instance and use the result
    /// directly.
    /// </summary>
    public GameObject achievementNotificationPrefab;
    public GameObject partNotificationPrefab;

    /// <summary>
    /// Number of notifications scheduled but not yet shown, shared by part and achievement
    /// notifications. Its value at scheduling time becomes the wait in whole seconds: with the
    /// queue at 0, three unlocks in one check get delays 0, 1 and 2 and appear one second apart.
    /// Each coroutine lowers it when it fires. It is public, so a starting value set in the scene
    /// shifts every delay.
    /// </summary>
    public int achievementDelayQueue;

    /// <summary>
    /// Plays clip index 0 once for each notification as it appears.
    /// </summary>
    public SoundManager sound;

    // Called at the start of the game and when you generate a new game to see if you have unlocked any new parts
    public void UnlockPartsCheck()
    {
        // If a certain amount of a certain parts has been created, the associated part will unlock
        // Checked each time someone generates a new game to ensure nothing is missed
        if (PlayerPrefs.GetInt("engine1lock", 0) == 0 && track.engine0Count == 2)
        {
            // Each rule compares a counter with ==, so it triggers only on a check where the count
            // sits exactly at the threshold; with engine0Count at 3 this branch no longer matches.
            // The stored key, read as 0 when absent, stops an already unlocked part from being
            // unlocked and announced again.
            UnlockPart("engine1lock", "United Engine");
        }
        // One counter can feed several thresholds: camera1Count at 1 unlocks this part, and the
        // same counter at 3 unlocks the next one.
        if (PlayerPrefs.GetInt("camera0lock", 0) == 0 && track.camera1Count == 1)
        {
            UnlockPart("camera0lock", "Top View");
        }
        if (PlayerPrefs.GetInt("camera2lock", 0) == 0 && track.camera1Count == 3)
        {
            UnlockPart("camera2lock", "First Person");
        }
        if (PlayerPrefs.GetInt("gp1lock", 0) == 0 && track.gp0Count == 1)
        {
            UnlockPart("gp1lock", "Shooter");
            // This key has no guard of its own and is written only here, under the gp1lock test,
            // so while gp1lock stays 1 this branch does not run again and gp3lock is not announced
            // twice.
            UnlockPart("gp3lock", "Fighting");
        }
        if (PlayerPrefs.GetInt("gp2lock", 0) == 0 && track.gp0Count == 2)
        {
            UnlockPart("gp2lock", "Stealth");
        }
        if (PlayerPrefs.GetInt("gp4lock", 0) == 0 && track.gp1Count == 2)
        {
            UnlockPart("gp4lock", "Survival");
        }
        if (PlayerPrefs.GetInt("gp5lock", 0) == 0 && track.gp3Count == 1)
        {
            UnlockPart("gp5lock", "Rythm");
        }
        if (PlayerPrefs.GetInt("gp9lock", 0) == 0 && track.gp6Count == 1)
        {
            UnlockPart("gp9lock", "RPG");
        }
        if (PlayerPrefs.GetInt("gp8lock", 0) == 0 && track.gp7Count == 2)
        {
            UnlockPart("gp8lock", "Interactive Movie");
        }
        if (PlayerPrefs.GetInt("gp18lock", 0) == 0 && track.gp9Count == 1)
        {
            UnlockPart("gp18lock", "Management");
        }
        // gp9Count drives a ladder: 1 unlocks the part above, 5 unlocks this one and 10 unlocks
        // the next.
        if (PlayerPrefs.GetInt("extra3lock", 0) == 0 && track.gp9Count == 5)
        {
            UnlockPart("extra3lock", "MMO");
        }
        if (PlayerPrefs.GetInt("extra4lock", 0) == 0 && track.gp9Count == 10)
        {
            UnlockPart("extra4lock", "Collection");
        }

        if (PlayerPrefs.GetInt("gp6lock", 0) == 0 && track.gp10Count == 2)
        {
            UnlockPart("gp6lock", "Metroidvania");
        }
        if (PlayerPrefs.GetInt("gp12lock", 0) == 0 && track.gp13Count == 1)
        {
            UnlockPart("gp12lock", "Racing");
        }
        if (PlayerPrefs.GetInt("gp14lock", 0) == 0 && track.gp15Count == 1)
        {
            UnlockPart("gp14lock", " Real Time Strat.");
        }
        if (PlayerPrefs.GetInt("gp11lock", 0) == 0 && track.gp18Count == 1)
        {
            UnlockPart("gp11lock", "Simulation");
        }

        if (PlayerPrefs.GetInt("art1lock", 0) == 0 && track.art0Count == 1)
        {
            UnlockPart("art1lock", "Cartoon");
        }
        if (PlayerPrefs.GetInt("art4lock", 0) == 0 && track.art0Count == 4)
        {
            UnlockPart("art4lock", "Minimalist");
        }
        if (PlayerPrefs.GetInt("art2lock", 0) == 0 && track.art1Count == 4)
        {
            UnlockPart("art2lock", "Chibi");
        }

        if (PlayerPrefs.GetInt("theme1lock", 0) == 0 && track.theme0Count == 1)
        {
            UnlockPart("theme1lock", "Sci-Fi");
        }
        if (PlayerPrefs.GetInt("theme4lock", 0) == 0 && track.theme0Count == 3)
        {
            UnlockPart("theme4lock", "Cultural");
        }
        if (PlayerPrefs.GetInt("theme2lock", 0) == 0 && track.theme1Count == 1)
        {
            UnlockPart("theme2lock", "Military");
        }
        if (PlayerPrefs.GetInt("theme3lock", 0) == 0 && track.theme1Count == 2)
        {
            UnlockPart("theme3lock", "Horror");
        }
        if (PlayerPrefs.GetInt("theme5lock", 0) == 0 && track.theme2Count == 2)
        {
            UnlockPart("theme5lock", "Historical");
        }

        if (PlayerPrefs.GetInt("extra1lock", 0) == 0 && track.extra0Count == 2)
        {
            UnlockPart("extra1lock", "Prequel");
        }

        // From here the thresholds use the total gameCount. Reaching 4 games unlocks two parts at
        // once, and they take consecutive delays from the queue.
        if (PlayerPrefs.GetInt("gp13lock", 0) == 0 && track.gameCount == 4)
        {
            UnlockPart("gp13lock", "Sport");
            // Like gp3lock, this key is set only under another part's guard, here gp13lock.
            UnlockPart("gp15lock", "Turn Based Strat.");
        }
        if (PlayerPrefs.GetInt("engine2lock", 0) == 0 && track.gameCount == 5)
        {
            UnlockPart("engine2lock", "Fictional Engine");
        }
        if (PlayerPrefs.GetInt("extra0lock", 0) == 0 && track.gameCount == 6)
        {
            UnlockPart("extra0lock", "Sequel");
        }

        if (PlayerPrefs.GetInt("gp17lock", 0) == 0 && track.gameCount == 8)
        {
            UnlockPart("gp17lock", "Puzzle");
        }
        if (PlayerPrefs.GetInt("art3lock", 0) == 0 && track.gameCount == 10)
        {
            UnlockPart("art3lock", "Photorealistic");
        }
        if (PlayerPrefs.GetInt("gp16lock", 0) == 0 && track.gameCount == 12)
        {
            UnlockPart("gp16lock", "Party");
        }
        if (PlayerPrefs.GetInt("extra2lock", 0) == 0 && track.gameCount == 15)
        {
            UnlockPart("extra2lock", "Licence");
        }
        if (PlayerPrefs.GetInt("extra5lock", 0) == 0 && track.gameCount == 20)
        {
            UnlockPart("extra5lock", "Mobile");
        }
    }

    // Called whenever a part achievemetns is unlocked
    // When called, there is a delay to prevent two notifications appearing at the same time
    private void UnlockPart(string lockString, string fullName)
    {
        // The key is saved before the notification is scheduled, so any later check sees 1 and
        // skips this part. Achievement rules such as the one testing engine1lock and engine2lock
        // read these same keys.
        PlayerPrefs.SetInt(lockString, 1);
        generationScript.unlockedPartsStrings.Add(fullName);

        // Passes the current queue length as the delay and then reserves that slot by
        // incrementing, so the next unlock made before this one is shown waits one second longer.
        StartCoroutine(PartNotification(achievementDelayQueue, fullName));
        achievementDelayQueue += 1;
    }

    // A notification telling you you have unlocked something when you generate the game that unlocked it.
    IEnumerator PartNotification(int delay, string partName)
    {
        // Prevents notification overlapping
        yield return new WaitForSeconds(delay);
        // Every notification spawns at this same fixed world position with no rotation, which is
        // why the coroutines space them apart in time.
        GameObject notificationInstance = Instantiate(partNotificationPrefab, new Vector3(26.85f, 8.25f, 0f), Quaternion.identity);

        // The part name becomes the notification's text; a prefab lacking AchievementSettings
        // would make this call throw.
        notificationInstance.GetComponent<AchievementSettings>().SetAchievementText(partName);

        // The slot is released only once the notification is shown, so unlocks that arrive while
        // others are still waiting queue up behind them. When every pending notification has
        // fired, the queue is back at its starting value.
        achievementDelayQueue -= 1;

        sound.PlaySound(0);
    }

    // Called at the start of the gamee and when a new game is generated
    // See if any achievements have been unlocked

    // All of these are self explanitory (so not explained here)

    public void UnlockAchievementsCheck()
    {
        // Related to game counting
        if (PlayerPrefs.GetInt("achievement1", 0) == 0 && track.gameCount == 1)
        {
            // Like the part rules, the game-count milestones use exact equality, so each fires on
            // the check where gameCount equals 1, 10, 20 or 40.
            UnlockAchievement("achievement1", "The Beginning");
        }
        if (PlayerPrefs.GetInt("achievement2", 0) == 0 && track.gameCount == 10)
        {
            UnlockAchievement("achievement2", "Game Dev Apprentice");
        }
        if (PlayerPrefs.GetInt("achievement3", 0) == 0 && track.gameCount == 20)
        {
            UnlockAchievement("achievement3", "Game Dev Titular");
        }
        if (PlayerPrefs.GetInt("achievement4", 0) == 0 && track.gameCount == 40)
        {
            UnlockAchievement("achievement4", "Game Dev Guru");
        }
        if (PlayerPrefs.GetInt("achievement5", 0) == 0 && track.engine0Count == 10)
        {
            UnlockAchievement("achievement5", "The Hard Way");
        }
        // Requires slots 0, 1, 2, 4, 5 and 7 of currentParts to be filled; slots 3, 6, 8 and 9 may
        // be empty.
        if (PlayerPrefs.GetInt("achievement6", 0) == 0
            && track.currentParts[0] != null
            && track.currentParts[1] != null
            && track.currentParts[2] != null 
            && track.currentParts[4] != null 
            && track.currentParts[5] != null
            && track.currentParts[7] != null
            )
        {
            UnlockAchievement("achievement6", "AA");
        }
        // Passes only when every entry of currentParts is non-null; the loop scans the whole array
        // rather than stopping at the first empty slot.
        if (PlayerPrefs.GetInt("achievement7", 0) == 0)
        {
            bool aaa = true;
            for (int i = 0; i < track.currentParts.Length; i += 1)
            {
                if (track.currentParts[i] == null)
                {
                    aaa = false;
                }
            }

            if (aaa)
            {
                UnlockAchievement("achievement7", "AAA");
            }

        }
        // This rule and the next four test the part keys written by UnlockPart rather than
        // counters, so each passes on any check after all its listed parts have been saved as 1.
        if (PlayerPrefs.GetInt("achievement9", 0) == 0
            && PlayerPrefs.GetInt("engine1lock",0) == 1 
            && PlayerPrefs.GetInt("engine2lock",0) == 1 
            )
        {
            UnlockAchievement("achievement9", "Enter The Matrix");
        }
        if (PlayerPrefs.GetInt("achievement10", 0) == 0 
            && PlayerPrefs.GetInt("camera0lock", 0) == 1 
            && PlayerPrefs.GetInt("camera2lock", 0) == 1 
            )
        {
            UnlockAchievement("achievement10", "From Every Angle");
        }
        // All sixteen gameplay part keys listed here must be 1.
        if (PlayerPrefs.GetInt("achievement11", 0) == 0
            && PlayerPrefs.GetInt("gp1lock", 0) == 1
            && PlayerPrefs.GetInt("gp2lock", 0) == 1 
            && PlayerPrefs.GetInt("gp3lock", 0) == 1
            && PlayerPrefs.GetInt("gp4lock", 0) == 1
            && PlayerPrefs.GetInt("gp5lock", 0) == 1
            && PlayerPrefs.GetInt("gp6lock", 0) == 1 
            && PlayerPrefs.GetInt("gp8lock", 0) == 1 
            && PlayerPrefs.GetInt("gp9lock", 0) == 1 
            && PlayerPrefs.GetInt("gp11lock", 0) == 1 
            && PlayerPrefs.GetInt("gp12lock", 0) == 1 
            && PlayerPrefs.GetInt("gp13lock", 0) == 1 
            && PlayerPrefs.GetInt("gp14lock", 0) == 1 
            && PlayerPrefs.GetInt("gp15lock", 0) == 1
            && PlayerPrefs.GetInt("gp16lock", 0) == 1
            && PlayerPrefs.GetInt("gp17lock", 0) == 1
            && PlayerPrefs.GetInt("gp18lock", 0) == 1
            )
        {
            UnlockAchievement("achievement11", "Game Master");
        }
        if (PlayerPrefs.GetInt("achievement12", 0) == 0
            && PlayerPrefs.GetInt("art1lock", 0) == 1
            && PlayerPrefs.GetInt("art2lock", 0) == 1
            && PlayerPrefs.GetInt("art3lock", 0) == 1
            && PlayerPrefs.GetInt("art4lock", 0) == 1
            )
        {
            UnlockAchievement("achievement12", "Golden Stylus");
        }
        if (PlayerPrefs.GetInt("achievement13", 0) == 0
            && PlayerPrefs.GetInt("theme1lock", 0) == 1
            && PlayerPrefs.GetInt("theme2lock", 0) == 1
            && PlayerPrefs.GetInt("theme3lock", 0) == 1
            && PlayerPrefs.GetInt("theme4lock", 0) == 1
            && PlayerPrefs.GetInt("theme5lock", 0) == 1
            )
        {
            UnlockAchievement("achievement13", "Narrator");
        }
        if (PlayerPrefs.GetInt("achievement14", 0) == 0
            && PlayerPrefs.GetInt("extra1lock", 0) == 1
            && PlayerPrefs.GetInt("extra2lock", 0) == 1
            && PlayerPrefs.GetInt("extra3lock", 0) == 1
            && PlayerPrefs.GetInt("extra4lock", 0) == 1
            && PlayerPrefs.GetInt("extra5lock", 0) == 1
            )
        {
            UnlockAchievement("achievement14", "One More Thing");
        }
        // This rule comes after achievements 9 to 14 because UnlockAchievement saves each key at
        // once. If the last of those six unlocks earlier in this same call, this check already
        // sees it as 1, and both are announced in one pass.
        if (PlayerPrefs.GetInt("achievement8", 0) == 0
            && PlayerPrefs.GetInt("achievement9", 0) == 1 
            && PlayerPrefs.GetInt("achievement10", 0) == 1 
            && PlayerPrefs.GetInt("achievement11", 0) == 1
            && PlayerPrefs.GetInt("achievement12", 0) == 1
            && PlayerPrefs.GetInt("achievement13", 0) == 1
            && PlayerPrefs.GetInt("achievement14", 0) == 1
            )
        {
            UnlockAchievement("achievement8", "Mechanic");
        }
        // The next three rules pass when a group of slots is all filled: slots 2 and 3 here, then
        // 5 and 6, then 7, 8 and 9.
        if (PlayerPrefs.GetInt("achievement15", 0) == 0 && (track.currentParts[2] != null && track.currentParts[3] != null))
        {
            UnlockAchievement("achievement15", "Gameplay Wizardry");
        }
        if (PlayerPrefs.GetInt("achievement16", 0) == 0 && (track.currentParts[5] != null && track.currentParts[6] != null))
        {
            UnlockAchievement("achievement16", "Theme Sorcery");
        }
        if (PlayerPrefs.GetInt("achievement17", 0) == 0 && (track.currentParts[7] != null && track.currentParts[8] != null && track.currentParts[9] != null))
        {
            UnlockAchievement("achievement17", "Extra Magic");
        }
        // The next three rules pass on an empty slot instead: slot 5, then slot 4, then slot 1.
        if (PlayerPrefs.GetInt("achievement19", 0) == 0 && track.currentParts[5] == null)
        {
            UnlockAchievement("achievement19", "High Score");
        }
        if (PlayerPrefs.GetInt("achievement20", 0) == 0 && track.currentParts[4] == null)
        {
            UnlockAchievement("achievement20", "It's ART");
        }
        if (PlayerPrefs.GetInt("achievement21", 0) == 0 && track.currentParts[1] == null)
        {
            UnlockAchievement("achievement21", "ASCII");
        }
        if (PlayerPrefs.GetInt("achievement23", 0) == 0)
        {
            // Unlike most rules this uses >=, so it passes on any later check once any one of the
            // nineteen gameplay counters has reached 10, not only at the exact count.
            if (track.gp0Count >= 10
                || track.gp1Count >= 10
                || track.gp2Count >= 10
                || track.gp3Count >= 10
                || track.gp4Count >= 10
                || track.gp5Count >= 10
                || track.gp6Count >= 10
                || track.gp7Count >= 10
                || track.gp8Count >= 10
                || track.gp9Count >= 10
                || track.gp10Count >= 10
                || track.gp11Count >= 10
                || track.gp12Count >= 10
                || track.gp13Count >= 10
                || track.gp14Count >= 10
                || track.gp15Count >= 10
                || track.gp16Count >= 10
                || track.gp17Count >= 10
                || track.gp18Count >= 10)
            {
                UnlockAchievement("achievement23", "Zealot");
            }
        }
        // Joke achievements for specific part combinations
        if (PlayerPrefs.GetInt("achievement24", 0) == 0
            && track.currentParts[0].GetComponent<PartVariables>().parVariation == 1
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 17 
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 4
            )
        {
            UnlockAchievement("achievement24", "Inception");
        }
        // The combination rules compare the parVariation of each chosen part's PartVariables
        // component. Slots other than 0 and 2 are tested with != null first; because && stops at
        // the first false operand, GetComponent is reached only on a filled slot.
        if (PlayerPrefs.GetInt("achievement25", 0) == 0
            && track.currentParts[0].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 0
            )
        {
            UnlockAchievement("achievement25", "Let's - A -Go");
        }
        if (PlayerPrefs.GetInt("achievement26", 0) == 0
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 2
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 1
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 1
            )
        {
            UnlockAchievement("achievement26", "Half Life 3 Confirmed!");
        }
        // Slots 5 and 6 each accept either of two variations. The inner parentheses keep each ||
        // pair together, so the null check still guards both reads.
        if (PlayerPrefs.GetInt("achievement27", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 2
            && (track.currentParts[5] != null && (track.currentParts[5].GetComponent<PartVariables>().parVariation == 1 || track.currentParts[5].GetComponent<PartVariables>().parVariation == 2))
            && (track.currentParts[6] != null && (track.currentParts[6].GetComponent<PartVariables>().parVariation == 1 || track.currentParts[6].GetComponent<PartVariables>().parVariation == 2))
            )
        {
            UnlockAchievement("achievement27", "Snake");
        }
        if (PlayerPrefs.GetInt("achievement28", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 3
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 0
            )
        {
            UnlockAchievement("achievement28", "Hadouken!");
        }
        if (PlayerPrefs.GetInt("achievement29", 0) == 0
            && (track.currentParts[2].GetComponent<PartVariables>().parVariation == 1 || track.currentParts[2].GetComponent<PartVariables>().parVariation == 4)
            && (track.currentParts[3] != null && (track.currentParts[3].GetComponent<PartVariables>().parVariation == 1 || track.currentParts[3].GetComponent<PartVariables>().parVariation == 4))
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 3
            )
        {
            UnlockAchievement("achievement29", "~BaTtLe RoYaLe~");
        }
        if (PlayerPrefs.GetInt("achievement30", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 5
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 4
            )
        {
            UnlockAchievement("achievement30", "Sweat Sweat Revolution");
        }
        if (PlayerPrefs.GetInt("achievement31", 0) == 0
            && track.currentParts[0].GetComponent<PartVariables>().parVariation == 1
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 6
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 3
            )
        {
            UnlockAchievement("achievement31", "Hollow Game Dev");
        }
        if (PlayerPrefs.GetInt("achievement32", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 7
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 5
            )
        {
            UnlockAchievement("achievement32", "Monkey");
        }
        if (PlayerPrefs.GetInt("achievement33", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 8
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 1
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 3
            )
        {
            UnlockAchievement("achievement33", "JASON!");
        }
        if (PlayerPrefs.GetInt("achievement34", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 9
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 3
            )
        {
            UnlockAchievement("achievement34", "Time Consuming");
        }
        // This rule mixes both kinds of test: slot 4 must be empty, while slot 5 must hold
        // variation 0.
        if (PlayerPrefs.GetInt("achievement35", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 10
            && track.currentParts[4] == null
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 0
            )
        {
            UnlockAchievement("achievement35", "Legacy");
        }
        if (PlayerPrefs.GetInt("achievement36", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 11
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 1
            )
        {
            UnlockAchievement("achievement36", "Sul Sul!");
        }
        if (PlayerPrefs.GetInt("achievement37", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 12
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 3
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 0
            )
        {
            UnlockAchievement("achievement37", "Nitro Kit");
        }
        if (PlayerPrefs.GetInt("achievement38", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 13
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 3
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 2
            )
        {
            UnlockAchievement("achievement38", "GOAL!");
        }
        if (PlayerPrefs.GetInt("achievement39", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 14
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 5
            )
        {
            UnlockAchievement("achievement39", "Wololo");
        }
        if (PlayerPrefs.GetInt("achievement40", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 15
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[5] != null && track.currentParts[5].GetComponent<PartVariables>().parVariation == 4
            )
        {
            UnlockAchievement("achievement40", "Age Of Hexagons");
        }
        // Slots 2 and 3 are each matched against the same pair of variations, 0 or 16.
        if (PlayerPrefs.GetInt("achievement41", 0) == 0
            && (track.currentParts[2].GetComponent<PartVariables>().parVariation == 0 || track.currentParts[2].GetComponent<PartVariables>().parVariation == 16)
            && (track.currentParts[3] != null && (track.currentParts[3].GetComponent<PartVariables>().parVariation == 0 || track.currentParts[3].GetComponent<PartVariables>().parVariation == 16))
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 0
            )
        {
            UnlockAchievement("achievement41", "Tower Master");
        }
        if (PlayerPrefs.GetInt("achievement42", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 18
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[4] != null && track.currentParts[4].GetComponent<PartVariables>().parVariation == 1
            )
        {
            UnlockAchievement("achievement42", "Bloaty Head");
        }
        // Shares slot 2 variation 9 with achievement34 but needs slot 7 at variation 4 where that
        // rule needs 3, so one selection can never earn both at once.
        if (PlayerPrefs.GetInt("achievement43", 0) == 0
            && track.currentParts[2].GetComponent<PartVariables>().parVariation == 9
            && track.currentParts[1] != null && track.currentParts[1].GetComponent<PartVariables>().parVariation == 0
            && track.currentParts[7] != null && track.currentParts[7].GetComponent<PartVariables>().parVariation == 4
            )
        {
            UnlockAchievement("achievement43", "Catch'em All!");
        }

        // Checked last, after every earlier unlock in this pass has called TrackAchievementCount.
        // It uses >=, so it passes on any later check once the count reaches 43.
        if (PlayerPrefs.GetInt("achievement44", 0) == 0 && track.achievementCount >= 43)
        {
            UnlockAchievement("achievement44", "Lord Developer");
        }
    }

    // Called when a new achievement has been unlocked to save the achievement and create a notification
    public void UnlockAchievement(string lockString, string achievementText)
    {
        // Saved at once so that later rules in the same UnlockAchievementsCheck pass, such as the
        // one for achievement8, read the new value.
        PlayerPrefs.SetInt(lockString, 1);
        // Called once for each call of this method, at the moment the key is saved.
        track.TrackAchievementCount();

        // Shares the queue with part notifications, so the parts and achievements unlocked in one
        // pass are shown one second apart, in the order they were scheduled.
        StartCoroutine(AchievementNotification(achievementDelayQueue , achievementText));
        achievementDelayQueue += 1;
    }

    // Instaniates a notification
    IEnumerator AchievementNotification(int delay, string achievementText)
    {
        // The int delay is converted to float seconds for WaitForSeconds.
        yield return new WaitForSeconds(delay);
        // Uses the achievement prefab, at the same fixed position as part notifications.
        GameObject notificationInstance = Instantiate(achievementNotificationPrefab, new Vector3(26.85f, 8.25f, 0f), Quaternion.identity);

        notificationInstance.GetComponent<AchievementSettings>().SetAchievementText(achievementText);

        // Frees the slot reserved in UnlockAchievement.
        achievementDelayQueue -= 1;

        sound.PlaySound(0);
    }
}
