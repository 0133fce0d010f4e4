/*
 * On load, shows an achievement entry as locked, with a clue and a grey label, unless its saved
 * flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class UnlockAchievement : MonoBehaviour
{
    public string lockString;
    public string clueString;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI clueText;
    public Image nameLabel;

    void Awake()
    {
        
        // A missing key reads as 0, so the entry is locked; any nonzero value keeps the inspector
        // text.
        if ( PlayerPrefs.GetInt( lockString , 0 ) == 0 ) {
            nameText.text = "LOCKED";
            clueText.text = clueString;
            nameLabel.color = Color.gray;
        }
    }
}
