using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Runs the level 3 touch quiz. Each of three parts is asked once in random order, and each
/// question times out after about 4.9 seconds. When the round ends it shows the level complete
/// panel. In scan mode NervousScanL3 handles the correct answers instead.
/// </summary>
public class NervousGenerateQuestionL3 : MonoBehaviour
{
    public static NervousGenerateQuestionL3 inst;

    public Slider sliderQuestion;

    GameObject discannulus;
    GameObject graymatter;
    GameObject spinalnerve;

    //The questions game have
    List<string> randomQuestion = new List<string>();
    public static int a, b,c;
    public Text performanceScore;
    //The question showing on screen
    public Text question;
    public Text correctText, incorrectText;
    //Level complete result panel
    public Text yourScore, correctScore, incorrectScore;
    //Popups
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel;
    //Buttons
    public GameObject touchButton;

    //Parent of all body parts
    public GameObject bodyParts;
    //This is bar which is below the player in Game scene's hierarchy
    public GameObject bar2BelowInHierarchy;
    //This bar is under Game scene
    public GameObject bar1underGameScene;
    //Used for scanning the part
    public GameObject scanButton;
    //Scan image contains ring or box to show the scanned area
    public GameObject scanImage;
    public GameObject scope;
    //Scanned sprite when scan is available this will show
    public Sprite ScanUnlockedSprite;
    //Previously selected body part is stored
    [HideInInspector]
    public GameObject prevPart;
    //Correct and incorrect variable
    float correct, incorrect;
    int randomElement;
    //question to enter
    string questionToEnter;

    public bool gameOver = false;

    /// <summary>
    /// This runs on every enable, so a restarted level begins with a full question list and zero
    /// counts. Initialisation must come before GenerateQuestion, which highlights the first part
    /// and sets prevPart. Update reads prevPart on the first timeout or click.
    /// </summary>
    private void OnEnable()
    {
        c = 0;
        b = 1;
        inst = this;
        //If a question added previously clear them
        randomQuestion.Clear();
        //Add all questions
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        //Generate question
        GenerateQuestion();
    }

    void IntitializeAllValues()
    {
        
        //On or off the bar
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = "0";
        correctText.text = "0";
        // The scan score is held in NervousScanL3 and is reset here too, so scan results restart
        // from zero on each enable.
        NervousScanL3.correct = 0;
        
    }

    void Start()
    {

    }

    void Update()
    {
        
        if (!gameOver)
        {
            //Time remaining
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                // The slider gains 0.2 per second, so a question expires after about 0.98 / 0.2 =
                // 4.9 seconds.
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            //Time out
            else
            {
                // A timeout counts as a miss. The old part is retagged before GenerateQuestion
                // replaces prevPart, so only the new part carries the Correct tag.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancel any pending close so the popup stays up a full second after the
                    // latest event.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }
            //If scan button is not pressed
            if (!NervousSystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hitInfo;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // Rays reach 100 units. A click on a collider tagged neither Correct nor
                    // Incorrect changes nothing.
                    if (Physics.Raycast(ray, out hitInfo, 100))
                    {
                        //If clicked correct answer
                        if (hitInfo.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                        }
                        //Wrong answer
                        else if (hitInfo.collider.gameObject.tag == "Incorrect")
                        {
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                            // This miss is counted after GenerateQuestion. On the last question
                            // the level panel waits one second before reading the counts, so the
                            // miss is still included.
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }
                }
            }
        }
    }
    //popups close
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }
    //Add all questions
    public void AddElements()
    {
        randomQuestion.Add("DISC ANNULUS");
        randomQuestion.Add("GRAY MATTER");
        randomQuestion.Add("SPINAL NERVE");
    }
    /// <summary>
    /// Picks, highlights and removes one random remaining question, so each is asked once per
    /// round. On an empty list it ends the round and stops Update's timer and input.
    /// GameObject.Find only returns active objects, so the parts must be active and named exactly
    /// as in the cases.
    /// </summary>
    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            //Genrate a question when all option are not done
            randomElement = Random.Range(0, randomQuestion.Count);
            //Question genrated and display on screen
            question.text = randomQuestion[randomElement];
            //Highlight body part according to the question generated
            switch (randomQuestion[randomElement])
            {
                case "DISC ANNULUS":
                    discannulus = GameObject.Find("disc-annulus");
                    discannulus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    discannulus.tag = "Correct";
                    prevPart = discannulus;

                    discannulus.GetComponent<AudioSource>().Play();
                    break;
                case "GRAY MATTER":
                    graymatter = GameObject.Find("gray-matter");
                    graymatter.GetComponent<Animator>().SetTrigger("TurnItRed");
                    graymatter.tag = "Correct";
                    prevPart = graymatter;

                    graymatter.GetComponent<AudioSource>().Play();
                    break;
                case "SPINAL NERVE":
                    spinalnerve = GameObject.Find("spinal-nerve");
                    spinalnerve.GetComponent<Animator>().SetTrigger("TurnItRed");
                    spinalnerve.tag = "Correct";
                    prevPart = spinalnerve;

                    spinalnerve.GetComponent<AudioSource>().Play();
                    break;
            }
            //Remove this question
            randomQuestion.RemoveAt(randomElement);
        }
        //Game completed
        else
        {
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }
    //Level comleted screen shows after complete game
    IEnumerator ShowLevelPanel()
    {
        // The one-second wait lets the last answer popup show before the body parts are hidden.
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        //If scanButton is not pressed
        if (!NervousSystem.scan)
        {
            // Finishing a round in touch mode unlocks scan mode.
            NervousSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer is worth 5 points, so 3 correct scores 15.
            yourScore.text = ((correct) * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (correct / (correct + incorrect)) * 100 + "%";
        }
        //If scanButton is pressed
        if (NervousSystem.scan)
        {
            // Scan mode takes correct answers from NervousScanL3, while misses and timeouts are
            // still counted in this class.
            yourScore.text = ((NervousScanL3.correct) * 5).ToString();
            correctScore.text = NervousScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (NervousScanL3.correct / (NervousScanL3.correct + incorrect)) * 100 + "%";
        }

        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = "0";
        correctText.text = "0";
        
    }
}
