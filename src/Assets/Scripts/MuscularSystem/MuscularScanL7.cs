/*
 * While MuscularSystem.scan is set, a left-button release casts a ray from the main camera through
 * the pointer into the scope layers. A "Correct"-tagged hit scores a point, clears
 * MuscularGenerateQuestionL7's current part, shows a popup for one second and triggers the next
 * question.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuscularScanL7 : MonoBehaviour
{

	public static MuscularScanL7 inst;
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

				// OnMouseDrag sets check and returns true, so this test passes whenever it is
				// reached.
				if (OnMouseDrag())
				{
					RaycastHit hit;
					Ray ray;
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);

					if (Physics.Raycast(ray, out hit, 100f, scope))

						if (hit.collider.gameObject.tag == "Correct")
						{
							correctText.text = (correct += 1).ToString();
							MuscularGenerateQuestionL7.inst.prevPart.tag = "Incorrect";
							// Stopping the Animator freezes the found part before its tint is
							// reset to opaque white.
							MuscularGenerateQuestionL7.inst.prevPart.GetComponent<Animator>().Stop();
							MuscularGenerateQuestionL7.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							correctPopup.SetActive(true);
							CancelInvoke("PopupClose");
							MuscularGenerateQuestionL7.inst.CancelInvoke("PopupClose");
							Invoke("PopupClose", 1f);
							MuscularGenerateQuestionL7.inst.GenerateQuestion();
						}
					check = false;
				}
			}
		}
	}
	public void PopupClose()
	{
		MuscularGenerateQuestionL7.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		MuscularGenerateQuestionL7.inst.incorrectPopup.SetActive(false);
	}


	bool OnMouseDrag()
	{
		check = true;
		return true;
	}

}
