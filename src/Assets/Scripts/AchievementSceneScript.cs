using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
/// <summary>
/// Both lifecycle methods are empty, so attaching this component adds no behaviour.
/// </summary>
public class AchievementSceneScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {

    }

}
