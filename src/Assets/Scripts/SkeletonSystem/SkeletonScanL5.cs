/*
 * Scores scan-mode answers for level 5. While SkeletonSystem.scan is on, a mouse release with
 * check set raycasts against the scope layers. A hit on the part tagged "Correct" raises the
 * static correct count, which SkeletonGenerateQuestionL5 resets on enable and uses for its
 * scan-mode results. Through that class's static inst it also resets the part, closes the popups
 * and asks the next question.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkeletonScanL5 : MonoBehaviour {

    public static SkeletonScanL5 inst;
    public static float time;
    /// <summary>
    /// SkeletonGenerateQuestionL5 zeroes this on enable and reads it for the scan-mode score.
    /// </summary>
    static public float correct, incorrect;
    public Text correctText, incorrectText;
    public GameObject correctPopup;

    public LayerMask scope;

    /// <summary>
    /// Shared by all instances. Only OnMouseDrag sets it, and Update clears it after each release
    /// it handles.
    /// </summary>
    private static bool check = false;

    // Use this for initialization
    void Awake()
    {
        inst = this;
    }

    // Update is called once per frame
    void Update()
    {

        if (SkeletonSystem.scan)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (check == true)
                {
                    if (OnMouseDrag())
                    {
                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                        // Only colliders on the scope layers within 100 units count.
                        if (Physics.Raycast(ray, out hit, 100f, scope))
                        {
                            if (hit.collider.gameObject.tag == "Correct")
                            {
                                correctText.text = (++correct).ToString();
                                SkeletonGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
                                SkeletonGenerateQuestionL5.inst.prevPart.GetComponent<Animator>().Stop();
                                SkeletonGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                                correctPopup.SetActive(true);
                                // Both timers are cancelled, so the popups close once, one second
                                // after this hit.
                                CancelInvoke("PopupClose");
                                SkeletonGenerateQuestionL5.inst.CancelInvoke("PopupClose");
                                Invoke("PopupClose", 1f);
                                SkeletonGenerateQuestionL5.inst.GenerateQuestion();

                            }
                        }
                        // Cleared whether or not the ray hit.
                        check = false;

                    }
                }
            }
        }
    }
    /// <summary>
    /// Also hides the generator's time-up and incorrect popups.
    /// </summary>
    public void PopupClose()
    {
        SkeletonGenerateQuestionL5.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        SkeletonGenerateQuestionL5.inst.incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Shares its name with Unity's drag message. It always returns true, so once check is set the
    /// inner test in Update passes.
    /// </summary>
    bool OnMouseDrag()
    {
        check = true;
        return true;
    }
}
