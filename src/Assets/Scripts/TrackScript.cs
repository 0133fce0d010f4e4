/*
 * Keeps persistent play statistics and a snapshot of the parts in the current generation. Awake
 * loads each counter from PlayerPrefs under a key equal to its field name. Each Track method
 * increments a field and writes it straight back under the same key. GameGeneration calls
 * TrackGameCount once per generated game, and calls TrackPartCount and TrackCurrentPart for each
 * part it counts while building the name. PartSpawn calls TrackErrorCount on refused spawns and
 * reads errorCount directly.
 */
using UnityEngine;

public class TrackScript : MonoBehaviour
{
    //Stats variables
    public int gameCount;

    /// <summary>
    /// Usage totals, one field per type and variation pair. Engine is type 0 and camera is type 1,
    /// each with variations 0 to 2.
    /// </summary>
    public int engine0Count;
    public int engine1Count;
    public int engine2Count;

    public int camera0Count;
    public int camera1Count;
    public int camera2Count;

    /// <summary>
    /// Type 2 variations 0 to 18, one counter each.
    /// </summary>
    public int gp0Count;
    public int gp1Count;
    public int gp2Count;
    public int gp3Count;
    public int gp4Count;
    public int gp5Count;
    public int gp6Count;
    public int gp7Count;
    public int gp8Count;
    public int gp9Count;
    public int gp10Count;
    public int gp11Count;
    public int gp12Count;
    public int gp13Count;
    public int gp14Count;
    public int gp15Count;
    public int gp16Count;
    public int gp17Count;
    public int gp18Count;

    /// <summary>
    /// Type 3 variations 0 to 4.
    /// </summary>
    public int art0Count;
    public int art1Count;
    public int art2Count;
    public int art3Count;
    public int art4Count;

    /// <summary>
    /// Type 4 variations 0 to 5.
    /// </summary>
    public int theme0Count;
    public int theme1Count;
    public int theme2Count;
    public int theme3Count;
    public int theme4Count;
    public int theme5Count;

    /// <summary>
    /// Type 5 variations 0 to 5.
    /// </summary>
    public int extra0Count;
    public int extra1Count;
    public int extra2Count;
    public int extra3Count;
    public int extra4Count;
    public int extra5Count;

    /// <summary>
    /// Lifetime count of refused spawns; PartSpawn compares it against 10.
    /// </summary>
    public int errorCount;
    /// <summary>
    /// Saved total advanced by TrackAchievementCount.
    /// </summary>
    public int achievementCount;
    
    //Current game variables
    public GameObject[] currentParts = new GameObject[10];

