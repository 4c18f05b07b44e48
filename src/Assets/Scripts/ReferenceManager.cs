/*
 * Holds one GameObject in a static field any script can set.
 */
using UnityEngine;

public class ReferenceManager : MonoBehaviour
{
    public static GameObject currentSellectedObject;
}
