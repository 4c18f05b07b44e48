/*
 * Runs a timed quiz in which the player clicks the part of a digestive-system scene named in the
 * question, over thirteen names. OnEnable refills the name pool, resets the counters and asks the
 * first question. Update then fills a slider timer and scores each click or time-out, asking a new
 * question each time. GenerateQuestion draws names without replacement, highlights the matching
 * scene object and tags it "Correct" so the click raycast can recognise it. Once the pool is empty
 * it sets gameOver and starts ShowLevelPanel, which shows the totals after a one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DigestiveGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Points at the instance most recently enabled; it is assigned in OnEnable.
    /// </summary>
    public static DigestiveGenerateQuestionL1 inst;

    #region for level
    /// <summary>
    /// OnEnable sets c and b to 1, and ShowLevelPanel sets a to 1 once every name has been asked.
    /// </summary>
    public static int a;
    public static int b;
    public static int c;
    public static bool flag123;
    #endregion
    public Slider sliderQuestion;
    #region GameObjects

    GameObject ascendingcolon;
    GameObject cecum;
    GameObject descendingcolon;
    GameObject esophagus;
    GameObject gallbladder;
    GameObject ileum;
    GameObject jejunum;
    GameObject liver;
    GameObject rectum;
    GameObject sigmondcolon;
    GameObject spleen;
    GameObject stomach;
    GameObject transversecolon;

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
    /// The part highlighted and tagged "Correct" for the current question. Every scoring path
    /// retags it "Incorrect" and clears its tint before the next question is drawn. It is null
    /// until the first GenerateQuestion, which OnEnable runs before any Update.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    #endregion

    #region Private Variables
    /// <summary>
    /// Kept as float so the percentage in ShowLevelPanel divides without integer truncation; for
    /// example, 10 / 13 * 100 gives about 76.92 rather than 0.
    /// </summary>
    float correct;
    float incorrect;
    /// <summary>
    /// Names not yet asked this session; GenerateQuestion removes each name as it asks it.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    int randomElement;
    string questionToEnter;
    public bool gameOver;
    #endregion
    //this will give the question required randomly everytime the game starts
    void OnEnable()
    {
        c = 1;
        b = 1;
        inst = this;
        // Clearing before AddElements keeps the pool at thirteen names when the object is disabled
        // and enabled again, rather than doubling it.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        // Counters are reset before the first question is drawn. GameManager.inst must already
        // exist when this object is enabled.
        IntitializeAllValues();
        GenerateQuestion();
    }
    //Intializes all the required values for every gameover situation and restart
    void IntitializeAllValues()
    {
        

        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        correct = 0;
        incorrect = 0;
        // The scan counter is zeroed too, because ShowLevelPanel reports it in place of correct
        // when DigestiveSystem.scan is set.
        DigestiveScanL1.correct = 0;

    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once GenerateQuestion finds the pool empty and sets gameOver, both the timer and click
        // handling stop.
        if (!gameOver)
        {
            //timer
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                // At 0.2 per second the slider climbs from 0 past 0.98 in about 4.9 seconds, which
                // is the time allowed per question; GenerateQuestion sets it back to 0.
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            //if time is up then this loop will run
            else if (randomQuestion.Count >= 0)
            {
                // A list count is never negative, so this branch runs whenever the timer passes
                // 0.98. The unanswered question counts as one incorrect answer, its highlight is
                // cleared and a new question is drawn.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect += 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Cancelling first stops a pending close from an earlier answer from hiding this
                // popup early, so each popup stays up a full second.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1);
                GenerateQuestion();
            }
            //takes input on mouse click and then generates the next question
            if (!DigestiveSystem.scan && Input.GetMouseButtonDown(0))
            {
                // Clicks are ignored while DigestiveSystem.scan is set. Otherwise a 3D raycast of
                // up to 100 units from the main camera picks the part under the cursor, so the
                // parts need 3D colliders to register.
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // Hits on objects tagged anything other than Correct or Incorrect do nothing,
                    // and the timer keeps running.
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // Setting the sprite back to opaque white after stopping the animator
                        // removes the highlight left by the TurnItRed trigger.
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
                        // The counter rises after GenerateQuestion. On the last question that call
                        // only starts ShowLevelPanel, which waits a second before reading
                        // incorrect, so this miss is still counted.
                        incorrectText.text = (incorrect += 1).ToString();
                    }
                }
            }

        }

    }

    /// <summary>
    /// Hides all three popups whichever one is showing. It is called through Invoke by its string
    /// name, so renaming it breaks those calls.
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

        // Each string must match a case label in GenerateQuestion exactly. A name with no matching
        // case is still shown and removed, but it highlights nothing and tags nothing Correct.
        randomQuestion.Add("ASCENDING COLON");
        randomQuestion.Add("CECUM");
        randomQuestion.Add("DESCENDING COLON");
        randomQuestion.Add("ESOPHAGUS");
        randomQuestion.Add("GALL BLADDER");
        randomQuestion.Add("ILEUM");
        randomQuestion.Add("JEJUNUM");
        randomQuestion.Add("LIVER");
        randomQuestion.Add("RECTUM");
        randomQuestion.Add("SIGMOND COLON");
        randomQuestion.Add("SPLEEN");
        randomQuestion.Add("STOMACH");
        randomQuestion.Add("TRANSVERSE COLON");

    }
    //generate the question and removes the recently generated question from the list randomquestion
    public void GenerateQuestion()
    {
        //as long as the count of the list randomquestion is greater than 0 a question is generated
        if (randomQuestion.Count > 0)
        {
            // Restarts the roughly 4.9-second timer for the new question.
            sliderQuestion.value = 0;
            // Random.Range with int arguments excludes the upper bound, so with 13 names it
            // returns 0 to 12.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            // Each case finds its part, sets the animator trigger, tags it Correct for the raycast
            // check, records it in prevPart and plays its AudioSource.
            switch (randomQuestion[randomElement])
            {

                
                case "ASCENDING COLON":
                    // GameObject.Find only returns active objects, so the hyphenated name must
                    // match an active object in the scene or the following calls throw.
                    ascendingcolon = GameObject.Find("ascending-colon");
                    ascendingcolon.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ascendingcolon.tag = "Correct";
                    prevPart = ascendingcolon;
                    ascendingcolon.GetComponent<AudioSource>().Play();
                    break;
                case "CECUM":
                    cecum = GameObject.Find("cecum");
                    cecum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cecum.tag = "Correct";
                    prevPart = cecum;
                    cecum.GetComponent<AudioSource>().Play();
                    break;
                case "DESCENDING COLON":
                    descendingcolon = GameObject.Find("descending-colon");
                    descendingcolon.GetComponent<Animator>().SetTrigger("TurnItRed");
                    descendingcolon.tag = "Correct";
                    prevPart = descendingcolon;
                    descendingcolon.GetComponent<AudioSource>().Play();
                    break;
                case "ESOPHAGUS":
                    esophagus = GameObject.Find("esophagus");
                    esophagus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    esophagus.tag = "Correct";
                    prevPart = esophagus;
                    esophagus.GetComponent<AudioSource>().Play();
                    break;
                case "GALL BLADDER":
                    gallbladder = GameObject.Find("gall-bladder");
                    gallbladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gallbladder.tag = "Correct";
                    prevPart = gallbladder;
                    gallbladder.GetComponent<AudioSource>().Play();
                    break;
                case "ILEUM":
                    ileum = GameObject.Find("ileum");
                    ileum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ileum.tag = "Correct";
                    prevPart = ileum;
                    ileum.GetComponent<AudioSource>().Play();
                    break;
                case "JEJUNUM":
                    jejunum = GameObject.Find("jejunum");
                    jejunum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    jejunum.tag = "Correct";
                    prevPart = jejunum;
                    jejunum.GetComponent<AudioSource>().Play();
                    break;
                case "LIVER":
                    liver = GameObject.Find("liver");
                    liver.GetComponent<Animator>().SetTrigger("TurnItRed");
                    liver.tag = "Correct";
                    prevPart = liver;
                    liver.GetComponent<AudioSource>().Play();
                    break;
                case "RECTUM":
                    rectum = GameObject.Find("rectum");
                    rectum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rectum.tag = "Correct";
                    prevPart = rectum;
                    rectum.GetComponent<AudioSource>().Play();
                    break;
                case "SIGMOND COLON":
                    sigmondcolon = GameObject.Find("sigmond-colon");
                    sigmondcolon.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sigmondcolon.tag = "Correct";
                    prevPart = sigmondcolon;
                    sigmondcolon.GetComponent<AudioSource>().Play();
                    break;
                case "SPLEEN":
                    spleen = GameObject.Find("spleen");
                    spleen.GetComponent<Animator>().SetTrigger("TurnItRed");
                    spleen.tag = "Correct";
                    prevPart = spleen;
                    spleen.GetComponent<AudioSource>().Play();
                    break;
                case "STOMACH":
                    stomach = GameObject.Find("stomach");
                    stomach.GetComponent<Animator>().SetTrigger("TurnItRed");
                    stomach.tag = "Correct";
                    prevPart = stomach;
                    stomach.GetComponent<AudioSource>().Play();
                    break;
                case "TRANSVERSE COLON":
                    transversecolon = GameObject.Find("transverse-colon");
                    transversecolon.GetComponent<Animator>().SetTrigger("TurnItRed");
                    transversecolon.tag = "Correct";
                    prevPart = transversecolon;
                    transversecolon.GetComponent<AudioSource>().Play();
                    break;
            }
            //this removes the question to not occur again
            randomQuestion.RemoveAt(randomElement);
        }

        else
        {
            // With no names left the session ends: gameOver stops Update and the slider is pinned
            // full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;

        }
    }
    //if all the questions are covered then this function will get called
    //the body parts will be hidden and the levelcomplete panel will be shown.
    IEnumerator ShowLevelPanel()
    {
        // The one-second wait lets the last answer's popup show before the panel replaces the
        // scene.
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Without scan, finishing unlocks scan and reports this class's counts at five points per
        // correct answer; for example, 10 correct and 3 incorrect give 50 and about 76.92%.
        if (!DigestiveSystem.scan)
        {

            DigestiveSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

            yourScore.text = (correct * 5f).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (correct / (correct + incorrect) * 100f) + "%";
        }
        // In scan mode the correct count comes from DigestiveScanL1, while incorrect is still this
        // class's own count, which only time-outs can raise because clicks are ignored.
        if (DigestiveSystem.scan)
        {
            yourScore.text = (DigestiveScanL1.correct * 5f).ToString();
            correctScore.text = DigestiveScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((DigestiveScanL1.correct) / (DigestiveScanL1.correct + incorrect) * 100f) + "%";
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Only the on-screen counters are cleared here; correct and incorrect are reset by
        // IntitializeAllValues on the next OnEnable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }

}