    /// <summary>
    /// Awake runs before Start on the scene's objects, so the counters hold saved values before
    /// later input can call the Track methods. Each key here must match the key used in the
    /// corresponding SetInt call.
    /// </summary>
    private void Awake()
    {
        gameCount = PlayerPrefs.GetInt("gameCount", 0);

        // GetInt returns its second argument when the key is absent, so a first run or cleared
        // prefs start every counter at 0.
        engine0Count = PlayerPrefs.GetInt("engine0Count",0);
        engine1Count = PlayerPrefs.GetInt("engine1Count",0);
        engine2Count = PlayerPrefs.GetInt("engine2Count",0);

        camera0Count = PlayerPrefs.GetInt("camera0Count", 0);
        camera1Count = PlayerPrefs.GetInt("camera1Count", 0);
        camera2Count = PlayerPrefs.GetInt("camera2Count", 0);

        gp0Count = PlayerPrefs.GetInt("gp0Count", 0);
        gp1Count = PlayerPrefs.GetInt("gp1Count", 0);
        gp2Count = PlayerPrefs.GetInt("gp2Count", 0);
        gp3Count = PlayerPrefs.GetInt("gp3Count", 0);
        gp4Count = PlayerPrefs.GetInt("gp4Count", 0);
        gp5Count = PlayerPrefs.GetInt("gp5Count", 0);
        gp6Count = PlayerPrefs.GetInt("gp6Count", 0);
        gp7Count = PlayerPrefs.GetInt("gp7Count", 0);
        gp8Count = PlayerPrefs.GetInt("gp8Count", 0);
        gp9Count = PlayerPrefs.GetInt("gp9Count", 0);
        gp10Count = PlayerPrefs.GetInt("gp10Count", 0);
        gp11Count = PlayerPrefs.GetInt("gp11Count", 0);
        gp12Count = PlayerPrefs.GetInt("gp12Count", 0);
        gp13Count = PlayerPrefs.GetInt("gp13Count", 0);
        gp14Count = PlayerPrefs.GetInt("gp14Count", 0);
        gp15Count = PlayerPrefs.GetInt("gp15Count", 0);
        gp16Count = PlayerPrefs.GetInt("gp16Count", 0);
        gp17Count = PlayerPrefs.GetInt("gp17Count", 0);
        gp18Count = PlayerPrefs.GetInt("gp18Count", 0);

        art0Count = PlayerPrefs.GetInt("art0Count", 0);
        art1Count = PlayerPrefs.GetInt("art1Count", 0);
        art2Count = PlayerPrefs.GetInt("art2Count", 0);
        art3Count = PlayerPrefs.GetInt("art3Count", 0);
        art4Count = PlayerPrefs.GetInt("art4Count", 0);

        theme0Count = PlayerPrefs.GetInt("theme0Count", 0);
        theme1Count = PlayerPrefs.GetInt("theme1Count", 0);
        theme2Count = PlayerPrefs.GetInt("theme2Count", 0);
        theme3Count = PlayerPrefs.GetInt("theme3Count", 0);
        theme4Count = PlayerPrefs.GetInt("theme4Count", 0);
        theme5Count = PlayerPrefs.GetInt("theme5Count", 0);

        extra0Count = PlayerPrefs.GetInt("extra0Count", 0);
        extra1Count = PlayerPrefs.GetInt("extra1Count", 0);
        extra2Count = PlayerPrefs.GetInt("extra2Count", 0);
        extra3Count = PlayerPrefs.GetInt("extra3Count", 0);
        extra4Count = PlayerPrefs.GetInt("extra4Count", 0);
        extra5Count = PlayerPrefs.GetInt("extra5Count", 0);

        errorCount = PlayerPrefs.GetInt("errorCount", 0);
        achievementCount = PlayerPrefs.GetInt("achievementCount", 0);
    }



    /// <summary>
    /// SetInt updates PlayerPrefs in memory. Unity writes it to disk on a normal quit or on
    /// PlayerPrefs.Save, so a crash can lose recent increments.
    /// </summary>
    public void TrackGameCount()
    {
        gameCount++;
        PlayerPrefs.SetInt("gameCount", gameCount);
    }

    //Var being tracked for achivements
    public void TrackErrorCount()
    {
        // Nothing in this class resets it, so the total keeps growing across sessions until
        // PlayerPrefs is cleared.
        errorCount++;
        PlayerPrefs.SetInt("errorCount", errorCount);
    }
    public void TrackAchievementCount()
    {
        achievementCount++;
        // Same write-through pattern as the other Track methods.
        PlayerPrefs.SetInt("achievementCount", achievementCount);
    }

    //Vars being tracked for parts in game

