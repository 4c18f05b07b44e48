/*
 * Judges answers in scan mode for MuscularGenerateQuestionL2. On a mouse release after a drag, it
 * raycasts against the scope layers and, on a part tagged "Correct", counts the answer, unmarks
 * that script's highlighted part and asks its next question.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuscularScanL2 : MonoBehaviour
{
    public static MuscularScanL2 inst;
    /// <summary>
    /// Static, so the counts belong to the class rather than this instance; correct rises only on
    /// scan hits judged here.
    /// </summary>
    public static float time, correct, incorrect;
    public Text correctText, incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    static bool check = false;


    private void Awake()
    {
        inst = this;
    }

    private void Update()
    {
        // check is set only by OnMouseDrag, and && skips that call here unless check is already
        // true. It must therefore come from Unity, which sends OnMouseDrag while the mouse is held
        // on this object's collider; each release clears it again.
        if (MuscularSystem.scan && Input.GetMouseButtonUp(0) && check && OnMouseDrag())
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100f, scope))
            {
                if (hit.collider.gameObject.tag == "Correct")
                {
                    correctText.text = (++correct).ToString();
                    MuscularGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
                    MuscularGenerateQuestionL2.inst.prevPart.GetComponent<Animator>().Stop();
                    MuscularGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    correctPopup.SetActive(true);
                    CancelInvoke("PopupClose");
                    // Both scripts' pending closes are cancelled so neither one hides the new
                    // popup early.
                    MuscularGenerateQuestionL2.inst.CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    MuscularGenerateQuestionL2.inst.GenerateQuestion();
                }
            }
            check = false;
        }
    }

    public void PopupClose()
    {
        MuscularGenerateQuestionL2.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        MuscularGenerateQuestionL2.inst.incorrectPopup.SetActive(false);
    }

    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
