/*
 * While MuscularSystem.scan is set, each left-button release casts a ray from the main camera
 * through the pointer. A hit on a "Correct"-tagged object in the scope layers scores a point,
 * clears the current part on MuscularGenerateQuestionL1 and requests the next question, with a
 * popup shown for one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuscularScanL1 : MonoBehaviour {

    public static MuscularScanL1 inst;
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
					{
						if (hit.collider.gameObject.tag == "Correct")
						{
							correctText.text = (correct += 1).ToString();
							MuscularGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
							MuscularGenerateQuestionL1.inst.prevPart.GetComponent<Animator>().Stop();
							MuscularGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 100);
							correctPopup.SetActive(true);
							// Pending closes are cancelled here and on the generator, so an older
							// timer cannot hide this popup early.
							CancelInvoke("PopupClose");
							MuscularGenerateQuestionL1.inst.CancelInvoke("PopupClose");
							Invoke("PopupClose", 1f);
							MuscularGenerateQuestionL1.inst.GenerateQuestion();
						}
					}
					check = false;

				}
			}
		}
	}
	public void PopupClose()
	{
		MuscularGenerateQuestionL1.inst.timeupPopup.SetActive(false);
		correctPopup.SetActive(false);
		MuscularGenerateQuestionL1.inst.incorrectPopup.SetActive(false);
	}


	/// <summary>
	/// This is the only place check becomes true, so Update handles a release only after this has
	/// run.
	/// </summary>
	bool OnMouseDrag()
	{
		check = true;
        return true;
	}


}