    public void TrackPartCount(PartVariables partToAdd)
    {
        // Looks the pair up in two levels, type then variation, and increments the matching
        // counter and its key. Example: type 2, variation 7 increments gp7Count and stores it
        // under "gp7Count". Pairs with no case, such as type 0 with variation 3 or a negative
        // type, change nothing. Counts are per part instance, so two identical type 2 parts in one
        // game add 2.
        int partType = partToAdd.partType;
        int partVar = partToAdd.parVariation;

        if(partType == 0)
        {
            switch (partVar)
            {
                case 0:
                    engine0Count++;
                    // The field and the key are updated together, so the in-memory and saved
                    // values stay equal.
                    PlayerPrefs.SetInt("engine0Count", engine0Count);
                break;
                case 1:
                    engine1Count++;
                    PlayerPrefs.SetInt("engine1Count", engine1Count);
                break;
                case 2:
                    engine2Count++;
                        PlayerPrefs.SetInt("engine2Count", engine2Count);
                break;
            }
        }
        else if(partType == 1)
        {
            // Type 1 uses the camera counters; the variation ranges match GameGeneration's word
            // arrays.
            switch (partVar)
            {
                case 0:
                    camera0Count++;
                    PlayerPrefs.SetInt("camera0Count", camera0Count);
                    break;
                case 1:
                    camera1Count++;
                    PlayerPrefs.SetInt("camera1Count", camera1Count);
                    break;
                case 2:
                    camera2Count++;
                    PlayerPrefs.SetInt("camera2Count", camera2Count);
                    break;
            }
        }
        else if (partType == 2)
        {
            // 19 variations, one for each array from gpText0 to gpText18.
            switch(partVar)
            {
                case 0:
                    gp0Count++;
                    PlayerPrefs.SetInt("gp0Count", gp0Count);
                    break;
                case 1:
                    gp1Count++;
                    PlayerPrefs.SetInt("gp1Count", gp1Count);
                    break;
                case 2:
                    gp2Count++;
                    PlayerPrefs.SetInt("gp2Count", gp2Count);
                    break;
                case 3:
                    gp3Count++;
                    PlayerPrefs.SetInt("gp3Count", gp3Count);
                    break;
                case 4:
                    gp4Count++;
                    PlayerPrefs.SetInt("gp4Count", gp4Count);
                    break;
                case 5:
                    gp5Count++;
                    PlayerPrefs.SetInt("gp5Count", gp5Count);
                    break;
                case 6:
                    gp6Count++;
                    PlayerPrefs.SetInt("gp6Count", gp6Count);
                    break;
                case 7:
                    gp7Count++;
                    PlayerPrefs.SetInt("gp7Count", gp7Count);
                    break;
                case 8:
                    gp8Count++;
                    PlayerPrefs.SetInt("gp8Count", gp8Count);
                    break;
                case 9:
                    gp9Count++;
                    PlayerPrefs.SetInt("gp9Count", gp9Count);
                    break;
                case 10:
                    gp10Count++;
                    PlayerPrefs.SetInt("gp10Count", gp10Count);
                    break;
                case 11:
                    gp11Count++;
                    PlayerPrefs.SetInt("gp11Count", gp11Count);
                    break;
                case 12:
                    gp12Count++;
                    PlayerPrefs.SetInt("gp12Count", gp12Count);
                    break;
                case 13:
                    gp13Count++;
                    PlayerPrefs.SetInt("gp13Count", gp13Count);
                    break;
                case 14:
                    gp14Count++;
                    PlayerPrefs.SetInt("gp14Count", gp14Count);
                    break;
                case 15:
                    gp15Count++;
                    PlayerPrefs.SetInt("gp15Count", gp15Count);
                    break;
                case 16:
                    gp16Count++;
                    PlayerPrefs.SetInt("gp16Count", gp16Count);
                    break;
                case 17:
                    gp17Count++;
                    PlayerPrefs.SetInt("gp17Count", gp17Count);
                    break;
                case 18:
                    gp18Count++;
                    PlayerPrefs.SetInt("gp18Count", gp18Count);
                    break;
            }
        }
        else if (partType == 3)
        {
            switch (partVar)
            {
                case 0:
                    art0Count++;
                    PlayerPrefs.SetInt("art0Count", art0Count);
                    break;
                case 1:
                    art1Count++;
                    PlayerPrefs.SetInt("art1Count", art1Count);
                    break;
                case 2:
                    art2Count++;
                    PlayerPrefs.SetInt("art2Count", art2Count);
                    break;
                case 3:
                    art3Count++;
                    PlayerPrefs.SetInt("art3Count", art3Count);
                    break;
                case 4:
                    art4Count++;
                    PlayerPrefs.SetInt("art4Count", art4Count);
                    break;
            }
        }else if(partType == 4)
        {
            switch (partVar)
            {
                case 0:
                    theme0Count++;
                    PlayerPrefs.SetInt("theme0Count", theme0Count);
                    break;
                case 1:
                    theme1Count++;
                    PlayerPrefs.SetInt("theme1Count", theme1Count);
                    break;
                case 2:
                    theme2Count++;
                    PlayerPrefs.SetInt("theme2Count", theme2Count);
                    break;
                case 3:
                    theme3Count++;
                    PlayerPrefs.SetInt("theme3Count", theme3Count);
                        break;
                case 4:
                    theme4Count++;
                    PlayerPrefs.SetInt("theme4Count", theme4Count);
                    break;
                case 5:
                    theme5Count++;
                    PlayerPrefs.SetInt("theme5Count", theme5Count);
                    break;
            }
        }else if(partType == 5)
        {
            switch (partVar)
            {
                case 0:
                    extra0Count++;
                    PlayerPrefs.SetInt("extra0Count", extra0Count);
                    break;
                case 1:
                    extra1Count++;
                    PlayerPrefs.SetInt("extra1Count", extra1Count);
                    break;
                case 2:
                    extra2Count++;
                    PlayerPrefs.SetInt("extra2Count", extra2Count);
                    break;
                case 3:
                    extra3Count++;
                    PlayerPrefs.SetInt("extra3Count", extra3Count);
                    break;
                case 4:
                    extra4Count++;
                    PlayerPrefs.SetInt("extra4Count", extra4Count);
                    break;
                case 5:
                    extra5Count++;
                    PlayerPrefs.SetInt("extra5Count", extra5Count);
                    break;
            }
        }
    }

