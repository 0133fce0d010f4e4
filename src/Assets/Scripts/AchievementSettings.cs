/*
 * Replaces the text shown by the assigned TextMeshPro object with a given string.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class AchievementSettings : MonoBehaviour
{
    public TextMeshPro textMesh;




    public void SetAchievementText(string text)
    {
        textMesh.text = text;
    }

}
