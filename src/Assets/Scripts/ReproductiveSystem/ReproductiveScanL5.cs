/*
 * Scores scan-mode releases for its level. When ReproductiveSystem.scan and check are both true, a
 * mouse release casts a ray from the cursor. A Correct-tagged hit bumps the static correct count
 * and resets the generator's previous part. It also shows correctPopup for one second and calls
 * ReproductiveGenerateQuestionL5.GenerateQuestion.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveScanL5 : MonoBehaviour {
	public static ReproductiveScanL5 inst;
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
						// Only colliders on the scope layers within 100 units count; a miss, or a
						// hit on any other tag, just clears check.
						if (Physics.Raycast(ray, out hit, 100, scope)) {

							if (hit.collider.gameObject.tag == "Correct") {
								correct = correct + 1;
								correctText.text = correct.ToString();

								ReproductiveGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
								ReproductiveGenerateQuestionL5.inst.prevPart.GetComponent<Animator>().Stop();
								ReproductiveGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

								correctPopup.SetActive(true);
								CancelInvoke("PopupClose");
								ReproductiveGenerateQuestionL5.inst.CancelInvoke("PopupClose");
								Invoke("PopupClose", 1);
								ReproductiveGenerateQuestionL5.inst.GenerateQuestion();
							} 
						}
						check = false;
					}
				}
		}
	}

	public void PopupClose()
	{
		ReproductiveGenerateQuestionL5.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		ReproductiveGenerateQuestionL5.inst.incorrectPopup.SetActive(false);
	}

	bool OnMouseDrag(){
		check = true;
		return true;
	}
}
