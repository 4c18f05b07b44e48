/*
 * Runs a timed quiz in which the player clicks the part of a liver, pancreas and bile-duct scene
 * named in the question, over ten names. OnEnable refills the pool, zeroes the counters and asks
 * the first question. Update fills a slider timer and turns each click or time-out into a score
 * before the next question. GenerateQuestion draws a random unasked name, highlights the matching
 * object and tags it "Correct" for the raycast. An empty pool sets gameOver and starts
 * ShowLevelPanel for the summary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DigestiveGenerateQuestionL2 : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it refers to whichever instance was enabled last.
    /// </summary>
    public static DigestiveGenerateQuestionL2 inst;

    #region for level
    /// <summary>
    /// OnEnable sets c to 0 and b to 1, and ShowLevelPanel sets a to 1 when the quiz finishes.
    /// </summary>
    public static int a;
    public static int b;
    public static int c;
    #endregion
    public Slider sliderQuestion;
    #region GameObjects

    GameObject commonbileduct;
    GameObject cysticduct;
    GameObject duodenum;
    GameObject falciformligament;
    GameObject gallbladder;
    GameObject hepaticduct;
    GameObject leftliverlobe;
    GameObject pancreas;
    GameObject pancreaticduct;
    GameObject rightliverlobe;

    #endregion
    #region public variables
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
    /// Holds the part tagged Correct for the current question, so scoring can retag it Incorrect
    /// and clear its tint. It stays null until the first GenerateQuestion in OnEnable.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    #endregion

    #region Private Variables
    /// <summary>
    /// Floats so that correct / (correct + incorrect) keeps its fraction; for example, 7 of 10
    /// gives 70.
    /// </summary>
    float correct;
    float incorrect;
    /// <summary>
    /// Shrinks by one name per question, so each of the ten names is asked once per session.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    int randomElement;
    string questionToEnter;
    public bool gameOver;
    #endregion
    //this will give the question required randomly everytime the game starts
    void OnEnable()
    {

       c = 0;
        b = 1;
        inst = this;
        // Cleared before refilling so re-enabling starts from exactly ten names.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        // Resetting before the first GenerateQuestion keeps earlier sessions out of the totals;
        // GameManager.inst must be set by then.
        IntitializeAllValues();
        GenerateQuestion();
    }
    //Intializes all the required values for every gameover situation and restart
    void IntitializeAllValues()
    {

        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        // Zeroed because the summary uses DigestiveScanL2.correct instead of correct in scan mode.
        DigestiveScanL2.correct = 0;
       
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // gameOver is set when the pool runs out, which freezes both the timer and input.
        if (!gameOver)
        {
            //timer
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                // Filling at 0.2 per second gives about 4.9 seconds per question before the
                // time-out branch runs.
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            //if time is up then this loop will run
            else if (randomQuestion.Count >= 0)
            {
                // The count test always holds, so a full slider counts the question as missed,
                // clears the highlight and moves on.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect += 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // A fresh one-second close is scheduled for each popup, with any earlier pending
                // close cancelled so it cannot cut this one short.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1);
                GenerateQuestion();
            }
            //takes input on mouse click and then generates the next question
            if (!DigestiveSystem.scan && Input.GetMouseButtonDown(0))
            {
                // A 3D physics raycast from the main camera, limited to 100 units; it is skipped
                // entirely while DigestiveSystem.scan is set.
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // Only the current part should carry the Correct tag; objects with other tags
                    // are ignored and the timer continues.
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // Undoing the tag and tint before GenerateQuestion keeps the previous part
                        // from scoring again.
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
                        // Counted after GenerateQuestion; on the last question the summary
                        // coroutine waits a second, so this miss still appears in it.
                        incorrectText.text = (incorrect += 1).ToString();
                    }
                }
            }

        }

    }

    /// <summary>
    /// Closes whichever popup is open; Invoke calls it by name.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);

    }
    // this fuction adds the question to list names randomquestion
    public void AddElements()
    {

        // These strings must equal the case labels in GenerateQuestion; an unmatched name would be
        // asked with no part tagged Correct.
        randomQuestion.Add("COMMON BILE DUCT");
        randomQuestion.Add("CYSTIC DUCT");
        randomQuestion.Add("DUODENUM");
        randomQuestion.Add("FALCIFORM LIGAMENT");
        randomQuestion.Add("GALL BLADDER");
        randomQuestion.Add("HEPATIC DUCT");
        randomQuestion.Add("LEFT LIVER LOBE");
        randomQuestion.Add("PANCREAS");
        randomQuestion.Add("PANCREATIC DUCT");
        randomQuestion.Add("RIGHT LIVER LOBE");


    }
    //generate the question and removes the recently generated question from the list randomquestion
    public void GenerateQuestion()
    {
        //as long as the count of the list randomquestion is greater than 0 a question is generated
        if (randomQuestion.Count > 0)
        {
            // Starts the timer over for the new question.
            sliderQuestion.value = 0;
            // The exclusive upper bound keeps the index inside the list; with 10 names it returns
            // 0 to 9.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            // Each case finds its part by a hyphenated name, triggers its animator, tags it
            // Correct, stores it in prevPart and plays its sound.
            switch (randomQuestion[randomElement])
            {


                case "COMMON BILE DUCT":
                    // GameObject.Find returns null for inactive or missing objects, which would
                    // make the next line throw.
                    commonbileduct = GameObject.Find("common-bile-duct");
                    commonbileduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    commonbileduct.tag = "Correct";
                    prevPart = commonbileduct;
                    commonbileduct.GetComponent<AudioSource>().Play();
                    break;
                case "CYSTIC DUCT":
                    cysticduct = GameObject.Find("cystic-duct");
                    cysticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cysticduct.tag = "Correct";
                    prevPart = cysticduct;
                    cysticduct.GetComponent<AudioSource>().Play();
                    break;
                case "DUODENUM":
                    duodenum = GameObject.Find("duodenum");
                    duodenum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    duodenum.tag = "Correct";
                    prevPart = duodenum;
                    duodenum.GetComponent<AudioSource>().Play();
                    break;
                case "FALCIFORM LIGAMENT":
                    falciformligament = GameObject.Find("falciform-ligament");
                    falciformligament.GetComponent<Animator>().SetTrigger("TurnItRed");
                    falciformligament.tag = "Correct";
                    prevPart = falciformligament;
                    falciformligament.GetComponent<AudioSource>().Play();
                    break;
                case "GALL BLADDER":
                    gallbladder = GameObject.Find("gall-bladder");
                    gallbladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gallbladder.tag = "Correct";
                    prevPart = gallbladder;
                    gallbladder.GetComponent<AudioSource>().Play();
                    break;
                case "HEPATIC DUCT":
                    hepaticduct = GameObject.Find("hepatic-duct");
                    hepaticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    hepaticduct.tag = "Correct";
                    prevPart = hepaticduct;
                    hepaticduct.GetComponent<AudioSource>().Play();
                    break;
                case "LEFT LIVER LOBE":
                    leftliverlobe = GameObject.Find("left-liver-lobe");
                    leftliverlobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    leftliverlobe.tag = "Correct";
                    prevPart = leftliverlobe;
                    leftliverlobe.GetComponent<AudioSource>().Play();
                    break;
                case "PANCREAS":
                    pancreas = GameObject.Find("pancreas");
                    pancreas.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pancreas.tag = "Correct";
                    prevPart = pancreas;
                    pancreas.GetComponent<AudioSource>().Play();
                    break;
                case "PANCREATIC DUCT":
                    pancreaticduct = GameObject.Find("pancreatic-duct");
                    pancreaticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pancreaticduct.tag = "Correct";
                    prevPart = pancreaticduct;
                    pancreaticduct.GetComponent<AudioSource>().Play();
                    break;
                case "RIGHT LIVER LOBE":
                    rightliverlobe = GameObject.Find("right-liver-lobe");
                    rightliverlobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rightliverlobe.tag = "Correct";
                    prevPart = rightliverlobe;
                    rightliverlobe.GetComponent<AudioSource>().Play();
                    break;


            }
            //this removes the question to not occur again
            randomQuestion.RemoveAt(randomElement);
        }

        else
        {
            // Ends the session: Update stops, and the slider is shown full while the summary
            // waits.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;

        }
    }
    //if all the questions are covered then this function will get called
    //the body parts will be hidden and the levelcomplete panel will be shown.
    IEnumerator ShowLevelPanel()
    {
        // Delayed a second so the final popup is seen before the scene is hidden.
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Outside scan mode, completing the quiz unlocks scan; for example, 7 correct and 3
        // incorrect show 35 points and 70%.
        if (!DigestiveSystem.scan)
        {

            DigestiveSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

            yourScore.text = (correct * 5f).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (correct / (correct + incorrect) * 100f) + "%";
        }
        // Scan mode reports DigestiveScanL2.correct with this class's incorrect count, which only
        // time-outs raise since clicks are ignored here.
        if (DigestiveSystem.scan)
        {
            yourScore.text = (DigestiveScanL2.correct * 5f).ToString();
            correctScore.text = DigestiveScanL2.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((DigestiveScanL2.correct) / (DigestiveScanL2.correct + incorrect) * 100f) + "%";
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Clears the displayed counters; the float totals are reset on the next OnEnable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }

}
