/*
 * Runs a timed quiz on five urinary-system parts, asking each name once in random order. OnEnable
 * refills the name list, resets the counters and asks the first question. GenerateQuestion picks a
 * remaining name, finds the matching scene object, starts its highlight animation, tags it Correct
 * and removes the name. Update fills a timer slider, counts a timeout as wrong and, in touch mode,
 * scores mouse clicks by the tag of the collider hit. After the last question ShowLevelPanel shows
 * the score, taking correct answers from UrinaryScanL1 in scan mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UrinaryGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it refers to the instance enabled most recently.
    /// </summary>
    public static UrinaryGenerateQuestionL1 inst;
    public Slider sliderQuestion; 
    /// <summary>
    /// Holds the names not yet asked. Each name is removed once it is asked, so a level asks all
    /// five exactly once.
    /// </summary>
    private List<string> randomQuestion = new List<string>();
   
    private GameObject kidney,renalpelvis,ureter,urethra,urinarybladder;
    public Text performanceScore;
    public Text question; 
    public Text correctText;
    public Text incorrectText;
    public Text yourScore;
    public Text correctScore;
    public Text incorrectScore;   
    /// <summary>
    /// Kept as floats so the percentage in ShowLevelPanel uses floating-point division rather than
    /// integer division.
    /// </summary>
    private float correct;
    private float incorrect;
    private int randomElement;
    private string questionToEnter;
    //Popup
    public GameObject correctPopup;
    public GameObject incorrectPopup;
    public GameObject timeupPopup;

    public bool gameOver;

    /// <summary>
    /// a is set to 1 when the results panel appears; b and c are set to 1 on every enable.
    /// </summary>
    public static int a = 0;
    public static int b = 0;
    public static int c = 0;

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
    /// The part highlighted by the latest question. Update resets its tag and colour before the
    /// next question, so only the current part carries the Correct tag.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;

    public static bool flag123 = false;
    void OnEnable()
    {
        c = 1;
        b = 1;
        inst = this;
        
        // The list must be refilled before GenerateQuestion runs; with an empty list that call
        // would end the level at once.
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
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        correct = 0;
        incorrect = 0;
        UrinaryScanL1.correct = 0;
    }
    // Use this for initialization
    void Start ()
    {
     
    }

    // Update is called once per frame   
    void Update ()
    {
        // GenerateQuestion sets gameOver after the last question, and from then on Update does
        // nothing.
        if (gameOver == false)
        {
            // At 0.2 per second the timer passes 0.98 about 4.9 seconds after GenerateQuestion
            // resets it to 0.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += (Time.deltaTime*0.2f);
            }
            else if (randomQuestion.Count >= 0)
            {
                // A timeout counts as wrong: the part is un-highlighted, the time-up popup is
                // shown and the next question is asked.
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Cancelling first means that a fresh popup always stays up a full second, and an
                // earlier pending close cannot hide it early.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();       
                
            }

            

            // Clicks are scored only in touch mode; scan mode scores through UrinaryScanL1.
            if (UrinarySystem.scan == false)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // Physics.Raycast hits only 3D colliders, here within 100 units. A hit on an
                    // object with any other tag is ignored.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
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
                            // The count rises after GenerateQuestion, yet it still appears in the
                            // results, because ShowLevelPanel waits one second before reading it.
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }
                }

            }


        }
        

        
    }

    //Popup is called here
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);

    }

    //Question for parts are added here
    public void AddElements()
    {
        randomQuestion.Add("KIDNEY");
        randomQuestion.Add("RENAL PELVIS");
        randomQuestion.Add("URETER");
        randomQuestion.Add("URETHRA");
        randomQuestion.Add("URINARY BLADDER");
    }
    //Element is selected here from the various elements and movement is highlighted and question is selected
    public void GenerateQuestion()
    {
        // An empty list means all five names have been asked, so the level ends.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // Random.Range with integers excludes the upper bound: with 5 names left it returns 0
            // to 4.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "KIDNEY":
                    // Each part must be active in the scene under exactly this name and carry an
                    // Animator and an AudioSource; otherwise Find returns null and the following
                    // call fails.
                    kidney = GameObject.Find("kidney");
                    kidney.GetComponent<Animator>().SetTrigger("TurnItRed");
                    kidney.tag = "Correct";
                    prevPart = kidney;
                    kidney.GetComponent<AudioSource>().Play();
                    break;

                case "RENAL PELVIS":
                    renalpelvis = GameObject.Find("renal-pelvis");
                    renalpelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    renalpelvis.tag = "Correct";
                    prevPart = renalpelvis;
                    renalpelvis.GetComponent<AudioSource>().Play();
                    break;
                case "URETER":
                    ureter = GameObject.Find("ureter");
                    ureter.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ureter.tag = "Correct";
                    prevPart  = ureter;
                    ureter.GetComponent<AudioSource>().Play();
                    break;
                case "URETHRA":
                    urethra = GameObject.Find("urethra");
                    urethra.GetComponent<Animator>().SetTrigger("TurnItRed");
                    urethra.tag = "Correct";
                    prevPart = urethra;
                    urethra.GetComponent<AudioSource>().Play();
                    break;                
                case "URINARY BLADDER":
                    urinarybladder = GameObject.Find("urinary-bladder");
                    urinarybladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                    urinarybladder.tag = "Correct";
                    prevPart = urinarybladder;
                    urinarybladder.GetComponent<AudioSource>().Play();
                    break;
            }
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // Setting gameOver and filling the slider stops Update from counting a timeout while
            // the results are pending.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // The one-second delay lets the popup for the final answer be seen before the results
        // panel replaces the body parts.
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        // Finishing in touch mode unlocks scan mode and switches the scan button to its unlocked
        // sprite.
        if (UrinarySystem.scan == false)
        {
            UrinarySystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer is worth 5 points. For example, 4 correct and 1 incorrect gives
            // a score of 20 and a performance of 4 / 5 * 100 = 80%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100) + "%";

        }

        if (UrinarySystem.scan == true)
        {
            // Scan mode takes its correct count from UrinaryScanL1.correct; incorrect is a float,
            // so this division is also floating point.
            yourScore.text = (UrinaryScanL1.correct * 5).ToString();
            correctScore.text = UrinaryScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((UrinaryScanL1.correct / (UrinaryScanL1.correct + incorrect)) * 100) + "%";
        }
        // Hides the scan overlay and clears the live counters, ready for the next run.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }

  





}
