/*
 * Handles scan-mode clicks for the level-five quiz. While RespiratorySystem.scan is on, a mouse
 * release is raycast against the scope layers. A hit on the "Correct" part raises correct, resets
 * RespiratoryGenerateQuestionL5's current part, shows a popup and asks for the next question.
 * RespiratoryGenerateQuestionL5 resets correct when enabled and scores from it at the end of a
 * scan round.
 */
using UnityEngine;
using UnityEngine.UI;

public class RespiratoryScanL5 : MonoBehaviour
{
    public static RespiratoryScanL5 inst;
    public static float time;
    public static float correct, incorrect;
    public Text correctText, incorrectText;
    public GameObject correctPopup;
    /// <summary>
    /// Static, so all instances share it. It starts false, OnMouseDrag alone sets it true, and
    /// Update clears it after each handled release.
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
                        // Only colliders on the scope layers within 100 units register. A miss, or
                        // a hit not tagged "Correct", scores nothing, and check is cleared
                        // regardless.
                        if (Physics.Raycast(ray, out hit, 100.0f, scope))
                        {
                            if (hit.collider.gameObject.tag == "Correct")
                            {
                                correctText.text = (++correct).ToString();
                                // Must come before GenerateQuestion, which points prevPart at the
                                // next target.
                                RespiratoryGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
                                RespiratoryGenerateQuestionL5.inst.prevPart.GetComponent<Animator>().Stop();
                                RespiratoryGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                correctPopup.SetActive(true);
                                CancelInvoke("PopupClose");
                                // Both pending closes are cancelled, so the one scheduled below,
                                // one second from now, is the only one left.
                                RespiratoryGenerateQuestionL5.inst.CancelInvoke("PopupClose");
                                Invoke("PopupClose", 1);
                                RespiratoryGenerateQuestionL5.inst.GenerateQuestion();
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
        RespiratoryGenerateQuestionL5.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        RespiratoryGenerateQuestionL5.inst.incorrectPopup.SetActive(false);
    }
    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
