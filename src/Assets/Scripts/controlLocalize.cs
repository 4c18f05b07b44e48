using UnityEngine;

public class controlLocalize : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        // Clears the flag on every enable, not only the first one.
        Purchaser.completedPrices = false;
    }

    
}
