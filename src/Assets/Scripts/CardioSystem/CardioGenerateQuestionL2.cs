/*
 * Runs one timed round of a quiz that names an artery, highlights the matching body part and asks
 * the player to pick it. OnEnable empties and refills a pool of four question strings.
 * GenerateQuestion draws one at random, tags the matching scene object "Correct" and removes the
 * string, so each question appears once per round. Update fills a timer slider and, outside scan
 * mode, raycasts mouse clicks to score the answer; in scan mode CardioScanL2 scores hits instead,
 * calling back through inst, prevPart and GenerateQuestion. When the pool is empty, ShowLevelPanel
 * shows the level-complete panel with the score.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CardioGenerateQuestionL2 : MonoBehaviour
{
    /// <summary>
    /// Set to the enabled instance in OnEnable so CardioScanL2 can reach prevPart, the popups and
    /// GenerateQuestion.
    /// </summary>
    public static CardioGenerateQuestionL2 inst     ;
    /// <summary>
    /// Set to 1 in ShowLevelPanel when the level-complete panel is shown; not read in this class.
    /// </summary>
    public static int a;
    /// <summary>
    /// Set to 1 in OnEnable; not read in this class.
    /// </summary>
    public static int b;
    /// <summary>
    /// Per-question timer: reset to 0 for each question and filled by Update until it passes 0.98.
    /// </summary>
    public Slider sliderQuestion;
    GameObject commoncarotid;
    GameObject externalcarotid;
    GameObject internalcarotid;
    GameObject superficialtemporal;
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
    /// Floats, so the performance ratio in ShowLevelPanel divides without integer truncation: 3
    /// correct and 1 incorrect give 0.75, shown as 75%.
    /// </summary>
    float correct;
    float incorrect;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// True once the pool is exhausted; it stops all timer and click handling in Update.
    /// </summary>
    public bool gameOver;
    /// <summary>
    /// Questions left in this round. Each string must match a case label in GenerateQuestion, or no
    /// part is highlighted for it.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    /// <summary>
    /// Runs each time the level object is enabled, so replaying the level refills the pool. Clear
    /// comes before AddElements so a replay never holds duplicate questions.
    /// </summary>
    void OnEnable()
    {
        b = 1;
        inst = this;
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        GenerateQuestion();
    }
    /// <summary>
    /// Resets the live counters and CardioScanL2.correct, which supplies the correct count on the
    /// summary panel in scan mode.
    /// </summary>
    void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        CardioScanL2.correct = 0;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The slider grows by 0.2 per second of frame time, so an unanswered question times out
        // after about 4.9 seconds (0.98 / 0.2).
        if (!gameOver)
        {
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {
                // A time-up counts as a wrong answer. The asked part is retagged and its tint
                // reset before GenerateQuestion picks the next part and sets the slider back to 0.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // CancelInvoke restarts the one-second close timer, so a popup shown right
                    // after another stays up for the full second.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();

                }

            }
            // Clicks are scored here only outside scan mode; in scan mode CardioScanL2 handles
            // hits.
            if (!CardioSystem.scan && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                //raycast on position of mouse click
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Casts up to 100 units on every layer. A hit on an object with any other tag
                // scores nothing and leaves the question running.
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // Retagging must happen before GenerateQuestion, which overwrites prevPart
                        // with the next part.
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
                        // Counted after GenerateQuestion. On the last question the summary waits
                        // one second in ShowLevelPanel, so this count is already updated when it
                        // is read.
                        incorrectText.text = (incorrect += 1).ToString();
                    }
                }
            }
        }
    }
    //PopupsClose
    public void PopupClose()
    {
        // Hides all three feedback popups together, whichever one was shown; scheduled one second
        // after each answer.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }
    /// <summary>
    /// Adds the four questions for this level; OnEnable calls it only after clearing the pool.
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("COMMON CAROTID ARTERIES");
        randomQuestion.Add("EXTERNAL CAROTID ARTERY");
        randomQuestion.Add("INTERNAL CAROTID ARTERY");
        randomQuestion.Add("SUPERFICIAL TEMPORAL ARTERY");
    }
    public void GenerateQuestion()
    {
        // An empty pool ends the round; otherwise one question is drawn and consumed.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range excludes its upper bound, so with 4 strings left the index
            // is 0 to 3.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {

                case "COMMON CAROTID ARTERIES":
                    // GameObject.Find matches the exact object name and returns only active
                    // objects, so the body parts must be active when a question is drawn.
                    commoncarotid = GameObject.Find("common-carotid-arteries");
                    // Fires the "TurnItRed" animator trigger as the highlight, and tags the object
                    // so a click or scan hit on it counts as correct.
                    commoncarotid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    commoncarotid.tag = "Correct";
                    prevPart = commoncarotid;
                    commoncarotid.GetComponent<AudioSource>().Play();
                    break;

                case "EXTERNAL CAROTID ARTERY":
                    externalcarotid = GameObject.Find("external-carotid-artery");
                    externalcarotid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    externalcarotid.tag = "Correct";
                    prevPart = externalcarotid;
                    externalcarotid.GetComponent<AudioSource>().Play();
                    break;

                case "INTERNAL CAROTID ARTERY":
                    internalcarotid = GameObject.Find("internal-carotid-artery");
                    internalcarotid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    internalcarotid.tag = "Correct";
                    prevPart = internalcarotid;
                    internalcarotid.GetComponent<AudioSource>().Play();
                    break;

                case "SUPERFICIAL TEMPORAL ARTERY":
                    superficialtemporal = GameObject.Find("superficial-temporal-artery");
                    superficialtemporal.GetComponent<Animator>().SetTrigger("TurnItRed");
                    superficialtemporal.tag = "Correct";
                    prevPart = superficialtemporal;
                    superficialtemporal.GetComponent<AudioSource>().Play();
                    break;

            }
            // Removing the drawn string makes the round last exactly four questions; the fifth
            // call takes the else branch.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            StartCoroutine(ShowLevelPanel());

            gameOver = true;
            // The slider is set to full so the timer looks finished while gameOver halts Update.
            sliderQuestion.value = 1f;
        }


    }

    /// <summary>
    /// Waits one second so the last feedback popup can close before the summary replaces the play
    /// area.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Outside scan mode, finishing unlocks scan mode through CardioSystem.isScanUnLocked and
        // swaps the button sprite. The score is 5 points per correct answer: 3 correct and 1 wrong
        // give 15 and 75%.
        if (!CardioSystem.scan)
        {
            CardioSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";

        }
        // In scan mode the correct count comes from CardioScanL2.correct, while the wrong count
        // holds only the time-ups counted here.
        if (CardioSystem.scan)
        {

            yourScore.text = (CardioScanL2.correct * 5).ToString();
            correctScore.text = CardioScanL2.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((CardioScanL2.correct / (CardioScanL2.correct + incorrect)) * 100).ToString() + "%";
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // The live counters are cleared after the summary texts have taken their values.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }

}
