using UnityEngine;

public class ResolutionFixer : MonoBehaviour {
	/// <summary>
	/// Unity serializes public fields, so values set in the Inspector override these defaults.
	/// </summary>
	public float myScaleX;
	public float myScaleY;
	public GameObject left;
	public GameObject right;
	public GameObject up;
	public GameObject down;

	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
