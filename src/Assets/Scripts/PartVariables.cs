/*
 * Holds a part's type, variation index and its placed word.
 */
using UnityEngine;

public class PartVariables : MonoBehaviour
{
    public int partType;
    public int parVariation;
    public string word;

}
