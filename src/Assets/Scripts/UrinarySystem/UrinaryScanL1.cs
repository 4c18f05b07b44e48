/*
 * Judges scan-mode answers for the level-one quiz. On mouse release it raycasts through the scope
 * layer mask, and a hit on the part tagged "Correct" adds a point, resets
 * UrinaryGenerateQuestionL1's highlighted part and asks its next question. Misses are not counted
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UrinaryScanL1 : MonoBehaviour {

    public static UrinaryScanL1 inst;
    public static float time;
   public static  float correct;
   public  static float incorrect;
    public Text correctText;
    public Text incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    /// <summary>
    /// Static, so it is shared by every instance. It starts false, is set true only by OnMouseDrag,
    /// and is cleared after each processed release.
    /// </summary>
    static bool check;
    void Awake()
    {
        inst = this;
    }

    void Update () {

        if (UrinarySystem.scan)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Because && short-circuits, OnMouseDrag here runs only when check is already
                // true, so a release is handled only after check has been set.
                if (check == true&&OnMouseDrag() )
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, 100, scope))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (correct += 1).ToString();
                            UrinaryGenerateQuestionL1.inst.prevPart.tag = "Incorrect";
                            UrinaryGenerateQuestionL1.inst.prevPart.GetComponent<Animator>().Stop();
                            UrinaryGenerateQuestionL1.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            // Both pending closes are cancelled so only this one remains, and it
                            // also hides the question controller's popups.
                            UrinaryGenerateQuestionL1.inst.CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1);
                            UrinaryGenerateQuestionL1.inst.GenerateQuestion();

                        }
                    }
                    check = false;
                }


            }
        }


    }
    public void PopupClose()
    {
        UrinaryGenerateQuestionL1.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        UrinaryGenerateQuestionL1.inst.incorrectPopup.SetActive(false);

    }
    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
