/*
 * Scores scan-mode hits for level 3. A mouse release after a drag casts a ray within 100 units
 * against the scope layers only. On a "Correct" hit it increments the shared static correct count,
 * removes the highlight from NervousGenerateQuestionL3's prevPart and calls its GenerateQuestion.
 */
using UnityEngine;
using UnityEngine.UI;
public class NervousScanL3 : MonoBehaviour

{
    public static NervousScanL3 inst;
    public static float time;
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
        // The && chain short-circuits, so check must already be true when Update tests it. The
        // OnMouseDrag call here therefore sets check again rather than setting it for the first
        // time.
        if (NervousSystem.scan == true && Input.GetMouseButtonUp(0) && check == true && OnMouseDrag())
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100, scope))
            {
                if (hit.collider.gameObject.tag == "Correct")
                {

                    correctText.text = (++correct).ToString();
                    NervousGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
                    NervousGenerateQuestionL3.inst.prevPart.GetComponent<Animator>().Stop();
                    NervousGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    correctPopup.SetActive(true);
                    CancelInvoke("PopupClose");
                    NervousGenerateQuestionL3.inst.CancelInvoke("PopupClose");
                    // After both components' pending closes are cancelled, a fresh one-second
                    // close is started. PopupClose hides this popup as well as the generator's
                    // time-up and incorrect popups.
                    Invoke("PopupClose", 1f);
                    NervousGenerateQuestionL3.inst.GenerateQuestion();

                }
            }
            check = false;
           
        }

    }
    public void PopupClose()
    {
        NervousGenerateQuestionL3.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        NervousGenerateQuestionL3.inst.incorrectPopup.SetActive(false);
    }

    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
