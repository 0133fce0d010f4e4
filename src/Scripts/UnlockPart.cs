using UnityEngine;
using UnityEngine.UI;

// Makes sure you always see if a part is unlocked or not
// And makes sure you cant choose a locked part
public class UnlockPart : MonoBehaviour
{
    // Locked part att. from UnlockManager.cs
    public string lockString;

    // Checks if you have unlocked the part or not
    private void Awake()
    {
        // Unset keys read 0, so the part stays locked until UnlockManager stores 1.
        if (PlayerPrefs.GetInt(lockString, 0) == 0)
        {
            GetComponent<Button>().interactable = false;
        }
    }
}
