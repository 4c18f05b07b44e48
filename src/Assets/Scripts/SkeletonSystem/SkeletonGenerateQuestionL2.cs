/*
 * Runs a timed quiz on nine skeleton parts. Each question shows one name, highlights the matching
 * scene object and tags it "Correct", and the player must click that object before the question
 * slider fills. OnEnable refills the name pool, resets the counters and asks the first question.
 * Update then advances the timer and reads clicks; every outcome un-highlights prevPart and calls
 * GenerateQuestion again. Names are drawn without replacement, so once all nine have been asked
 * GenerateQuestion sets gameOver and starts ShowLevelPanel, which fills the level-complete panel
 * from the local counts, or from SkeletonScanL2.correct when SkeletonSystem.scan is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkeletonGenerateQuestionL2 : MonoBehaviour
{

    // CACHE.
    public static SkeletonGenerateQuestionL2 inst;
    public static int a = 0;
    public static int b = 0;
    public static int c = 0;

    //I keep all the questions in list randomQuestion 
    private List<string> randomQuestion = new List<string>();

    // TIMERS.
    public Slider sliderQuestion;


    // OBJECTS.
    GameObject ribs;
    GameObject scapula;
    GameObject thoracicvertebrae;
    GameObject femur;
    GameObject humerus;
    GameObject lumbarvertebrae;
    GameObject pelvis;
    GameObject tibia;
    GameObject certicalvertebrae;
    

    // SCORES TEXT.
    public Text performanceScore;
    public Text question;
    public Text correctText;
    public Text incorrectText;
    public Text yourScore;
    public Text correctScore;
    public Text incorrectScore;

    // POPUPS.
    public GameObject correctPopup;
    public GameObject incorrectPopup;
    public GameObject timeupPopup;

    // LEVEL COMPLETE PANEL. 
    public GameObject levelCompletePanel;

    // TOUCH BUTTON.
    public GameObject touchButton;

    // BODY PARTS GAME OBJECT.
    public GameObject bodyParts;

    // HOME BUTTON BAR (2ND) UNDER LEVEL COMPLETE PANEL. 
    public GameObject bar2BelowInHierarchy;

    // STAND ALONE BAR (1ST) OUTSIDE THE GAME PLAY SCENE.
    public GameObject bar1underGameScene;

    // _____ SCAN SYSTEM _____ 

    public GameObject scanButton;
    public GameObject scanImage;
    public GameObject scope;
    public Sprite ScanUnlockedSprite;

    // _____  _____  _____  _____  _____

    [HideInInspector]
    public GameObject prevPart;

    // Others.
    float correct;
    float incorrect;
    int randomElement;
    string questionToEnter;

    /// <summary>
    /// Set only by GenerateQuestion once the pool is empty, and cleared again on enable. While it
    /// is true, Update does nothing.
    /// </summary>
    public bool gameOver;

    /// <summary>
    /// Order matters here: the pool is cleared before refilling so that re-enabling does not
    /// duplicate names, and the counters are reset before GenerateQuestion highlights the first
    /// bone.
    /// </summary>
    void OnEnable()
    {
        SkeletonSystem.isScanUnLockedForLevel1 = false;
        c = 0;
        b = 1;
        inst = this;
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        GenerateQuestion();

    }

    void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);

        // Generate Question.
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = "" + 0;
        correctText.text = "" + 0;

        // _____ SCAN ________ SCAN ________ SCAN ________ SCAN ________ SCAN _____
        SkeletonScanL2.correct = 0;
        
    }

    void Start()
    {
       
    }

    void Update()
    {
        if (!gameOver)
        {
            // If time up then.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.20f;
            }
            else
            {
                // Conditions for time Up.
                if (randomQuestion.Count >= 0)
                {
                    prevPart.tag = "Incorrect";
                    incorrect++;
                    incorrectText.text = "" + incorrect;
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1.0f);
                    // Cancelling first gives each new popup a full second, so a pending close from
                    // an earlier popup cannot hide it early.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }

            // If user touches.
            if (!SkeletonSystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // This is a 3D raycast of up to 100 units, so the bones need 3D colliders.
                    // Hits on objects tagged neither Correct nor Incorrect are ignored with no
                    // penalty.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        // If user touches CORRECT GameObject.
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correct++;
                            correctText.text = "" + correct;
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            // Sets the sprite back to opaque white to undo the highlight that the
                            // stopped animation leaves behind.
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1.0f);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                        }

                        // If user touches WRONG GameObject.
                        else if (hit.collider.gameObject.tag == "Incorrect")
                        {
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1.0f);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                              // The miss is counted after GenerateQuestion runs. If that call
                              // ended the level, ShowLevelPanel reads the counts only after its
                              // one-second wait, so this miss is still included.
                              incorrect++;
                              incorrectText.text = "" + incorrect;
                        }

                    }
                }
            }


        }
    }

    // POPUP WRONG OR RIGHT.
    public void PopupClose()
    {
        // Hides all three feedback popups at once, whichever one is showing; each outcome
        // schedules this one second after showing its popup.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    // ADD ELEMENTS TO A LIST.

    public void AddElements()
    {

        // These strings must match the case labels in GenerateQuestion exactly, since that switch
        // maps each name to the scene object it highlights.
        randomQuestion.Add("RIBS");
        randomQuestion.Add("SCAPULA");
        randomQuestion.Add("THORACICVERTEBRAE");
        randomQuestion.Add("FEMUR");
        randomQuestion.Add("HUMERUS");
        randomQuestion.Add("LUMBARVERTEBRAE");
        randomQuestion.Add("PELVIS");
        randomQuestion.Add("TIBIA");
        randomQuestion.Add("CERVICALVERTEBRAE");
      
    }

    // GENERATE A RANDOM QUESTION
    public void GenerateQuestion()
    {

        // Nine calls ask each name once. The next call finds the list empty and ends the level.
        if (randomQuestion.Count  > 0)
        {
            // Reset time.
            sliderQuestion.value = 0f;

            // Set Random Element.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            // GameObject.Find looks the object up by scene name on every question and finds only
            // active objects. The trigger starts the highlight, the Correct tag makes the object
            // the click target, and prevPart records it for the reset in Update.
            switch (randomQuestion[randomElement])
            {

                case "RIBS":
                    ribs = GameObject.Find("ribs");
                    ribs.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ribs.tag = "Correct";
                    prevPart = ribs;
                    ribs.GetComponent<AudioSource>().Play();
                    break;

                case "SCAPULA":
                    scapula = GameObject.Find("scapula");
                    scapula.GetComponent<Animator>().SetTrigger("TurnItRed");
                    scapula.tag = "Correct";
                    prevPart = scapula;
                    scapula.GetComponent<AudioSource>().Play();
                    break;

                case "THORACICVERTEBRAE":
                    thoracicvertebrae = GameObject.Find("thoracicvertebrae");
                    thoracicvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    thoracicvertebrae.tag = "Correct";
                    prevPart = thoracicvertebrae;
                    thoracicvertebrae.GetComponent<AudioSource>().Play();
                    break;

                case "FEMUR":
                    femur = GameObject.Find("femur");
                    femur.GetComponent<Animator>().SetTrigger("TurnItRed");
                    femur.tag = "Correct";
                    prevPart = femur;
                    femur.GetComponent<AudioSource>().Play();
                    break;

                case "HUMERUS":
                    humerus = GameObject.Find("humerus");
                    humerus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    humerus.tag = "Correct";
                    prevPart = humerus;
                    humerus.GetComponent<AudioSource>().Play();
                    break;

                case "LUMBARVERTEBRAE":
                    lumbarvertebrae = GameObject.Find("lumbarvertebrae");
                    lumbarvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    lumbarvertebrae.tag = "Correct";
                    prevPart = lumbarvertebrae;
                    lumbarvertebrae.GetComponent<AudioSource>().Play();
                    break;

                case "PELVIS":
                    pelvis = GameObject.Find("pelvis");
                    pelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pelvis.tag = "Correct";
                    prevPart = pelvis;
                    pelvis.GetComponent<AudioSource>().Play();
                    break;

                case "TIBIA":
                    tibia = GameObject.Find("tibia");
                    tibia.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tibia.tag = "Correct";
                    prevPart = tibia;
                    tibia.GetComponent<AudioSource>().Play();
                    break;

                case "CERVICALVERTEBRAE":
                    certicalvertebrae = GameObject.Find("cervicalvertebrae");
                    certicalvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    certicalvertebrae.tag = "Correct";
                    prevPart = certicalvertebrae;
                    certicalvertebrae.GetComponent<AudioSource>().Play();
                    break;
                


            }
            // The name is removed only after the switch, because the switch reads it through
            // randomElement.
            randomQuestion.RemoveAt(randomElement);
            
        }

        // When all questions done.
        else
        {
            // With gameOver true and the slider left full, Update stops handling time-ups and
            // clicks.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;

        }
    


    } // GenerateQuestion().

    /// <summary>
    /// Waits one second so the last feedback popup can be seen, then swaps the play view for the
    /// level-complete panel.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);

        a = 1;
        bar1underGameScene.SetActive(false);


        if (!SkeletonSystem.scan)
        {
            // The scan button gets its unlocked sprite only after a round played outside scan
            // mode.
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Awards five points per correct answer. For example, 7 correct and 2 incorrect show
            // 35 points and about 77.8%.
            yourScore.text = (correct * 5) + "";
            correctScore.text = correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (correct / (correct + incorrect)) * 100 + "%";
        }

        if (SkeletonSystem.scan)
        {
            // Scan mode scores from SkeletonScanL2.correct but still uses this class's incorrect
            // count.
            yourScore.text = (SkeletonScanL2.correct * 5) + "";
            correctScore.text = SkeletonScanL2.correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (SkeletonScanL2.correct / (SkeletonScanL2.correct + incorrect)) * 100 + "%";
        }

        scanImage.SetActive(false);
        scope.SetActive(false);

        // Clears only the on-screen counters; the counts themselves are zeroed by the next
        // OnEnable.
        incorrectText.text = "" + 0;
        correctText.text = "" + 0;
    }
}
