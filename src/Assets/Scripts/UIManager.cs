/*
 * Drives the game's overlay UI. It shows an error banner that hides itself after a delay, and a
 * generation screen listing a game name and its unlocked parts. It also swaps between panels with
 * one tracked as current, and toggles quit and help menus. NextUIPart and BackButton share
 * uiPartCurrent, which Start sets to the main panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class UIManager : MonoBehaviour
{
    public GameObject errorMessage;
    public TextMeshProUGUI errorText;
    public GameObject generationScreen;
    public TextMeshProUGUI gameName;
    public GameObject uiPartMain;
    public GameObject uiPartCurrent;
    public GameObject quitMenu;
    public GameObject helpMenu;
    public TextMeshProUGUI unlockedNamesText;
    /// <summary>
    /// Scratch buffer rebuilt on each GenerationScreen call.
    /// </summary>
    string tmpUnlockedNames;

    void Start()
    {
        uiPartCurrent = uiPartMain;
    }

    /// <summary>
    /// The text is always replaced, but the hide timer starts only when the banner is hidden. A
    /// second error within 1.3 s shows its text yet vanishes when the first timer ends.
    /// </summary>
    public void NewError(string newText) {
        errorText.text = newText;
        if (!errorMessage.activeSelf) {
            errorMessage.SetActive(true);
            StartCoroutine(DelayRemoveErrorMessage());
        }
    }

    public void GenerationScreen(string name, List<string> parts) {
        gameName.text = name;
        
        tmpUnlockedNames = string.Empty;
        for (int i = 0; i < parts.Count; i++) {
            Debug.Log(parts[i]);
            // Every entry is prefixed with a space, line break and space, so the list begins on a
            // new line. An empty list leaves the text empty.
            tmpUnlockedNames = tmpUnlockedNames + " \n " + parts[i];
        }
        unlockedNamesText.text = tmpUnlockedNames;
        
        generationScreen.SetActive(true);
    }
    
    /// <summary>
    /// If nextPart is already current, it is deactivated and then reactivated, so it stays shown.
    /// </summary>
    public void NextUIPart(GameObject nextPart) {
        uiPartCurrent.SetActive(false);
        nextPart.SetActive(true);
        uiPartCurrent = nextPart;
    }

    public void BackButton() {
        uiPartCurrent.SetActive(false);
        uiPartMain.SetActive(true);
        uiPartCurrent = uiPartMain;
    }

    public void QuitMenuToggle() {
        if (!quitMenu.activeSelf) {
            quitMenu.SetActive(true);
        }
        else {
            quitMenu.SetActive(false);
        }
        
    }

    public void HelpMenuToggle() {
        if (!helpMenu.activeSelf) {
            helpMenu.SetActive(true);
        }
        else {
            helpMenu.SetActive(false);
        }
    }

    /// <summary>
    /// The delay uses scaled time, so a zero time scale keeps the banner up.
    /// </summary>
    IEnumerator DelayRemoveErrorMessage() {
        yield return new WaitForSeconds(1.3f);
        errorMessage.SetActive(false);
    }

}
