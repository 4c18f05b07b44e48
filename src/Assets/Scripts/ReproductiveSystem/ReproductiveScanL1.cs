/*
 * Scores scan-mode answers for ReproductiveGenerateQuestionL1: on mouse release it casts a ray
 * limited to the scope layers, and a hit on the part tagged "Correct" counts, resets that script's
 * prevPart and asks its next question.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveScanL1 : MonoBehaviour {

     public static ReproductiveScanL1 inst;

	public static float time;
	public static float correct;
	public static float incorrect;
	private static bool check;

	public Text correctText;
	public Text incorrectText;

	public GameObject correctPopup;


	//ect model
	public LayerMask scope;



	
	void Awake(){

		inst = this;
	}
	

	// Update is called once per frame
	void Update () {
		// && evaluates left to right, so OnMouseDrag runs here only once check is already true;
		// check is cleared after each processed release.
		if (ReproductiveSystem.scan && Input.GetMouseButtonUp(0) && check && OnMouseDrag()) {
			RaycastHit hit;
			var ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 100, scope)) {
				// Hits tagged anything but "Correct" are not scored in scan mode.
				if (hit.collider.gameObject.tag == "Correct") {
					
					correctText.text = (++correct).ToString ();
					ReproductiveGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
					ReproductiveGenerateQuestionL1.inst.prevPart.GetComponent<Animator> ().Stop ();
					ReproductiveGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
					correctPopup.SetActive (true);
					CancelInvoke ("PopupClose");
					// Both scripts' pending closes are cancelled so this one-second close decides
					// when the popups hide.
					ReproductiveGenerateQuestionL1.inst.CancelInvoke ("PopupClose");
					Invoke ("PopupClose", 1f);
					ReproductiveGenerateQuestionL1.inst.GenerateQuestion ();
				}

			}
			check = false;
		}

	}

	public void PopupClose(){
		ReproductiveGenerateQuestionL1.inst.timeupPopup.SetActive (false);
		correctPopup.SetActive (false);
		ReproductiveGenerateQuestionL1.inst.incorrectPopup.SetActive (false);
	}

	private bool OnMouseDrag(){
		check = true;
		return true;

	}


}