    /// <summary>
    /// Records the part in a fixed slot chosen by type: slot 0 for type 0, 1 for type 1, 2–3 for
    /// type 2, 4 for type 3, 5–6 for type 4, and 7–9 for type 5. Single-slot types keep the last
    /// part seen. Multi-slot types fill their free slots in order and then keep overwriting the
    /// final slot. Example: type 2 parts A, B and C leave A in slot 2 and C in slot 3, with B
    /// overwritten.
    /// </summary>
    public void TrackCurrentPart(GameObject part)
    {
        // Types outside 0–5 leave every slot untouched.
        int partType = part.GetComponent<PartVariables>().partType;
        if(partType == 0)
        {
            // GameGeneration tracks every engine and camera part, so slot 0 ends with the last
            // engine in list order, even though the name used the first engine-or-camera part's
            // word.
            currentParts[0] = part;
        }else if(partType == 1)
        {
            currentParts[1] = part; 
        }else if(partType == 2)
        {
            // Unity's overloaded == treats a destroyed GameObject as null, so a slot whose part
            // was destroyed counts as free.
            if(currentParts[2] == null)
            {
                currentParts[2] = part;
            }
            else
            {
                currentParts[3] = part;
            }
        }else if (partType == 3)
        {
            // Art has one slot, so with several art parts only the last one remains.
            currentParts[4] = part;
        }else if (partType == 4)
        {
            if(currentParts[5] == null)
            {
                currentParts[5] = part;
            }
            else
            {
                // The third and later theme parts keep replacing slot 6.
                currentParts[6] = part;
            }
        }else if (partType == 5)
        {
            // Extras fill slot 7, then slot 8, then overwrite slot 9 for each further extra.
            if(currentParts[7] == null)
            {
                currentParts[7] = part;
            }
            else if(currentParts[8] == null)
            {
                currentParts[8] = part;
            }
            else
            {
                currentParts[9] = part;
            }
        }
    }
}
