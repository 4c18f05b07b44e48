/*
 * Handles scan-mode clicks for the level-four quiz. While RespiratorySystem.scan is true, a mouse
 * release casts a ray limited to the scope layers. Striking the part tagged "Correct" counts a
 * point, resets RespiratoryGenerateQuestionL4's highlighted part, shows a popup and has that class
 * ask the next question.
 */
using UnityEngine;
using UnityEngine.UI;

public class RespiratoryScanL4 : MonoBehaviour
{
    public static RespiratoryScanL4 inst;
    public static float time;
    public static float correct, incorrect;
    public Text correctText, incorrectText;
    public GameObject correctPopup;
    /// <summary>
    /// Static and shared across instances. It begins false, only OnMouseDrag makes it true, and
    /// Update resets it after every handled release.
    /// </summary>
    static bool check;
    public LayerMask scope;
    void Awake()
    {
        inst = this;
    }
    void Update()
    {
        if (RespiratorySystem.scan)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (check)
                {
                    if (OnMouseDrag())
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        // Hits count only on the scope layers and within 100 units. A miss or a
                        // hit on anything not tagged "Correct" scores nothing, but check is still
                        // reset.
                        if (Physics.Raycast(ray, out hit, 100.0f, scope))
                        {
                            if (hit.collider.gameObject.tag == "Correct")
                            {
                                correctText.text = (++correct).ToString();
                                // Reset before GenerateQuestion, because that call assigns the
                                // next target to prevPart.
                                RespiratoryGenerateQuestionL4.inst.prevPart.tag = "Incorrect";
                                RespiratoryGenerateQuestionL4.inst.prevPart.GetComponent<Animator>().Stop();
                                RespiratoryGenerateQuestionL4.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                correctPopup.SetActive(true);
                                CancelInvoke("PopupClose");
                                // Clears the pending close on both objects, so only this
                                // one-second close is left to hide the popups.
                                RespiratoryGenerateQuestionL4.inst.CancelInvoke("PopupClose");
                                Invoke("PopupClose", 1);
                                RespiratoryGenerateQuestionL4.inst.GenerateQuestion();
                            }
                        }
                        check = false;
                    }
                }
            }
        }
    }

    public void PopupClose()
    {
        RespiratoryGenerateQuestionL4.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        RespiratoryGenerateQuestionL4.inst.incorrectPopup.SetActive(false);
    }
    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
