/*
 * Checks scan-mode answers for its level. On each mouse release, once check is set and
 * ReproductiveSystem.scan is true, it casts a ray from the cursor against the scope layers. A hit
 * on a Correct-tagged collider raises the static correct count, clears the highlighted part on
 * ReproductiveGenerateQuestionL3, flashes correctPopup for one second and requests a new question.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveScanL3 : MonoBehaviour {
	public static ReproductiveScanL3 inst;
	public static float time;
	public static float correct=0, incorrect=0;
	public Text correctText,incorrectText;
	public GameObject correctPopup;

	public LayerMask scope;

	static bool check;

	void Awake(){
		inst = this;
	}

	// Update is called once per frame
	void Update(){

		if (ReproductiveSystem.scan) {
			if(Input.GetMouseButtonUp(0))
				if (check == true) {
					if (OnMouseDrag()) {
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit, 100, scope)) {

							if (hit.collider.gameObject.tag == "Correct") {
								correct = correct + 1;
								correctText.text = correct.ToString();

								ReproductiveGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
								ReproductiveGenerateQuestionL3.inst.prevPart.GetComponent<Animator>().Stop();
								ReproductiveGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

								correctPopup.SetActive(true);
								// Cancelling pending PopupClose calls here and on the generator
								// keeps an earlier timer from hiding this popup before its full
								// second is up.
								CancelInvoke("PopupClose");
								ReproductiveGenerateQuestionL3.inst.CancelInvoke("PopupClose");
								Invoke("PopupClose", 1);
								ReproductiveGenerateQuestionL3.inst.GenerateQuestion();
							} 
						}
						check = false;
					}
				}
		}
	}

	public void PopupClose()
	{
		ReproductiveGenerateQuestionL3.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		ReproductiveGenerateQuestionL3.inst.incorrectPopup.SetActive(false);
	}

	bool OnMouseDrag(){
		check = true;
		return true;
	}
}
