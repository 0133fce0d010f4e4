/*
 * Makes a newly spawned part follow the mouse on a grid until it is placed or discarded. Each
 * LateUpdate snaps the cursor position to the grid. While the left button is held, the part is
 * placed only if no detection object reports an overlap. Placement registers the part with
 * PartSpawn and GameGeneration on the object tagged LevelManager and rolls its word.
 */
using UnityEngine;

public class PartBehavior : MonoBehaviour
{
    [SerializeField]
    private Camera sceneCamera;
    private Vector2 mousePos;
    /// <summary>
    /// Once true, the part stops following the mouse and can no longer be discarded.
    /// </summary>
    private bool isPlaced;
    private Vector2 truePos;
    public float gridSize;



    public PartDetectionBehavior [] detectionObjects;//Amount of detection objects should be the same as the amount of available spot around the part
    public bool canBePlaced = true;

    private PartSpawn spawner;
    private PartVariables thisVariables;
    public SoundManager sound;

    // Start is called before the first frame update
    void Start()
    {
        sceneCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        thisVariables = gameObject.GetComponent<PartVariables>();
        sound = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (!isPlaced)
        {
            mousePos = sceneCamera.ScreenToWorldPoint(Input.mousePosition);
            // Floor snaps to the grid cell below the cursor: with gridSize 0.5, x 1.3 gives 1.0
            // and x -1.3 gives -1.5.
            truePos.x = Mathf.Floor(mousePos.x / gridSize) * gridSize;
            truePos.y = Mathf.Floor(mousePos.y / gridSize) * gridSize;
            // Outside these bounds the part keeps its last in-bounds position.
            if(truePos.x >= -10 && truePos.x <= 10 && truePos.y >= -7.5 && truePos.y <= 10)
            {
                gameObject.transform.position = truePos;
            }
            if (Input.GetMouseButton(0))
            {
                this.canBePlaced = true;
                // LateUpdate runs after every Update, so the detection flags read here were
                // refreshed in this frame.
                foreach (PartDetectionBehavior thisDetectionPart in detectionObjects)
                {
                    if(!thisDetectionPart.canBePlaced)
                    {
                        this.canBePlaced = false;
                    }
                }
                if (this.canBePlaced)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0.25f);
                    GameObject levelManager = GameObject.FindGameObjectWithTag("LevelManager");
                    // The count, the list entry and the word are all set in this one step, so
                    // PartSpawn's limits and the generated name see the part only after a valid
                    // placement.
                    levelManager.GetComponent<PartSpawn>().TypeCount(thisVariables);
                    levelManager.GetComponent<GameGeneration>().AddPart(this.gameObject);
                    thisVariables.word = levelManager.GetComponent<GameGeneration>().WordGeneration(thisVariables.partType,thisVariables.parVariation);
                    isPlaced = true;
                    sound.PlaySound(2);
                }
            }
            
            if (Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.Escape))
            {
                Destroy(gameObject);
            }
        }
    }
}
