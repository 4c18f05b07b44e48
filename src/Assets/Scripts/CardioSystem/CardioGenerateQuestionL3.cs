/*
 * Runs one timed round of a quiz that names a vessel or the heart, highlights the matching body
 * part and asks the player to pick it. OnEnable first restores the scan screen's body parts and
 * bar unless its level-complete panel is showing. It then refills a pool of thirteen question
 * strings. GenerateQuestion draws one at random, tags the matching scene object "Correct" and
 * removes the string. Update fills a timer slider and scores clicks outside scan mode; in scan
 * mode CardioScanL3 scores hits through inst, prevPart and GenerateQuestion. An empty pool ends
 * the round in ShowLevelPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CardioGenerateQuestionL3 : MonoBehaviour
{
    /// <summary>
    /// Set to the enabled instance in OnEnable so CardioScanL3 can reach prevPart, the popups and
    /// GenerateQuestion.
    /// </summary>
    public static CardioGenerateQuestionL3 inst;
    /// <summary>
    /// Set to 1 in ShowLevelPanel when the level-complete panel is shown; not read in this class.
    /// </summary>
    public static int a;
    /// <summary>
    /// Set to 1 in OnEnable; not read in this class.
    /// </summary>
    public static int b;
    /// <summary>
    /// Set to 0 in OnEnable; not read in this class.
    /// </summary>
    public static int c;
    /// <summary>
    /// Per-question timer: reset to 0 for each question and filled by Update until it passes 0.98.
    /// </summary>
    public Slider sliderQuestion;
    GameObject aorta;
    GameObject commoncarotid;
    GameObject commoniliac;
    GameObject descendingaorta;
    GameObject externaliliaca;
    GameObject externaliliacv;
    GameObject heart;
    GameObject inferiorvenacava;
    GameObject leftbrachiocephalic;
    GameObject pulmonaryartery;
    GameObject rightbrachiocephalic;
    GameObject subclavian;
    GameObject subclavianvein;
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
    /// Floats, so the performance ratio in ShowLevelPanel divides without integer truncation: 9
    /// correct and 4 incorrect give about 0.692, shown as about 69.2%.
    /// </summary>
    float correct;
    float incorrect;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// True once the pool is exhausted; it stops all timer and click handling in Update.
    /// </summary>
    public bool gameOver;
    static Dictionary<string, int> en;
    /// <summary>
    /// Questions left in this round. Each string must match a case label in GenerateQuestion
    /// exactly, spelling included, or no part is highlighted for it.
    /// </summary>
    List<string> randomQuestion = new List<string>();
  

    void OnEnable()
    {
        // Walks the fixed path Canvas, Panel, Cardio System Panel, CardioGamePlay, Level 3,
        // ScanGameScreen. The restore below runs only while the scan screen's level-complete panel
        // is hidden, so a finished summary is left as it is.
        if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf)
        {
            // ShowLevelPanel may have hidden the body parts in an earlier round; they must be
            // active again before GameObject.Find can locate them in GenerateQuestion.
            if(!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            // Bar1 is reactivated the same way, but only if it is inactive.
            if(!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Cardio System Panel").transform.Find("CardioGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }
        }
        c = 0;
        b = 1;
        inst = this;
        // Clear comes before AddElements so replaying the level never holds duplicate questions.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        // The restores above run before the first question is drawn, so its part can be found.
        GenerateQuestion();
    }
    /// <summary>
    /// Resets the live counters and CardioScanL3.correct, which supplies the correct count on the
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
        CardioScanL3.correct = 0;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The slider grows by 0.2 per second of frame time, so an unanswered question times out
        // after about 4.9 seconds. A round of 13 unanswered questions lasts about 64 seconds.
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
            // Clicks are scored here only outside scan mode; in scan mode CardioScanL3 handles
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
    /// Adds the thirteen questions for this level; OnEnable calls it only after clearing the pool.
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("AORTA");
        randomQuestion.Add("COMMON CAROTID ARTERIES");
        randomQuestion.Add("COMMON ILIAC ARTERY");
        randomQuestion.Add("DESCENDING AORTA");
        randomQuestion.Add("EXTERNAL ILIAC ARTERY");
        randomQuestion.Add("EXTERNAL ILIAC VEIN");
        randomQuestion.Add("HEART");
        randomQuestion.Add("INFERIOR VENA CAVA");
        randomQuestion.Add("LEFT BRACHIOCEPHALIC");
        randomQuestion.Add("PULMONARY ARTERY");
        randomQuestion.Add("RIGHT BRACHIOCEPHELIC");
        randomQuestion.Add("SUBCLAVIAN ARTERY");
        randomQuestion.Add("SUBCLAVIAN VEIN");

    }
    public void GenerateQuestion()
    {
        // An empty pool ends the round; otherwise one question is drawn and consumed.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range excludes its upper bound, so with all 13 strings left the
            // index is 0 to 12.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                // Each case finds its part by exact object name, fires the "TurnItRed" animator
                // trigger, tags the part "Correct", stores it in prevPart and plays its
                // AudioSource. GameObject.Find returns only active objects, so the part must be
                // active.
                case "AORTA":
                    aorta = GameObject.Find("aorta");
                    aorta.GetComponent<Animator>().SetTrigger("TurnItRed");
                    aorta.tag = "Correct";
                    prevPart = aorta;
                    aorta.GetComponent<AudioSource>().Play();
                    break;

                case "COMMON CAROTID ARTERIES":
                    commoncarotid = GameObject.Find("common-carotid-arteries");
                    commoncarotid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    commoncarotid.tag = "Correct";
                    prevPart = commoncarotid;
                    commoncarotid.GetComponent<AudioSource>().Play();
                    break;

                case "COMMON ILIAC ARTERY":
                    commoniliac = GameObject.Find("common-iliac-artery");
                    commoniliac.GetComponent<Animator>().SetTrigger("TurnItRed");
                    commoniliac.tag = "Correct";
                    prevPart = commoniliac;
                    commoniliac.GetComponent<AudioSource>().Play();
                    break;

                case "DESCENDING AORTA":
                    descendingaorta = GameObject.Find("descending-aorta");
                    descendingaorta.GetComponent<Animator>().SetTrigger("TurnItRed");
                    descendingaorta.tag = "Correct";
                    prevPart = descendingaorta;
                    descendingaorta.GetComponent<AudioSource>().Play();
                    break;

                case "EXTERNAL ILIAC ARTERY":
                    externaliliaca = GameObject.Find("external-iliac-artery");
                    externaliliaca.GetComponent<Animator>().SetTrigger("TurnItRed");
                    externaliliaca.tag = "Correct";
                    prevPart = externaliliaca;
                    externaliliaca.GetComponent<AudioSource>().Play();
                    break;

                case "EXTERNAL ILIAC VEIN":
                    externaliliacv = GameObject.Find("external-iliac-vein");
                    externaliliacv.GetComponent<Animator>().SetTrigger("TurnItRed");
                    externaliliacv.tag = "Correct";
                    prevPart = externaliliacv;
                    externaliliacv.GetComponent<AudioSource>().Play();
                    break;
                // Same steps as the other cases; a part that lacks an Animator, SpriteRenderer or
                // AudioSource cannot take part here or in the answer handling.
                case "HEART":
                    heart = GameObject.Find("heart");
                    heart.GetComponent<Animator>().SetTrigger("TurnItRed");
                    heart.tag = "Correct";
                    prevPart = heart;
                    heart.GetComponent<AudioSource>().Play();
                    break;

                case "INFERIOR VENA CAVA":
                    inferiorvenacava = GameObject.Find("inferior-vena-cava");
                    inferiorvenacava.GetComponent<Animator>().SetTrigger("TurnItRed");
                    inferiorvenacava.tag = "Correct";
                    prevPart = inferiorvenacava;
                    inferiorvenacava.GetComponent<AudioSource>().Play();
                    break;

                case "LEFT BRACHIOCEPHALIC":
                    leftbrachiocephalic = GameObject.Find("left-brachiocephalic");
                    leftbrachiocephalic.GetComponent<Animator>().SetTrigger("TurnItRed");
                    leftbrachiocephalic.tag = "Correct";
                    prevPart = leftbrachiocephalic;
                    leftbrachiocephalic.GetComponent<AudioSource>().Play();
                    break;

                case "PULMONARY ARTERY":
                    pulmonaryartery = GameObject.Find("pulmonary-artery");
                    pulmonaryartery.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pulmonaryartery.tag = "Correct";
                    prevPart = pulmonaryartery;
                    pulmonaryartery.GetComponent<AudioSource>().Play();
                    break;

                // The label must match the string added in AddElements character for character.
                case "RIGHT BRACHIOCEPHELIC":
                    rightbrachiocephalic = GameObject.Find("right-brachiocephalic");
                    rightbrachiocephalic.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rightbrachiocephalic.tag = "Correct";
                    prevPart = rightbrachiocephalic;
                    rightbrachiocephalic.GetComponent<AudioSource>().Play();
                    break;

                case "SUBCLAVIAN ARTERY":
                    subclavian = GameObject.Find("subclavian");
                    subclavian.GetComponent<Animator>().SetTrigger("TurnItRed");
                    subclavian.tag = "Correct";
                    prevPart = subclavian;
                    subclavian.GetComponent<AudioSource>().Play();
                    break;

                case "SUBCLAVIAN VEIN":
                    subclavianvein = GameObject.Find("subclavian-vein");
                    subclavianvein.GetComponent<Animator>().SetTrigger("TurnItRed");
                    subclavianvein.tag = "Correct";
                    prevPart = subclavianvein;
                    subclavianvein.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the drawn string makes the round last exactly thirteen questions; the
            // fourteenth call takes the else branch.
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
        // swaps the button sprite. The score is 5 points per correct answer: 9 correct give 45.
        if (!CardioSystem.scan)
        {
            CardioSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
          
        }
        // In scan mode the correct count comes from CardioScanL3.correct, while the wrong count
        // holds only the time-ups counted here.
        if (CardioSystem.scan)
        {

            yourScore.text = (CardioScanL3.correct * 5).ToString();
            correctScore.text = CardioScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((CardioScanL3.correct / (CardioScanL3.correct + incorrect)) * 100).ToString()+"%";
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // The live counters are cleared after the summary texts have taken their values.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();


    }

}
