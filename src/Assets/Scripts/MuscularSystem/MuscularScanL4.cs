/*
 * While MuscularSystem.scan is set, a left-button release casts a ray from the main camera through
 * the pointer, limited to 100 units and the scope layers. Hitting a "Correct"-tagged object adds a
 * point, clears MuscularGenerateQuestionL4's current part and shows a one-second popup before the
 * next question is generated.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuscularScanL4 : MonoBehaviour
{

	public static MuscularScanL4 inst;
	public static float time;

	public static float correct;
	public static float incorrect;
	public Text correctText;
	public Text incorrectText;
	public GameObject correctPopup;
	public LayerMask scope;
	static bool check;

	void Awake()
	{
		inst = this;
	}

	void Update()
	{
		if (MuscularSystem.scan)
		{
			if (Input.GetMouseButtonUp(0) && check == true)
			{

				if (OnMouseDrag())
				{
					RaycastHit hit;
					Ray ray;
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);

					if (Physics.Raycast(ray, out hit, 100f, scope))

						if (hit.collider.gameObject.tag == "Correct")
						{
							correctText.text = (correct += 1).ToString();
							// The part is retagged "Incorrect" before GenerateQuestion, so it
							// stops counting as a hit.
							MuscularGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
							MuscularGenerateQuestionL4.inst.prevPart.GetComponent<Animator>().Stop();
							MuscularGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							correctPopup.SetActive(true);
							CancelInvoke("PopupClose");
							MuscularGenerateQuestionL4.inst.CancelInvoke("PopupClose");
							Invoke("PopupClose", 1f);
							MuscularGenerateQuestionL4.inst.GenerateQuestion();
						}
					// Reset after every handled release, whether the ray hit or not.
					check = false;
				}
			}
		}
	}
	public void PopupClose()
	{
		MuscularGenerateQuestionL4.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		MuscularGenerateQuestionL4.inst.incorrectPopup.SetActive(false);
	}


	bool OnMouseDrag()
	{
		check = true;
		return true;
	}

}
