/*
 * Runs a timed quiz on seven muscles of the back of the leg. Each time the component is enabled it
 * refills the names, resets the scores and highlights the part for a random name by animator
 * trigger, sound and the tag "Correct". Update fills the slider as a countdown and, outside scan
 * mode, judges clicks by raycast. A timeout or any answer clears the highlight and asks the next
 * name. When every name has been asked, a coroutine shows the score panel a second later, taking
 * correct answers from MuscularScanL8.correct in scan mode. Before a run starts, OnEnable also
 * turns parts of Level 8's scan screen back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MuscularGenerateQuestionL8 : MonoBehaviour
{
    /// <summary>
    /// Set to the enabled instance in OnEnable so other scripts can reach this component through
    /// the class.
    /// </summary>
    public static MuscularGenerateQuestionL8 inst;
    public static int a, b;
    /// <summary>
    /// Doubles as the question timer: GenerateQuestion sets it to 0 and Update raises it until it
    /// passes 0.98.
    /// </summary>
    public Slider sliderQuestion;
    /// <summary>
    /// These part references are filled by GameObject.Find in GenerateQuestion only when their name
    /// is chosen.
    /// </summary>
    GameObject adductor;
    GameObject bicepsfemoris;
    GameObject gastrocnemius;
    GameObject gluteusmaximus;
    GameObject gluteusmedius;
    GameObject semimembranosus;
    GameObject semitendinosus;

    public Text performanceScore;
    public Text question;
    public Text correctText, incorrectText;
    public Text yourScore,correctScore,incorrectScore;

    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel,touchButton,bodyParts,bar2BelowInHierarchy, bar1underGameScene;
    public GameObject scanButton;
    public GameObject scanImage, scope;
    public Sprite ScanUnlockedSprite;

    /// <summary>
    /// The part that is currently highlighted and tagged "Correct". Each answer or timeout sets its
    /// tag back to "Incorrect", stops its animator and resets its colour to white before the next
    /// question replaces it.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// These are floats so the percentage in ShowLevelPanel is not truncated by integer division.
    /// </summary>
    private float correct = 0, incorrect = 0;
    private int randomElement;
    private string questionToEnter;
    public bool gameOver = false;

    /// <summary>
    /// Names not yet asked. The list is refilled on each enable and loses one name per question,
    /// and the level ends when it is empty.
    /// </summary>
    List<string> randomQuestion = new List<string>();


    private void OnEnable()
    {
        // Walks a fixed path from the active object named "Canvas" down to Level 8's
        // ScanGameScreen. transform.Find matches direct children by name, inactive ones included,
        // so each name on the path must match the hierarchy exactly.
        if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == false)
        {
            // When the scan screen's level-complete panel is not showing, its body parts and Bar1
            // are switched back on if they are off.
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Mascular System Panel").transform.Find("Muscular GamePlay").transform.Find("Level 8").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }
        }
        b = 1;
        inst = this;
        // The list must be cleared before AddElements, or re-enabling would duplicate names;
        // scores are reset before the first question.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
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
        // The scan counter is reset here as well, because ShowLevelPanel reports it in scan mode.
        MuscularScanL8.correct = 0;
    }

    private void Start()
    {

    }

    private void Update()
    {
        if(!gameOver)
        {
            // Rising by 0.2 per second, the slider passes 0.98 about 4.9 seconds after
            // GenerateQuestion sets it to 0, and the question then times out.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                //If timeover
                prevPart.tag = "Incorrect";
                // A timeout counts as a wrong answer, and the highlighted part is unmarked so it
                // no longer counts as correct.
                incorrectText.text = (++incorrect).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Cancelling first stops a close scheduled by an earlier answer from hiding this
                // popup before its full second.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();
            }

            // Clicks are judged here only outside scan mode, and only a 3D collider within 100
            // units of the main camera can be hit.
            if (!MuscularSystem.scan && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    // Only the part chosen by GenerateQuestion carries "Correct", so a hit on it
                    // is a right answer; objects with other tags are ignored.
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (++correct).ToString();
                        // The tag is restored before GenerateQuestion so the old part stops
                        // counting as correct once the next part is tagged.
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                        correctPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                    }
                    else if (hit.collider.gameObject.tag == "Incorrect")
                    {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                        incorrectPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                        // The count rises after GenerateQuestion. If that call ended the level,
                        // the panel's one-second wait means this increment is still in the final
                        // score.
                        incorrectText.text = (++incorrect).ToString();
                    }
                }
            }
        }

       

    }

    /// <summary>
    /// Runs one second after any answer or timeout through Invoke and hides all three popups,
    /// whichever one was shown.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    //For adding elements for the question.
    public void AddElements()
    {
        // Each name must match a case label in GenerateQuestion exactly. Otherwise the question is
        // shown and removed with no part highlighted.
        randomQuestion.Add("ADDUCTOR");
        randomQuestion.Add("BICEPS FEMORIS");
        randomQuestion.Add("GASTROCNEMIUS");
        randomQuestion.Add("GLUTEUS MAXIMUS");
        randomQuestion.Add("GLUTEUS MEDIUS");
        randomQuestion.Add("SEMIMEMBRANOSUS");
        randomQuestion.Add("SEMITENDINOSUS");
    }

    //for the random generation of question and it's tag
    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The int overload of Range excludes its upper bound, so the index is always valid;
            // with 7 names it is 0 to 6.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                case "ADDUCTOR":
                    // Find returns only active objects, so the part must be active under this
                    // exact name. The trigger starts its highlight, the tag makes a click on it
                    // correct, and prevPart lets the next answer undo both.
                    adductor = GameObject.Find("adductor");
                    adductor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    adductor.tag = "Correct";
                    prevPart = adductor;
                    adductor.GetComponent<AudioSource>().Play();
                    break;

                case "BICEPS FEMORIS":
                        bicepsfemoris = GameObject.Find("biceps-femoris");
                    bicepsfemoris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bicepsfemoris.tag = "Correct";
                    prevPart = bicepsfemoris;
                    bicepsfemoris.GetComponent<AudioSource>().Play();
                    break;

                case "GASTROCNEMIUS":
                    gastrocnemius = GameObject.Find("gastrocnemius");
                    gastrocnemius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gastrocnemius.tag = "Correct";
                    prevPart = gastrocnemius;
                    gastrocnemius.GetComponent<AudioSource>().Play();
                    break;

                case "GLUTEUS MAXIMUS":
                    gluteusmaximus = GameObject.Find("gluteus-maximus");
                    gluteusmaximus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gluteusmaximus.tag = "Correct";
                    prevPart = gluteusmaximus;
                    gluteusmaximus.GetComponent<AudioSource>().Play();
                    break;

                case "GLUTEUS MEDIUS":
                    gluteusmedius = GameObject.Find("gluteus-medius");
                    gluteusmedius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gluteusmedius.tag = "Correct";
                    prevPart = gluteusmedius;
                    gluteusmedius.GetComponent<AudioSource>().Play();
                    break;

                case "SEMIMEMBRANOSUS":
                    semimembranosus = GameObject.Find("semimembranosus");
                    semimembranosus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    semimembranosus.tag = "Correct";
                    prevPart = semimembranosus;
                    semimembranosus.GetComponent<AudioSource>().Play();
                    break;

                case "SEMITENDINOSUS":
                    semitendinosus = GameObject.Find("semitendinosus");
                    semitendinosus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    semitendinosus.tag = "Correct";
                    prevPart = semitendinosus;
                    semitendinosus.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the chosen name means each name is asked once per run.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // Setting gameOver stops Update, so nothing is judged while the coroutine waits; the
            // slider is shown full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }

    /// <summary>
    /// Waits one second, matching the popup close delay, then hides the parts, shows the
    /// level-complete panel and fills in the score.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        if (!MuscularSystem.scan)
        {
            // Finishing outside scan mode unlocks scan and swaps in the scan button's unlocked
            // sprite.
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer is worth 5 points. For example, 5 correct and 2 incorrect give
            // 25 and 5 / 7 * 100, which is about 71.43%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100) + "%";
        }

        if (MuscularSystem.scan)
        {
            // In scan mode the correct answers come from MuscularScanL8.correct, while incorrect
            // still holds this script's timeouts. Because incorrect is a float, the division is
            // not integer division.
            yourScore.text = (MuscularScanL8.correct * 5).ToString();
            correctScore.text = MuscularScanL8.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL8.correct / (MuscularScanL8.correct + incorrect)) * 100) + "%";
        }

        // The counters on screen are zeroed, while the totals stay in correct and incorrect until
        // the next enable.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
