/*
 * Stores the sub-card at the given index as ReferenceManager's current selection.
 */
using UnityEngine;

public class ScanLock : MonoBehaviour
{
    public GameObject[] subCardsCategory;

    public void TurnOffLock(int _index)
    {
        ReferenceManager.currentSellectedObject = subCardsCategory[_index];
    }
}
