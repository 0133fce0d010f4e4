/*
 * Spawns a part prefab at a fixed point if its type is still under its limit; otherwise it shows
 * an error and counts the refusal toward an achievement. The per-type counts rise only through
 * TypeCount, which PartBehavior calls on placement, so the limits apply to placed parts.
 */
using UnityEngine;

public class PartSpawn : MonoBehaviour
{
    public GameObject currentObject;

    public TrackScript track;
    public UnlockManager unlockScript;

    private int type0Count;
    private int type1Count;
    private int type2Count;
    private int type3Count;
    private int type4Count;
    private int type5Count;

    public int type0Max;
    public int type1Max;
    public int type2Max;
    public int type3Max;
    public int type4Max;
    public int type5Max;

    public void SpawnPart(GameObject partToSpawn)
    {
      
        // The prefab must carry PartVariables, because its type picks the counter and limit that
        // are checked.
        if (CheckCount(partToSpawn.GetComponent<PartVariables>()))
        {
            currentObject = Instantiate(partToSpawn, new Vector3(0, 2.5f, 0), Quaternion.identity);
        }
        else 
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<UIManager>().NewError("Can't add this part : max is reached for this type");
            track.TrackErrorCount();
            // errorCount is TrackScript's saved lifetime total, so the tenth refused spawn,
            // counted across sessions, qualifies.
            if(PlayerPrefs.GetInt("achievement22",0) == 0 && track.errorCount >= 10)
            {
                unlockScript.UnlockAchievement("achievement22", "Beyond The Limits");
            }
        }
        
    }

    /// <summary>
    /// Types outside 0–5 are ignored.
    /// </summary>
    public void TypeCount(PartVariables partToAdd)
    {
        if (partToAdd.partType == 0)
        {
            type0Count++;
        }else if (partToAdd.partType == 1)
        {
            type1Count++;
        }
        else if (partToAdd.partType == 2)
        {
            type2Count++;
        }
        else if (partToAdd.partType == 3)
        {
            type3Count++;
        }
        else if (partToAdd.partType == 4)
        {
            type4Count++;
        }
        else if (partToAdd.partType == 5)
        {
            type5Count++;
        }
    }
    /// <summary>
    /// Returns true only when the type matches and its count is below that type's maximum. Example:
    /// with type2Max 2 and two type 2 parts placed, 2 &lt; 2 fails and the method returns false. A
    /// type outside 0–5 also returns false.
    /// </summary>
    private bool CheckCount(PartVariables partVarToSpawn)
    {
        if(partVarToSpawn.partType == 0 && type0Count < type0Max)
        {
            return true;
        }
        if (partVarToSpawn.partType == 1 && type1Count < type1Max)
        {
            return true;
        }
        if (partVarToSpawn.partType == 2 && type2Count < type2Max)
        {
            return true;
        }
        if (partVarToSpawn.partType == 3 && type3Count < type3Max)
        {
            return true;
        }
        if (partVarToSpawn.partType == 4 && type4Count < type4Max)
        {
            return true;
        }
        if (partVarToSpawn.partType == 5 && type5Count < type5Max)
        {
            return true;
        }

        return false;
    }
}
