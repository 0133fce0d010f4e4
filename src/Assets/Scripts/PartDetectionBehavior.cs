/*
 * Reports whether its own position is blocked. A forward (+z) raycast that hits an object tagged
 * Part shows the sprite and clears canBePlaced.
 */
using UnityEngine;

public class PartDetectionBehavior : MonoBehaviour
{
    private SpriteRenderer thisRenderer;
    public bool canBePlaced = true;
    // Start is called before the first frame update
    void Start()
    {
        thisRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The sprite's enabled state acts as the stored result, so canBePlaced changes only when
        // the raycast result disagrees with whether the sprite is shown.
        if (CastRay())
        {
            if (!thisRenderer.enabled)
            {
                thisRenderer.enabled = true;
                canBePlaced = false;
            }
        }else
        {
            if(thisRenderer.enabled)
            {
                thisRenderer.enabled = false;
                canBePlaced = true;
            }
        }
    }
    
    private bool CastRay()
    {
        RaycastHit hitInformation;
        // Uses 3D physics, so only 3D colliders are hit. The closest hit decides, so a non-Part
        // object in front hides any Part behind it.
        if (Physics.Raycast(transform.position, Vector3.forward, out hitInformation, Mathf.Infinity))
        {
            if(hitInformation.transform.CompareTag("Part"))
            {
                Debug.DrawRay(transform.position, Vector3.forward, Color.red);
                return true;
            }
            return false;
        }
        Debug.DrawRay(transform.position, Vector3.forward, Color.green);
        return false;
    }
}
