/*
 * Runs a timed tap quiz on nine heart parts, starting over each time the component is enabled: the
 * name list is refilled, the counters are zeroed and a first question is asked. GenerateQuestion
 * picks a remaining name at random, finds the matching scene object, highlights it, tags it
 * Correct, keeps it in prevPart and drops the name, so no part is asked twice in a round. Update
 * fills the slider as the question timer and turns each tap into a raycast. A right tap, a wrong
 * tap or a full slider each restore prevPart, show a popup for one second and draw the next
 * question. When no names are left, ShowLevelPanel opens the summary one second later; outside
 * CardioSystem.scan it also unlocks scanning, while in scan mode the correct count comes from
 * CardioScanL1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CardioGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Set to this instance in OnEnable, so it refers to whichever copy was enabled last.
    /// </summary>
    public static CardioGenerateQuestionL1 inst     ;
    /// <summary>
    /// a is set to 1 when the summary panel opens, and b to 1 each time the quiz is enabled.
    /// </summary>
    public static int a;
    public static int b;
    /// <summary>
    /// Serves as the question timer: Update fills it up from 0, and each new question puts it back
    /// to 0.
    /// </summary>
    public Slider sliderQuestion;
    GameObject heart;
    GameObject rightatrium;
    GameObject leftatrium;
    GameObject rightventricle;
    GameObject leftventricle;
    GameObject aorta;
    GameObject pulmonaryartery;
    GameObject superiorvenacava;
    GameObject inferiorvenacava;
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
    public GameObject scanImage;
    public GameObject scope;
    public Sprite ScanUnlockedSprite;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Kept as float so that the summary's correct / (correct + incorrect) keeps its fraction; as
    /// ints, 7 / 9 would give 0.
    /// </summary>
    float correct;
    float incorrect;
    int randomElement;
    string questionToEnter;
    public bool gameOver;
    /// <summary>
    /// Names not yet asked this round; GenerateQuestion removes each name as it asks it, and an
    /// empty list ends the round.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    void OnEnable()
    {
        b = 1;
        inst = this;
        // Cleared before refilling, so a second enable starts again from exactly nine names rather
        // than holding two copies of each.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        // Sets prevPart to the first highlighted part, which Update's answer paths then
        // dereference.
        GenerateQuestion();
    }
    void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        // Also zeroes the scan-mode correct count, which ShowLevelPanel reads instead of correct
        // when CardioSystem.scan is set.
        CardioScanL1.correct = 0;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            // The slider gains 0.2 per second, so an unanswered question times out after about
            // 0.98 / 0.2 = 4.9 seconds, whatever the frame rate.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {
                // Time-up path: the highlighted part is untagged and restored as after a wrong
                // tap, the miss is counted and the time-up popup is shown.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancelling first keeps one pending close: after answers at 0 s and 0.5 s,
                    // the popups close at 1.5 s rather than already at 1 s.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();

                }

            }
            // In scan mode, taps are left alone here; only the timer runs, and time-ups still add
            // to incorrect.
            if (!CardioSystem.scan && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                //raycast on position of mouse click
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Only colliders within 100 units along the ray count; a tap on nothing, or on an
                // object tagged neither Correct nor Incorrect, changes nothing.
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // prevPart must be reset before GenerateQuestion, which points it at the
                        // next part; in the other order, the new part would be untagged and the
                        // old one left Correct.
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
                        // Counted after GenerateQuestion; on the last question the count still
                        // reaches the summary, because ShowLevelPanel reads the counts only after
                        // its one-second wait.
                        incorrectText.text = (incorrect += 1).ToString();
                    }
                }
            }
        }
    }
    //PopupsClose
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }
    public void AddElements()
    {
        // These strings must match GenerateQuestion's case labels exactly; a name with no case
        // would still be shown and removed, but nothing would be highlighted.
        randomQuestion.Add("HEART");
        randomQuestion.Add("RIGHT ATRIUM");
        randomQuestion.Add("LEFT ATRIUM");
        randomQuestion.Add("RIGHT VENTRICLE");
        randomQuestion.Add("LEFT VENTRICLE");
        randomQuestion.Add("AORTA");
        randomQuestion.Add("PULMONARY ARTERY");
        randomQuestion.Add("SUPERIOR VENA CAVA");
        randomQuestion.Add("INFERIOR VENA CAVA");
    }
    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Range excludes its upper bound, so the index is always valid; with 3
            // names left, it is 0, 1 or 2.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {

                case "HEART":
                    // GameObject.Find returns only an active object with this exact name, or null,
                    // in which case the next line throws; the object also needs an Animator, an
                    // AudioSource and a SpriteRenderer for the answer paths.
                    heart = GameObject.Find("heart");
                    heart.GetComponent<Animator>().SetTrigger("TurnItRed");
                    // Update counts a tap as right only on this tag; each answer path hands
                    // Incorrect back to the part once its question is over.
                    heart.tag = "Correct";
                    prevPart = heart;
                    heart.GetComponent<AudioSource>().Play();
                    break;

                case "RIGHT ATRIUM":
                    rightatrium = GameObject.Find("right-atrium");
                    rightatrium.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rightatrium.tag = "Correct";
                    prevPart = rightatrium;
                    rightatrium.GetComponent<AudioSource>().Play();
                    break;

                case "LEFT ATRIUM":
                    leftatrium = GameObject.Find("left-atrium");
                    leftatrium.GetComponent<Animator>().SetTrigger("TurnItRed");
                    leftatrium.tag = "Correct";
                    prevPart = leftatrium;
                    leftatrium.GetComponent<AudioSource>().Play();
                    break;

                case "RIGHT VENTRICLE":
                    rightventricle = GameObject.Find("right-ventricle");
                    rightventricle.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rightventricle.tag = "Correct";
                    prevPart = rightventricle;
                    rightventricle.GetComponent<AudioSource>().Play();
                    break;

                case "LEFT VENTRICLE":
                    leftventricle = GameObject.Find("left-ventricle");
                    leftventricle.GetComponent<Animator>().SetTrigger("TurnItRed");
                    leftventricle.tag = "Correct";
                    prevPart = leftventricle;
                    leftventricle.GetComponent<AudioSource>().Play();
                    break;

                case "AORTA":
                    aorta = GameObject.Find("aorta");
                    aorta.GetComponent<Animator>().SetTrigger("TurnItRed");
                    aorta.tag = "Correct";
                    prevPart = aorta;
                    aorta.GetComponent<AudioSource>().Play();
                    break;

                case "PULMONARY ARTERY":
                    pulmonaryartery = GameObject.Find("pulmonary-artery");
                    pulmonaryartery.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pulmonaryartery.tag = "Correct";
                    prevPart = pulmonaryartery;
                    pulmonaryartery.GetComponent<AudioSource>().Play();
                    break;

                case "SUPERIOR VENA CAVA":
                    superiorvenacava = GameObject.Find("superior-vena-cava");
                    superiorvenacava.GetComponent<Animator>().SetTrigger("TurnItRed");
                    superiorvenacava.tag = "Correct";
                    prevPart = superiorvenacava;
                    superiorvenacava.GetComponent<AudioSource>().Play();
                    break;

                case "INFERIOR VENA CAVA":
                    inferiorvenacava = GameObject.Find("inferior-vena-cava");
                    inferiorvenacava.GetComponent<Animator>().SetTrigger("TurnItRed");
                    inferiorvenacava.tag = "Correct";
                    prevPart = inferiorvenacava;
                    inferiorvenacava.GetComponent<AudioSource>().Play();
                    break;

            }
            // Removing by index after the switch limits each name to one question; nine calls
            // empty the list, and the tenth call ends the round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // The panel appears one second later; gameOver is set at once, so Update stops timing
            // and counting in the meantime.
            StartCoroutine(ShowLevelPanel());

            gameOver = true;
            sliderQuestion.value = 1f;
        }


    }

    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Outside scan mode, the round unlocks scanning and reports the tap counts; in scan mode,
        // correct comes from CardioScanL1 while incorrect still holds this class's time-ups.
        if (!CardioSystem.scan)
        {
            CardioSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // Each correct answer is worth 5 points; for example, 7 correct and 2 incorrect give
            // 35 points and 7 / 9 * 100, about 77.8, shown with a percent sign.
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";

        }
        if (CardioSystem.scan)
        {

            yourScore.text = (CardioScanL1.correct * 5).ToString();
            correctScore.text = CardioScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((CardioScanL1.correct / (CardioScanL1.correct + incorrect)) * 100).ToString() + "%";
        }
        // The live counters go back to 0 here, while the summary texts keep the figures for the
        // round.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }

}
