/*
 * Runs a timed four-question level on the paranasal sinuses, with the same flow as the ten-part
 * level. GenerateQuestion draws and removes a label, highlights and tags the matching object, and
 * stores it in prevPart. Update runs the slider timer and handles clicks, which count as correct
 * on the tagged part and incorrect on any part tagged "Incorrect". After the fourth question,
 * ShowLevelPanel waits one second and shows the score. In scan mode it reads the correct count
 * from RespiratoryScanL4.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RespiratoryGenerateQuestionL4 : MonoBehaviour
{

    /// <summary>
    /// Points at the instance that was enabled most recently.
    /// </summary>
    public static RespiratoryGenerateQuestionL4 inst;
    public static int a;
    public static int b;
    public Slider sliderQuestion;


    GameObject ethmoidsinus;
    GameObject frontalsinus;
    GameObject maxillarysinus;
    GameObject sphenoidsinus;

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
    /// The sinus currently being asked about. Update untags it and clears its tint when the
    /// question ends.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Kept as floats so the percentage shown at the end is a fractional division.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;
    public bool gameOver;

    /// <summary>
    /// Labels still to be asked. It starts with four and loses one per question.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    // Use this for initialization
    void OnEnable()
    {
        b = 1;
        inst = this;
        // Clearing first means re-enabling the level refills the list with exactly four labels.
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
        // Scan-mode results start from zero on every enable.
        RespiratoryScanL4.correct = 0;

    }

    void Start()
    {
        


        

    }

    void Update()
    {

        if (!gameOver)
        {
            // The timer adds 0.2 per second, which gives about 4.9 seconds for each question.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {

                // A time-out scores as incorrect, and the level then moves on to the next sinus.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);


                    // Cancelling first restarts the one-second close, so the new popup stays up
                    // for its full second.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1);
                    GenerateQuestion();
                }
            }

            // Clicks are scored only outside scan mode.
            if (!RespiratorySystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {

                    RaycastHit hit;

                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // Raycasts reach up to 100 units. Only the "Correct" and "Incorrect" tags
                    // affect the score.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            // The old part is untagged before the next one is tagged, so only one
                            // sinus is "Correct" at a time.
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
                            // Counted after GenerateQuestion, but the delayed score panel still
                            // includes it.
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }
                }
            }
        }
    }

    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Each label must match a case in GenerateQuestion, where it also selects the object to find.
    /// </summary>
    public void AddElements()
    {
        
        randomQuestion.Add("ETHMOID SINUS");
        randomQuestion.Add("FRONTAL SINUS");
        randomQuestion.Add("MAXILLARY SINUS");
        randomQuestion.Add("SPHENOID SINUS");
    }


    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;

            // This returns an index from 0 up to but not including Count, for example 0 to 3 on
            // the first question.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                // The object is found by name, which requires an active object, and is
                // highlighted, tagged "Correct" and voiced.
                case "ETHMOID SINUS":
                ethmoidsinus = GameObject.Find("ethmoid-sinus");
                ethmoidsinus.GetComponent<Animator>().SetTrigger("TurnItRed");
                ethmoidsinus.tag = "Correct";
                prevPart = ethmoidsinus;
                ethmoidsinus.GetComponent<AudioSource>().Play();
                break;
                 case "FRONTAL SINUS":
                frontalsinus = GameObject.Find("frontal-sinus");
                frontalsinus.GetComponent<Animator>().SetTrigger("TurnItRed");
                frontalsinus.tag = "Correct";
                prevPart = frontalsinus;
                frontalsinus.GetComponent<AudioSource>().Play();
                break;
                 case "MAXILLARY SINUS":
                maxillarysinus = GameObject.Find("maxillary-sinus");
                maxillarysinus.GetComponent<Animator>().SetTrigger("TurnItRed");
                maxillarysinus.tag = "Correct";
                prevPart = maxillarysinus;
                maxillarysinus.GetComponent<AudioSource>().Play();
                break;
                 case "SPHENOID SINUS":
                sphenoidsinus = GameObject.Find("sphenoid-sinus");
                sphenoidsinus.GetComponent<Animator>().SetTrigger("TurnItRed");
                sphenoidsinus.tag = "Correct";
                prevPart = sphenoidsinus; 
                sphenoidsinus.GetComponent<AudioSource>().Play();
                break; 



            }

            // Removing the label prevents repeats, so the level runs for exactly four questions.
            randomQuestion.RemoveAt(randomElement);
           
        }
        else
        {
            // Setting gameOver stops the timer and click handling in Update.
            StartCoroutine(ShowLevelPanel());
            
            gameOver = true;
            sliderQuestion.value = 1;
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
        if (!RespiratorySystem.scan)
        {
            // Finishing outside scan mode unlocks scanning for the respiratory system.
            RespiratorySystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

            // Each correct answer scores 5 points, so 3 correct shows 15.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // For example, 3 / (3 + 1) * 100 shows 75%.
            performanceScore.text = correct / (correct + incorrect) * 100 + "%";

        }

        if (RespiratorySystem.scan)
        {
            // Scan mode scores correct answers from RespiratoryScanL4 but takes incorrect answers
            // from this class's time-outs.
            yourScore.text = (RespiratoryScanL4.correct * 5).ToString();
            correctScore.text = RespiratoryScanL4.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = RespiratoryScanL4.correct / (RespiratoryScanL4.correct+ incorrect) * 100 + "%";
        }
        scanImage.SetActive(false);

        scope.SetActive(false);
        // Resets the live counters. The final results remain on the level panel.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
