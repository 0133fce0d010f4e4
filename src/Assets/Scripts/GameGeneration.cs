/*
 * Collects the parts the player has placed and turns them into a generated game name on request.
 * PartBehavior hands each placed part to AddPart and asks WordGeneration for that part's word
 * once, at placement. GenerateGame checks that the list holds at least one type 0 and one type 2
 * part. GameName then walks the list grouped by type, feeds each counted part to TrackScript, runs
 * the UnlockManager checks and returns the joined words for UIManager to show. The word arrays are
 * indexed by a part's variation, and types 0 and 1 share the cam arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameGeneration : MonoBehaviour
{
    
    [Header("Variables")] 
    public List<GameObject> parts = new List<GameObject>();
    /// <summary>
    /// Passed unchanged to UIManager.GenerationScreen; this class only reads it.
    /// </summary>
    public List<string> unlockedPartsStrings = new List<string>();
    [SerializeField]private bool canGenerate;

    /// <summary>
    /// Scene references used by GenerateGame and GameName.
    /// </summary>
    public UIManager uiManager;
    public UnlockManager unlockManager;
    public TrackScript track;
    public SoundManager sound;
    //List of words for part types : Engine and Camera
    [Header("Game Name : CAM")]
    public string[] camText0;
    /// <summary>
    /// Like camText0, each word array must hold at least one entry. WordGeneration indexes it with
    /// Random.Range(0, Length), which returns 0 for an empty array, and the index then throws.
    /// </summary>
    public string[] camText1;
    public string[] camText2;


    //TYPE 3 = ART
    [Header("Game Name : ART")]
    public string[] artText0;
    public string[] artText1;
    public string[] artText2;
    public string[] artText3;
    public string[] artText4;

    //List of words for part type : Core Mechanics
    //TYPE 2 =GP
    [Header("Game Name : GP")]
    public string[] gpText0;//Core Mechanics 1
    public string[] gpText1;//Core Mechanics 2
    public string[] gpText2;//Core Mechanics 3
    public string[] gpText3;//Core Mechanics 4
    public string[] gpText4;//Core Mechanics 5
    public string[] gpText5;//Core Mechanics 6
    public string[] gpText6;//Core Mechanics 7
    public string[] gpText7;//Core Mechanics 8
    public string[] gpText8;//Core Mechanics 9
    public string[] gpText9;//Core Mechanics 10
    public string[] gpText10;//Core Mechanics 11
    public string[] gpText11;//Core Mechanics 12
    public string[] gpText12;//Core Mechanics 13
    public string[] gpText13;//Core Mechanics 14
    public string[] gpText14;//Core Mechanics 15
    public string[] gpText15;//Core Mechanics 16
    public string[] gpText16;//Core Mechanics 17
    public string[] gpText17;//Core Mechanics 18
    public string[] gpText18;//Core Mechanics 19

    //List of words for part type : THEME
    //TYPE 4 = THEMES
    [Header("Game Name : THEME")]
    public string[] themeText0;
    public string[] themeText1;
    public string[] themeText2;
    public string[] themeText3;
    public string[] themeText4;
    public string[] themeText5;

    //List of words for part type : EXTRA
    //TYPE 5 = Extras
    [Header("Game Name : BONUS")]
    public string[] bonusText0;//Extra 1
    public string[] bonusText1;//Extra 2
    public string[] bonusText2;//Extra 3
    public string[] bonusText3;//Extra 4
    public string[] bonusText4;//Extra 5
    public string[] bonusText5;//Extra 6

    /// <summary>
    /// PartBehavior calls this once a part is placed. Duplicates are not checked, so an object
    /// added twice would be counted and named twice.
    /// </summary>
    public void AddPart(GameObject partToAdd)
    {
        parts.Add(partToAdd);
    }

    public void GenerateGame()
    {
        // On success the game count goes up before GameName runs, so the unlock checks inside
        // GameName see the new total. GameName is evaluated as an argument before GenerationScreen
        // is entered.
        if (CheckIfCanGenerate())
        {
            track.TrackGameCount();
            uiManager.GenerationScreen(GameName(),unlockedPartsStrings);
            // Index 1 selects SoundManager's build sound.
            sound.PlaySound(1);
        }
        else
        {
            // Reached when either the type 0 part or the type 2 part is missing, including when
            // the parts list is empty.
            uiManager.NewError("Can't generate game : no Engine nor Gameplay part found");
            // The stored value gates the call, so UnlockAchievement is only called while
            // achievement18 reads 0.
            if (PlayerPrefs.GetInt("achievement18", 0) == 0)
            {
                unlockManager.UnlockAchievement("achievement18", "Not Even A Game");
            }
        }

    }
    /// <summary>
    /// Makes a single pass over every part and sets one flag per required type; both flags must be
    /// set. Example: parts of types 3, 0 and 4 set only engineFound, so the result is false.
    /// </summary>
    private bool CheckIfCanGenerate()
    {
        bool engineFound = false;
        bool gpFound = false;
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if(thisPartVariables.partType == 0)
            {
                engineFound = true;
            }
            if (thisPartVariables.partType == 2)
            {
                gpFound = true;
            }
        }
        if(engineFound && gpFound)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Builds the name in a fixed type order and keeps list order only within each type. It adds
    /// one engine-or-camera word, then every art, type 2, theme and extra word, each preceded by a
    /// space, so the result begins with a space. Example: a list of type 2 part X, engine Y, camera
    /// Z and art W yields " Y W X"; Z is dropped because Y came first. It also records stats, so
    /// calling it twice would count the parts twice.
    /// </summary>
    private string GameName()
    {
        string returnGameName = string.Empty;
        // Set by the first type 0 or 1 part in list order. Later ones are still tracked but add no
        // word.
        bool firstWord = false;
        //Checking for engine and camera parts 
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if (thisPartVariables.partType == 0 || thisPartVariables.partType == 1)
            {
                // Tracking runs for every type 0 and 1 part, not just the one whose word is used.
                track.TrackPartCount(thisPartVariables);
                track.TrackCurrentPart(part);
                if (!firstWord)
                {
                    firstWord = true;
                    returnGameName += " " + thisPartVariables.word;

                }
            }
        }
        //Checking for Art Parts
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if (thisPartVariables.partType == 3)
            {
                track.TrackPartCount(thisPartVariables);
                track.TrackCurrentPart(part);
                // Each art part adds its word, so several art parts give several words.
                returnGameName += " " + thisPartVariables.word;
            }
        }
        //Checking for GP Parts
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if (thisPartVariables.partType == 2)
            {
                track.TrackPartCount(thisPartVariables);
                track.TrackCurrentPart(part);
                // Type 2 words come after art words even when the type 2 parts were placed first.
                returnGameName += " " + thisPartVariables.word;
            }
        }
        //Checking for Themes Parts
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if (thisPartVariables.partType == 4)
            {
                track.TrackPartCount(thisPartVariables);
                track.TrackCurrentPart(part);
                returnGameName += " " + thisPartVariables.word;
            }
        }
        //Checking for extra Parts
        foreach (GameObject part in parts)
        {
            PartVariables thisPartVariables = part.GetComponent<PartVariables>();
            if(thisPartVariables.partType == 5)
            {
                track.TrackPartCount(thisPartVariables);
                track.TrackCurrentPart(part);
                returnGameName += " " + thisPartVariables.word;
            }
        }

        // Runs after every counted part has been tracked, so both checks see this generation's
        // counts.
        unlockManager.UnlockPartsCheck();
        unlockManager.UnlockAchievementsCheck();

        // Reached only after the generation check has passed, so at least the engine-or-camera
        // word and one type 2 word are present.
        return returnGameName;
    }

    /// <summary>
    /// Returns a random word from the array chosen by type and variation. Random.Range with ints
    /// excludes the upper bound, so an array of 3 words gives randomInt 0, 1 or 2. A type outside
    /// 0–5, or a variation with no case, leaves the result as an empty string.
    /// </summary>
    public string WordGeneration(int partType,int partVariation)
    {
        string stringToReturn = string.Empty;
        int randomInt = 0;
        // Branches on type first and variation second. The variation cases match the arrays above:
        // 0–2 for types 0 and 1, 0–18 for type 2, 0–4 for type 3, and 0–5 for types 4 and 5.
        if (partType == 0 || partType == 1)
        {
            switch (partVariation) {
                case 0:
                    randomInt = Random.Range(0, camText0.Length);
                    stringToReturn = camText0[randomInt];
                break;
                case 1:
                    randomInt = Random.Range(0, camText1.Length);
                    stringToReturn = camText1[randomInt];
                break;
                case 2:
                    randomInt = Random.Range(0, camText2.Length);
                    stringToReturn = camText2[randomInt];
                break;
            }
        }else if(partType == 2)
        {
            switch (partVariation)
            {
                case 0:
                    randomInt = Random.Range(0, gpText0.Length);
                    stringToReturn = gpText0[randomInt];
                    break;
                case 1:
                    randomInt = Random.Range(0, gpText1.Length);
                    stringToReturn = gpText1[randomInt];
                    break;
                case 2:
                    randomInt = Random.Range(0, gpText2.Length);
                    stringToReturn = gpText2[randomInt];
                    break;
                case 3:
                    randomInt = Random.Range(0, gpText3.Length);
                    stringToReturn = gpText3[randomInt];
                    break;
                case 4:
                    randomInt = Random.Range(0, gpText4.Length);
                    stringToReturn = gpText4[randomInt];
                    break;
                case 5:
                    randomInt = Random.Range(0, gpText5.Length);
                    stringToReturn = gpText5[randomInt];
                    break;
                case 6:
                    randomInt = Random.Range(0, gpText6.Length);
                    stringToReturn = gpText6[randomInt];
                    break;
                case 7:
                    randomInt = Random.Range(0, gpText7.Length);
                    stringToReturn = gpText7[randomInt];
                    break;
                case 8:
                    randomInt = Random.Range(0, gpText8.Length);
                    stringToReturn = gpText8[randomInt];
                    break;
                case 9:
                    randomInt = Random.Range(0, gpText9.Length);
                    stringToReturn = gpText9[randomInt];
                    break;
                case 10:
                    randomInt = Random.Range(0, gpText10.Length);
                    stringToReturn = gpText10[randomInt];
                    break;
                case 11:
                    randomInt = Random.Range(0, gpText11.Length);
                    stringToReturn = gpText11[randomInt];
                    break;
                case 12:
                    randomInt = Random.Range(0, gpText12.Length);
                    stringToReturn = gpText12[randomInt];
                    break;
                case 13:
                    randomInt = Random.Range(0, gpText13.Length);
                    stringToReturn = gpText13[randomInt];
                    break;
                case 14:
                    randomInt = Random.Range(0, gpText14.Length);
                    stringToReturn = gpText14[randomInt];
                    break;
                case 15:
                    randomInt = Random.Range(0, gpText15.Length);
                    stringToReturn = gpText15[randomInt];
                    break;
                case 16:
                    randomInt = Random.Range(0, gpText16.Length);
                    stringToReturn = gpText16[randomInt];
                    break;
                case 17:
                    randomInt = Random.Range(0, gpText17.Length);
                    stringToReturn = gpText17[randomInt];
                    break;
                case 18:
                    randomInt = Random.Range(0, gpText18.Length);
                    stringToReturn = gpText18[randomInt];
                    break;
            }
        }else if (partType == 3)
        {
            switch (partVariation)
            {
                case 0:
                    randomInt = Random.Range(0, artText0.Length);
                    stringToReturn = artText0[randomInt];
                    break;
                case 1:
                    randomInt = Random.Range(0, artText1.Length);
                    stringToReturn = artText1[randomInt];
                    break;
                case 2:
                    randomInt = Random.Range(0, artText2.Length);
                    stringToReturn = artText2[randomInt];
                    break;
                case 3:
                    randomInt = Random.Range(0, artText3.Length);
                    stringToReturn = artText3[randomInt];
                    break;
                case 4:
                    randomInt = Random.Range(0, artText4.Length);
                    stringToReturn = artText4[randomInt];
                    break;
            }
        }else if (partType == 4)
        {
            switch (partVariation)
            {
                case 0:
                    randomInt = Random.Range(0, themeText0.Length);
                    stringToReturn = themeText0[randomInt];
                    break;
                case 1:
                    randomInt = Random.Range(0, themeText1.Length);
                    stringToReturn = themeText1[randomInt];
                    break;
                case 2:
                    randomInt = Random.Range(0, themeText2.Length);
                    stringToReturn = themeText2[randomInt];
                    break;
                case 3:
                    randomInt = Random.Range(0, themeText3.Length);
                    stringToReturn = themeText3[randomInt];
                    break;
                case 4:
                    randomInt = Random.Range(0, themeText4.Length);
                    stringToReturn = themeText4[randomInt];
                    break;
                case 5:
                    randomInt = Random.Range(0, themeText5.Length);
                    stringToReturn = themeText5[randomInt];
                    break;
            }
        }else if (partType == 5)
        {
            switch (partVariation)
            {
                case 0:
                    randomInt = Random.Range(0, bonusText0.Length);
                    stringToReturn = bonusText0[randomInt];
                    break;
                case 1:
                    randomInt = Random.Range(0, bonusText1.Length);
                    stringToReturn = bonusText1[randomInt];
                    break;
                case 2:
                    randomInt = Random.Range(0, bonusText2.Length);
                    stringToReturn = bonusText2[randomInt];
                    break;
                case 3:
                    randomInt = Random.Range(0, bonusText3.Length);
                    stringToReturn = bonusText3[randomInt];
                    break;
                case 4:
                    randomInt = Random.Range(0, bonusText4.Length);
                    stringToReturn = bonusText4[randomInt];
                    break;
                case 5:
                    randomInt = Random.Range(0, bonusText5.Length);
                    stringToReturn = bonusText5[randomInt];
                    break;
            }
        }
        // PartBehavior calls this once per part at placement, so a part's word stays the same
        // across later generations.
        return stringToReturn;
    }
}
