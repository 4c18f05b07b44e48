using UnityEngine;

public class SystemName : MonoBehaviour {
	
	/// <summary>
	/// Public, so Unity serializes this array and it is filled in the Inspector.
	/// </summary>
	public GameObject[] SystemNames;
	


	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		

	}
}
