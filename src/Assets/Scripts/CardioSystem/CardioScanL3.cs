/*
 * In scan mode, scores the level-3 quiz when the mouse button is released over the highlighted
 * part. It raycasts only against the scope layers. On a hit tagged "Correct" it counts the answer,
 * resets CardioGenerateQuestionL3.inst.prevPart and asks that quiz for the next question. Misses
 * are not counted here; the quiz's timer counts them as time-ups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CardioScanL3 : MonoBehaviour
{
    public static CardioScanL3 inst;
    public static float time;
    /// <summary>
    /// Reset by CardioGenerateQuestionL3 when its round starts, and read there for the scan-mode
    /// summary.
    /// </summary>
    public static float correct;
    public static float incorrect;
    public Text correctText;
    public Text incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    bool check;

    private void Awake()
    {
        inst = this;
    }


    // Update is called once per frame
    void Update()
    {
      
        if (CardioSystem.scan && Input.GetMouseButtonUp(0))
        {
            // A release is handled only if check is already true; check is cleared after handling,
            // so one release scores at most once.
            if (check)
            {

                if (OnMouseDrag())
                {
                    RaycastHit hit;
                    //raycast on position of mouse click
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // The scope mask limits the ray to those layers, up to 100 units.
                    if (Physics.Raycast(ray, out hit, 100f, scope))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (correct += 1).ToString();
                            CardioGenerateQuestionL3.inst.prevPart.tag = "Incorrect";
                            CardioGenerateQuestionL3.inst.prevPart.GetComponent<Animator>().Stop();
                            CardioGenerateQuestionL3.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            correctPopup.SetActive(true);
                            // Both pending PopupClose calls are cancelled, leaving one close timed
                            // one second after this hit.
                            CancelInvoke("PopupClose");
                            CardioGenerateQuestionL3.inst.CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            CardioGenerateQuestionL3.inst.GenerateQuestion();
                        }
                    }
                    check = false;
                }
            }
        }

    }

    /// <summary>
    /// Also closes the quiz's time-up and wrong popups, because this call replaces the quiz's
    /// cancelled close.
    /// </summary>
    public void PopupClose()
    {
        CardioGenerateQuestionL3.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        CardioGenerateQuestionL3.inst.incorrectPopup.SetActive(false);
    }

    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
