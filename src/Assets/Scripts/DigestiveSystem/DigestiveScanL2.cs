/*
 * In scan mode, scores a mouse release over the highlighted part for the level 2 quiz run by
 * DigestiveGenerateQuestionL2. A release is checked only while the static check flag is set, and a
 * ray limited to the scope layers must hit the object tagged "Correct". On a hit, correct rises,
 * the generator's prevPart is reset, the correct popup shows and the generator moves to the next
 * question. Misses are not counted here.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigestiveScanL2 : MonoBehaviour
{
    public static DigestiveScanL2 inst;

    /// <summary>
    /// Static, so they can be read without an instance.
    /// </summary>
    public static float time, correct, incorrect;

    public Text correctText, incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    static bool check = false;

    void Awake()
    {
        inst = this;
    }

    void Update()
    {
        if (DigestiveSystem.scan)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (check == true)
                {
                    if (OnMouseDrag())
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        if (Physics.Raycast(ray, out hit, 100f, scope))
                        {
                            if (hit.collider.gameObject.tag == "Correct")
                            {
                                correctText.text = (correct = correct + 1).ToString();

                                DigestiveGenerateQuestionL2.inst.prevPart.tag = "Incorrect";
                                DigestiveGenerateQuestionL2.inst.prevPart.GetComponent<Animator>().Stop();
                                DigestiveGenerateQuestionL2.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                                correctPopup.SetActive(true);
                                CancelInvoke("PopupClose");
                                // Cancels the pending closes on both this object and the
                                // generator, leaving only the close scheduled here.
                                DigestiveGenerateQuestionL2.inst.CancelInvoke("PopupClose");
                                Invoke("PopupClose", 1f);
                                DigestiveGenerateQuestionL2.inst.GenerateQuestion();
                            }
                        }
                        // Cleared after every checked release, whether it hit or not.
                        check = false;
                    }
                }
            }
        }
    }
    public void PopupClose()
    {
        DigestiveGenerateQuestionL2.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        DigestiveGenerateQuestionL2.inst.incorrectPopup.SetActive(false);
    }

    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
