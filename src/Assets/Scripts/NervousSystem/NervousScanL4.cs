/*
 * Scores scan-mode hits for level 4. A mouse release after a drag casts a ray through the pointer
 * against the scope layers. A hit on the part that NervousGenerateQuestionL4 tagged "Correct"
 * raises the static correct count, resets that part and draws the next question.
 * NervousGenerateQuestionL4 zeroes correct when it is enabled and uses it for the scan-mode score
 * on its level-complete panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class NervousScanL4 : MonoBehaviour

{
    public static NervousScanL4 inst;
    public static float time;
    /// <summary>
    /// Static so that NervousGenerateQuestionL4 can reset and read the scan hit count.
    /// </summary>
    public static float correct, incorrect;
    public Text correctText, incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    private static bool check;
    private void Awake()
    {
        inst = this;
    }

    void Update()
    {
        if (NervousSystem.scan == true && Input.GetMouseButtonUp(0) && check == true && OnMouseDrag())
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100, scope))
            {
                if (hit.collider.gameObject.tag == "Correct")
                {

                    correctText.text = (++correct).ToString();
                    NervousGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
                    NervousGenerateQuestionL4.inst.prevPart.GetComponent<Animator>().Stop();
                    NervousGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    correctPopup.SetActive(true);
                    CancelInvoke("PopupClose");
                    NervousGenerateQuestionL4.inst.CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    NervousGenerateQuestionL4.inst.GenerateQuestion();

                }
            }
            // Cleared even when the ray misses, so each drag-and-release gives at most one
            // attempt.
            check = false;
            
        }

    }
    public void PopupClose()
    {
        NervousGenerateQuestionL4.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        NervousGenerateQuestionL4.inst.incorrectPopup.SetActive(false);
    }

    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
  
}
