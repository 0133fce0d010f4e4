/*
 * Debug input read each frame: Space spawns defaultPart at the mouse's world position, and Escape
 * with RightShift deletes all saved PlayerPrefs.
 */
using UnityEngine;

public class CheatScript : MonoBehaviour
{
    public bool cheatActivated = true;
    public Camera sceneCamera;
    public GameObject defaultPart;
    private Vector2 mousePos;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            mousePos = sceneCamera.ScreenToWorldPoint(Input.mousePosition);
            Instantiate(defaultPart, mousePos, Quaternion.identity);
        }
        // GetKeyDown is true only in the frame a key goes down, so both keys must go down in the
        // same frame.
        if (Input.GetKeyDown(KeyCode.Escape) && Input.GetKeyDown(KeyCode.RightShift))
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
