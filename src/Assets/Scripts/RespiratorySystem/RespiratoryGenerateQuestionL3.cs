/*
 * Runs a timed level that names one of ten airway parts at random, highlights that part with an
 * animation trigger, plays its sound, and counts a click on it as correct and a click on any other
 * part as incorrect. GenerateQuestion picks and removes a label from randomQuestion, tags the
 * matching scene object "Correct" and remembers it in prevPart. Update advances the slider timer,
 * handles time-outs and clicks, untags prevPart and then asks the next question. When the pool is
 * empty, the level ends and ShowLevelPanel shows the score one second later. In scan mode clicks
 * are not handled here, and the final score takes its correct count from RespiratoryScanL3.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RespiratoryGenerateQuestionL3 : MonoBehaviour
{

    /// <summary>
    /// Set in OnEnable, so it points at whichever instance was enabled most recently.
    /// </summary>
    public static RespiratoryGenerateQuestionL3 inst;
    public static int a;
    public static int b;
    public static int c;
    public Slider sliderQuestion;


    GameObject inferiornasalconcha;
    GameObject laryngopharynx;
    GameObject middlenasalconcha;
    GameObject nasalcavity;
    GameObject nasopharynx;
    GameObject oropharynx;
    GameObject sinusfrontalis;
    GameObject sinussphenodalis;
    GameObject superiornasalconcha;
    GameObject tongue;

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

    /// <summary>
    /// The part being asked about now. GenerateQuestion sets it, and Update then clears its tag and
    /// tint, so it must be set before Update reaches the time-out or click branches.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Floats, so the percentage in ShowLevelPanel divides as fractions: 7 / (7 + 3) * 100 gives 70
    /// rather than 0.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;
    public bool gameOver;

    /// <summary>
    /// Labels not yet asked. Each one is removed when asked, so every part comes up once and the
    /// level ends when the list is empty.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    // Use this for initialization
    void OnEnable()
    {
        c = 0;
        b = 1;
        inst = this;
        // Clearing before AddElements keeps a re-enabled level at ten labels instead of twenty.
        // Counters are zeroed before the first question is drawn.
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

        // Zeroed on every enable so a scan-mode result counts only this run.
        RespiratoryScanL3.correct = 0;



    }

    void Start()
    {



       
    }

    void Update()
    {

        if (!gameOver)
        {
            // The timer grows by 0.2 per second. From 0 it passes 0.98 after about 4.9 seconds, or
            // roughly 294 frames at 60 fps.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {

                // On time-out the question counts as incorrect, the highlighted part is reset, and
                // the next question is asked. GenerateQuestion puts the slider back to 0, or sets
                // it to 1 and ends the game if no labels remain.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    // Sets the sprite's tint back to opaque white so the previous part no longer
                    // looks highlighted.
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);


                    // Cancelling first restarts the one-second window, so a close call from an
                    // earlier answer cannot hide the new popup early.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1);
                    GenerateQuestion();
                }
            }

            // In scan mode clicks are ignored here, and only the timer and time-outs run.
            if (!RespiratorySystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {

                    RaycastHit hit;

                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // Only hits within 100 units count. Colliders tagged anything other than
                    // "Correct" or "Incorrect" are ignored, and so is a click that hits nothing.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        // Only the part being asked about carries this tag, so a hit here means
                        // the right answer.
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            // The old part is untagged before GenerateQuestion tags the new one,
                            // so at most one part is "Correct" at a time.
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1);
                            GenerateQuestion();
                        }
                        else if (hit.collider.gameObject.tag == "Incorrect")
                        {
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1);
                            GenerateQuestion();
                            // This is incremented after GenerateQuestion. It still counts on the
                            // last question, because ShowLevelPanel reads it only after its
                            // one-second wait.
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Hides all three popups. Update schedules it one second after showing any of them.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Each label must match a case in GenerateQuestion exactly. A label is both the text shown to
    /// the player and the key used to find the part.
    /// </summary>
    public void AddElements()
    {
       
        randomQuestion.Add("INFERIOR NASAL CONCHA");
        randomQuestion.Add("LARYNGOPHARYNX");
        randomQuestion.Add("MIDDLE NASAL CONCHA");
        randomQuestion.Add("NASAL CAVITY");
        randomQuestion.Add("NASOPHARYNX");
        randomQuestion.Add("OROPHARYNX");
        randomQuestion.Add("SINUS FRONTALIS");
        randomQuestion.Add("SINUS SPHENODALIS");
        randomQuestion.Add("SUPERIOR NASAL CONCHA");
        randomQuestion.Add("TONGUE");
    }


    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
           
            // The integer overload excludes the upper bound, so with 10 labels left the index is 0
            // to 9.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                // Each case finds the part by name, which must be an active object, then fires the
                // highlight trigger, tags it "Correct", stores it as prevPart and plays its sound.
                case "INFERIOR NASAL CONCHA":
                inferiornasalconcha = GameObject.Find("inferior-nasal-concha");
                    inferiornasalconcha.GetComponent<Animator>().SetTrigger("TurnItRed");
                inferiornasalconcha.tag = "Correct";
                    prevPart = inferiornasalconcha;
                inferiornasalconcha.GetComponent<AudioSource>().Play();
                    break;
                case "LARYNGOPHARYNX":
                laryngopharynx = GameObject.Find("laryngopharynx");
                    laryngopharynx.GetComponent<Animator>().SetTrigger("TurnItRed");
                laryngopharynx.tag = "Correct";
                    prevPart = laryngopharynx;
                    laryngopharynx.GetComponent<AudioSource>().Play();
                    break;
                case "MIDDLE NASAL CONCHA":
                middlenasalconcha = GameObject.Find("middle-nasal-concha");
                    middlenasalconcha.GetComponent<Animator>().SetTrigger("TurnItRed");
                middlenasalconcha.tag = "Correct";
                    prevPart = middlenasalconcha;
                    middlenasalconcha.GetComponent<AudioSource>().Play();
                    break;
                case "NASAL CAVITY":
                nasalcavity = GameObject.Find("nasal-cavity");
                    nasalcavity.GetComponent<Animator>().SetTrigger("TurnItRed");
                nasalcavity.tag = "Correct";
                    prevPart = nasalcavity;
                    nasalcavity.GetComponent<AudioSource>().Play();
               
                
                    break;
                case "NASOPHARYNX":
                nasopharynx = GameObject.Find("nasopharynx");
                    nasopharynx.GetComponent<Animator>().SetTrigger("TurnItRed");
                nasopharynx.tag = "Correct";
                    prevPart = nasopharynx;
                    nasopharynx.GetComponent<AudioSource>().Play();
                    break;
                case "OROPHARYNX":
                oropharynx = GameObject.Find("oropharynx");
                    oropharynx.GetComponent<Animator>().SetTrigger("TurnItRed");
                oropharynx.tag = "Correct";
                    prevPart = oropharynx;
                    oropharynx.GetComponent<AudioSource>().Play();
                    break;
                case "SINUS FRONTALIS":
                sinusfrontalis = GameObject.Find("sinus-frontalis");
                    sinusfrontalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                sinusfrontalis.tag = "Correct";
                    prevPart = sinusfrontalis;
                    sinusfrontalis.GetComponent<AudioSource>().Play();
                    break;
                case "SINUS SPHENODALIS":
                sinussphenodalis = GameObject.Find("sinus-sphenodalis");
                    sinussphenodalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                sinussphenodalis.tag = "Correct";
                    prevPart = sinussphenodalis;
                    sinussphenodalis.GetComponent<AudioSource>().Play();
                    break;
                case "SUPERIOR NASAL CONCHA":
                superiornasalconcha = GameObject.Find("superior-nasal-concha");
                    superiornasalconcha.GetComponent<Animator>().SetTrigger("TurnItRed");
                superiornasalconcha.tag = "Correct";
                    prevPart = superiornasalconcha;
                    superiornasalconcha.GetComponent<AudioSource>().Play();
                    break;
                case "TONGUE":
                tongue = GameObject.Find("tongue");
                    tongue.GetComponent<Animator>().SetTrigger("TurnItRed");
                tongue.tag = "Correct";
                    prevPart = tongue;
                    tongue.GetComponent<AudioSource>().Play();
                    break;
               

            }

            // Removing the label here means a part cannot be asked twice in one run.
            randomQuestion.RemoveAt(randomElement);
          
        }
        else
        {
            // Setting gameOver stops Update from running the timer and handling clicks. A full
            // slider shows the level has ended.
            StartCoroutine(ShowLevelPanel());

            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // Runs one second after the last question ends, the same delay that PopupClose uses for
        // the final popup.
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        if (!RespiratorySystem.scan)
        {
            // Only a run finished outside scan mode unlocks scanning and swaps the button sprite.
            RespiratorySystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer is worth 5 points, so 8 correct shows 40.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // Gives the share of correct answers, for example 8 / (8 + 2) * 100 = 80%.
            performanceScore.text = correct / (correct + incorrect) * 100 + "%";

        }

        if (RespiratorySystem.scan)
        {
            // In scan mode the correct count comes from RespiratoryScanL3, while the incorrect
            // count still comes from this class's time-outs.
            yourScore.text = (RespiratoryScanL3.correct * 5).ToString();
            correctScore.text = RespiratoryScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = RespiratoryScanL3.correct / (RespiratoryScanL3.correct + incorrect) * 100 + "%";
        }

        scanImage.SetActive(false);

        scope.SetActive(false);
        // Resets the in-game counters ready for the next run. The final figures remain on the
        // level panel.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
