/*
 * Runs a timed quiz that asks for each of eight skeleton parts once per round. OnEnable refills
 * the question list, resets the counters and asks the first question. GenerateQuestion picks a
 * random remaining name, highlights the matching scene object, tags it Correct, and removes the
 * name from the list. Update gives each question about five seconds and, in touch mode, checks the
 * player's clicks against the tags. Once the list runs out, ShowLevelPanel shows the results and
 * sets the static a to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkeletonGenerateQuestionL1 : MonoBehaviour
{

    /// <summary>
    /// Assigned on each OnEnable, so it points to the most recently enabled instance.
    /// </summary>
    public static SkeletonGenerateQuestionL1 inst;
    /// <summary>
    /// Names still to be asked this round; each one is removed once it has been asked.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    public Slider sliderQuestion;
    GameObject ribs;
    GameObject pelvis;
    GameObject ulna;
    GameObject bodyofsternum;
    GameObject tibia;
    GameObject humerus;
    GameObject femur;
    GameObject lumbarvertebrae;
    public Text performanceScore;
    public Text question;
    public Text correctText;
    public Text incorrectText;
    public Text yourScore;
    public Text correctScore;
    public Text incorrectScore;
    public GameObject correctPopup;
    public GameObject incorrectPopup;
    public GameObject timeupPopup;
    public GameObject levelCompletePanel;
    public GameObject touchButton;
    public GameObject bodyParts;
    public GameObject bar2BelowInHierarchy;
    public GameObject bar1underGameScene;
    public GameObject scanButton;
    public Sprite ScanUnlockedSprite;
    public GameObject scanImage;
    public GameObject scope;
    /// <summary>
    /// a is set to 1 when the results appear; b and c are set to 1 on every enable.
    /// </summary>
    public static int a;
    public static int b;
    public static int c;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Stored as floats so the percentage division keeps fractions: with 6 correct and 2 incorrect,
    /// 6/8*100 gives 75.
    /// </summary>
    float correct;
    float incorrect;
    int randomElement;
    string questionToEnter;
    public bool gameOver;
    static Dictionary<string, int> answerPercentage;
    public static bool flag123;
    // Use this for initialization
    void OnEnable()
    {
        c = 1;
        b = 1;
        inst = this;
        // Clearing before AddElements keeps the list at eight names even when the object is
        // enabled again.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        GenerateQuestion();
    }
    void IntitializeAllValues()
    {
        // Resets the counters, including SkeletonScanL1.correct, which the scan-mode results read.
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        correct = 0;
        incorrect = 0;
        SkeletonScanL1.correct = 0;
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            // Uses the same rate of 0.2 per second, so each question lasts about 4.9 seconds.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {
                if (randomQuestion.Count >= 0)
                {
                    // Time ran out: this counts as a miss, and the highlighted part loses its
                    // Correct tag and red animation.
                    prevPart.tag = "Incorrect";
                    incorrect = incorrect + 1;
                    incorrectText.text = incorrect.ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancelling first means the newest popup stays for a full second instead of
                    // being closed by an earlier pending call.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    // Either sets the slider back to 0 for the next question or ends the round.
                    GenerateQuestion();
                }
            }

            // Only in touch mode, read from SkeletonSystem.scan. The 100-unit raycast uses 3D
            // physics, so the parts need 3D colliders to be hit.
            if (!SkeletonSystem.scan && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // Only the highlighted part carries Correct. Any Incorrect-tagged hit counts
                    // as a miss, and any other tag is ignored.
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correct = correct + 1;
                        correctText.text = correct.ToString();
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        correctPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                    }
                    else if (hit.collider.gameObject.tag == "Incorrect")
                    {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        incorrectPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                        incorrect = incorrect + 1;
                        incorrectText.text = incorrect.ToString();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called through Invoke by its name string, so renaming this method breaks those calls without
    /// a compile error.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }
    public void AddElements()
    {
        // Each string must match a case in GenerateQuestion exactly. A name with no case is still
        // asked, but nothing new is highlighted.
        randomQuestion.Add("RIBS");
        randomQuestion.Add("PELVIS");
        randomQuestion.Add("ULNA");
        randomQuestion.Add("BODY OF STERNUM");
        randomQuestion.Add("TIBIA");
        randomQuestion.Add("HUMERUS");
        randomQuestion.Add("FEMUR");
        randomQuestion.Add("LUMBARVERTEBRAE");

    }
    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The upper bound of Random.Range for ints is exclusive; with 3 names left, the index
            // is 0, 1 or 2.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                case "RIBS":
                    // Find returns only active objects with this exact name; if none is found, it
                    // returns null and the next line throws.
                    ribs = GameObject.Find("ribs");
                    ribs.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ribs.tag = "Correct";
                    prevPart = ribs;
                    ribs.GetComponent<AudioSource>().Play();
                    break;
                case "PELVIS":
                    pelvis = GameObject.Find("pelvis");
                    pelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pelvis.tag = "Correct";
                    prevPart = pelvis;
                    pelvis.GetComponent<AudioSource>().Play();
                    break;
                case "ULNA":
                    ulna = GameObject.Find("ulna-1-2");
                    ulna.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ulna.tag = "Correct";
                    prevPart = ulna;
                    ulna.GetComponent<AudioSource>().Play();
                    break;
                case "BODY OF STERNUM":
                    bodyofsternum = GameObject.Find("sternum 2");
                    bodyofsternum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bodyofsternum.tag = "Correct";
                    prevPart = bodyofsternum;
                    bodyofsternum.GetComponent<AudioSource>().Play();
                    break;
                case "TIBIA":
                    tibia = GameObject.Find("tibia-1-2");
                    tibia.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tibia.tag = "Correct";
                    prevPart = tibia;
                    tibia.GetComponent<AudioSource>().Play();
                    break;
                case "HUMERUS":
                    humerus = GameObject.Find("humerus-1-2");
                    humerus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    humerus.tag = "Correct";
                    prevPart = humerus;
                    humerus.GetComponent<AudioSource>().Play();
                    break;
                case "FEMUR":
                    femur = GameObject.Find("femur-1-2");
                    femur.GetComponent<Animator>().SetTrigger("TurnItRed");
                    femur.tag = "Correct";
                    prevPart = femur;
                    femur.GetComponent<AudioSource>().Play();
                    break;
                case "LUMBARVERTEBRAE":
                    lumbarvertebrae = GameObject.Find("lumbarvertebrae 2");
                    lumbarvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    lumbarvertebrae.tag = "Correct";
                    prevPart = lumbarvertebrae;
                    lumbarvertebrae.GetComponent<AudioSource>().Play();
                    break;

                default:
                    break;
            }
            // Removing the asked name makes each of the eight come up once per round.
            randomQuestion.RemoveAt(randomElement);
        }

        else
        {
            // With no names left, the results coroutine starts, gameOver stops Update's work, and
            // the slider is shown full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }

    }
    IEnumerator ShowLevelPanel()
    {
        // After one second, the body parts are swapped for the level-complete panel.
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        if (!SkeletonSystem.scan)
        {
            // Touch mode unlocks the scan button's sprite and scores 5 points per correct answer.
            // For example, 6 correct and 2 incorrect gives 30 points and 75%.
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5) + "";
            correctScore.text = correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (correct / (correct + incorrect) * 100) + "%";
        }
        if (SkeletonSystem.scan)
        {
            // Scan mode takes its correct count from SkeletonScanL1 but uses this class's
            // incorrect count.
            yourScore.text = (SkeletonScanL1.correct * 5) + "";
            correctScore.text = SkeletonScanL1.correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (SkeletonScanL1.correct / (SkeletonScanL1.correct + incorrect) * 100) + "%";

        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Only the on-screen counters are cleared here; the correct and incorrect fields keep
        // their values until the next enable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();


    }
}
