/*
 * Scores scan-mode clicks for one level. While ReproductiveSystem.scan is true and the mouse is
 * released with check set, it casts a ray from the cursor into the scope layers, up to 100 units.
 * A hit on a collider tagged Correct does several things: it adds one to the static correct count,
 * resets the previous target on ReproductiveGenerateQuestionL2, shows correctPopup for one second
 * and asks that generator for the next question.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveScanL2 : MonoBehaviour {
	public static ReproductiveScanL2 inst;
	public static float time;
	public static float correct=0, incorrect=0;
	public Text correctText,incorrectText;
	public GameObject correctPopup;

	public LayerMask scope;

	/// <summary>
	/// Static, so every instance of this class shares it; it is cleared after each release that
	/// reaches the raycast, whether the ray hits or misses.
	/// </summary>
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

								ReproductiveGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
								ReproductiveGenerateQuestionL2.inst.prevPart.GetComponent<Animator>().Stop();
								ReproductiveGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

								correctPopup.SetActive(true);
								CancelInvoke("PopupClose");
								ReproductiveGenerateQuestionL2.inst.CancelInvoke("PopupClose");
								Invoke("PopupClose", 1);
								ReproductiveGenerateQuestionL2.inst.GenerateQuestion();
							} 
						}
						check = false;
					}
				}
		}
	}

	public void PopupClose()
	{
		ReproductiveGenerateQuestionL2.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		ReproductiveGenerateQuestionL2.inst.incorrectPopup.SetActive(false);
	}

	bool OnMouseDrag(){
		check = true;
		return true;
	}
}
