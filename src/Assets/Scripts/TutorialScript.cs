/*
 * Runs a fixed, click-driven tutorial whose step number starts at the inspector value and is
 * raised by one on each NextTuto call. DisplayTuto rewrites either the main or the side text panel
 * and toggles highlight objects for that step, and step 7 leaves for another scene. Each step
 * changes only what differs from the step before, so the steps must be shown in order.
 */
using UnityEngine;
using TMPro;

public class TutorialScript : MonoBehaviour
{
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI mainText;
    /// <summary>
    /// Step index used by DisplayTuto; 0 to 6 show text, 7 loads a scene, and any other value
    /// changes nothing.
    /// </summary>
    public int currentTuto;
    public GameObject screenMain;
    public GameObject screenPos1;
    public GameObject screenPos2;
    public GameObject showMenu;
    public GameObject showGrid;
    public GameObject showStart;
    public GameObject showAchievements;
    public GameObject tutoMenuMain;
    public GameObject tutoMenuSide;
    public TextMeshProUGUI titleTextSide;
    public TextMeshProUGUI mainTextSide;

    void Start()
    {
        // The completion flag is stored as soon as the scene starts, so a player who leaves
        // partway still counts as having seen the tutorial.
        PlayerPrefs.SetInt("tutoDone", 1);
        DisplayTuto(currentTuto);
    }

    public void NextTuto() {
        // No upper bound is checked; past 7 the index keeps growing while the screen stays as it
        // was.
        currentTuto += 1;
        DisplayTuto(currentTuto);
    }

    /// <summary>
    /// The steps are separate if blocks matched by value, and each one assumes the objects the
    /// earlier steps switched on or off. For example, step 5 turns off screenPos2 and tutoMenuSide,
    /// which only steps 4 and 3 turned on.
    /// </summary>
    void DisplayTuto(int tuto) {
        if (tuto == 0) {
            titleText.text = "Welcome!";
            mainText.text = "Hello and welcome to the Game Factory!";
        }

        if (tuto == 1) {
            titleText.text = "What is this place?";
            mainText.text = "Here is the workshop. \n This is the place where we build manchines that produce fancy video games!";
        }

        if (tuto == 2) {
            titleText.text = "How does it work?";
            mainText.text = "Navigate in the menu at the bottom of your screen to find machine parts ...";
            showMenu.SetActive(true);
        }
        
        // From here on the text goes to the side panel, so the main panel is hidden and the side
        // one is shown.
        if (tuto == 3) {
            titleTextSide.text = "How does it work?";
            mainTextSide.text = "... place them in the workshop grid...";
            screenMain.SetActive(false);
            screenPos1.SetActive(true);
            showMenu.SetActive(false);
            showGrid.SetActive(true);
            tutoMenuMain.SetActive(false);
            tutoMenuSide.SetActive(true);
        }

        if (tuto == 4) {
            titleTextSide.text = "How does it work?";
            mainTextSide.text = "... But be careful! Parts must be placed next to each other without overlaping. \n Pro tip : use right-click or escape to cancel current part.";
            screenPos1.SetActive(false);
            screenPos2.SetActive(true);
        }

        // Text goes back to the main panel, and the grid highlight is swapped for the start-button
        // highlight.
        if (tuto == 5) {
            titleText.text = "How does it work?";
            mainText.text = "Then once your machine is ready, use this START MACHINE button and watch the result! \n Awesome!";
            screenPos2.SetActive(false);
            screenPos1.SetActive(true);
            showGrid.SetActive(false);
            showStart.SetActive(true);
            tutoMenuSide.SetActive(false);
            tutoMenuMain.SetActive(true);
        }

        if (tuto == 6) {
            titleText.text = "What else?";
            mainText.text = "Depending on the games your machines will build, you will unlock new parts and dozens of achievements! \n Good luck, young dev!";
            showStart.SetActive(false);
            showAchievements.SetActive(true);
        }

        if (tuto == 7) {
            // Loads the scene at build index 1 in the build settings.
            UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        }
    }
}
