using UnityEngine;
using UnityEngine.UI;

public class SkeletonScanL5 : MonoBehaviour
{
    public static SkeletonScanL5 inst;
    public static float time;

    public static float correct;
    public static float incorrect;
    public Text correctText;
    public Text incorrectText;
    public GameObject correctPopup;
    public LayerMask scope;
    static bool check = false;


    void Awake()
    {
        inst = this;
    }
    void Update()
    {


        if (SkeletonSystem.scan)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (check)
                {
                    if (OnMouseDrag())
                    {

                        RaycastHit hit;
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit, 100, scope))
                        {

                            if (hit.collider.gameObject.tag == "Correct")
                            {
                                
                                correctText.text = (++correct).ToString();
                                SkeletonGenerateQuestionL5.inst.prevPart.tag = "Incorrect";
                                SkeletonGenerateQuestionL5.inst.prevPart.GetComponent<Animator>().Stop();

                                SkeletonGenerateQuestionL5.inst.prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                                correctPopup.SetActive(true);
                                Invoke("PopupClose", 1f);
                                SkeletonGenerateQuestionL5.inst.GenerateQuestion();
                            }
                        }


                    }

                }
            }
        }
    }
    public void PopupClose()
    {
        SkeletonGenerateQuestionL5.inst.timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        SkeletonGenerateQuestionL5.inst.incorrectPopup.SetActive(false);
    }

    private bool OnMouseDrag()
    {
        check = true;
        return check;
    }
}
