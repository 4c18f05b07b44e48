/*
 * Runs a timed quiz on eight skull bones and the cervical vertebrae. Each question shows a name,
 * triggers a highlight on the matching scene object and tags it "Correct", and the player must
 * click it before the slider fills. OnEnable rebuilds the nine-name pool, zeroes the counts and
 * asks the first question. Update advances the timer and judges clicks, and every outcome resets
 * prevPart and asks again. After the last name, GenerateQuestion sets gameOver and ShowLevelPanel
 * shows the results, using SkeletonScanL3.correct in place of the local correct count when
 * SkeletonSystem.scan is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkeletonGenerateQuestionL3 : MonoBehaviour
{

    // CACHE.
    public static SkeletonGenerateQuestionL3 inst;
    public static int a = 0;
    public static int b = 0;

    //I keep all the questions in list randomQuestion 
    private List<string> randomQuestion = new List<string>();

    // TIMERS.
    public Slider sliderQuestion;


    // OBJECTS.
    GameObject frontal;
    GameObject zygomatic;
    GameObject temporal;
    GameObject parietal;
    GameObject mandible;
    GameObject nascal;
    GameObject sphenoid;
    GameObject maxilla;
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
    /// Becomes true only when GenerateQuestion runs out of names. From then on, Update skips timing
    /// and clicks until the next enable.
    /// </summary>
    public bool gameOver;

    /// <summary>
    /// Clears the pool before AddElements so that repeated enables never hold duplicate names, then
    /// resets the counts before the first question is highlighted.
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
        SkeletonScanL3.correct = 0;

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
                    // Drops any close that is still pending so the popup just shown stays up for a
                    // full second.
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
                    // Physics.Raycast only hits 3D colliders within 100 units. Objects tagged
                    // neither Correct nor Incorrect are ignored, costing nothing.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        // If user touches CORRECT GameObject.
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correct++;
                            correctText.text = "" + correct;
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            // Opaque white replaces the tint left by the stopped highlight
                            // animation.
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
                            // Counting after GenerateQuestion still works on the last question:
                            // ShowLevelPanel waits one second before reading incorrect.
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
        // Hides every feedback popup; it is scheduled one second after any popup appears.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    // ADD ELEMENTS TO A LIST.

    public void AddElements()
    {

        // These names, spaces included, must equal the case labels in GenerateQuestion; the switch
        // maps them to scene objects whose names use underscores or single words.
        randomQuestion.Add("FRONTAL BONE");
        randomQuestion.Add("ZYGOMATIC BONE");
        randomQuestion.Add("TEMPORAL BONE");
        randomQuestion.Add("PARIETAL BONE");
        randomQuestion.Add("MANDIBLE");
        randomQuestion.Add("NASAL BONE");
        randomQuestion.Add("SPHENOID BONE");
        randomQuestion.Add("MAXILLA");
        randomQuestion.Add("CERVICAL VERTEBRAE");

    }

    // GENERATE A RANDOM QUESTION
    public void GenerateQuestion()
    {

        // Draws one remaining name, highlights its bone and removes the name. The call after the
        // ninth question ends the level.
        if (randomQuestion.Count > 0)
        {
            // Reset time.
            sliderQuestion.value = 0f;

            // Set Random Element.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            // Each case finds the bone by its scene name (only active objects can be found), fires
            // its highlight trigger, makes it the Correct target, records it in prevPart and plays
            // its AudioSource.
            switch (randomQuestion[randomElement])
            {

                case "FRONTAL BONE":
                    frontal = GameObject.Find("frontal_bone");
                    frontal.GetComponent<Animator>().SetTrigger("TurnItRed");
                    frontal.tag = "Correct";
                    prevPart = frontal;
                    frontal.GetComponent<AudioSource>().Play();
                    break;

                case "ZYGOMATIC BONE":
                    zygomatic = GameObject.Find("zygomatic");
                    zygomatic.GetComponent<Animator>().SetTrigger("TurnItRed");
                    zygomatic.tag = "Correct";
                    prevPart = zygomatic;
                    zygomatic.GetComponent<AudioSource>().Play();
                    break;

                case "TEMPORAL BONE":
                    temporal = GameObject.Find("temporal");
                    temporal.GetComponent<Animator>().SetTrigger("TurnItRed");
                    temporal.tag = "Correct";
                    prevPart = temporal;
                    temporal.GetComponent<AudioSource>().Play();
                    break;

                case "PARIETAL BONE":
                    parietal = GameObject.Find("parietal_bone");
                    parietal.GetComponent<Animator>().SetTrigger("TurnItRed");
                    parietal.tag = "Correct";
                    prevPart = parietal;
                    parietal.GetComponent<AudioSource>().Play();
                    break;

                case "MANDIBLE":
                    mandible = GameObject.Find("mandible");
                    mandible.GetComponent<Animator>().SetTrigger("TurnItRed");
                    mandible.tag = "Correct";
                    prevPart = mandible;
                    mandible.GetComponent<AudioSource>().Play();
                    break;

                case "NASAL BONE":
                    nascal = GameObject.Find("nasal_bone");
                    nascal.GetComponent<Animator>().SetTrigger("TurnItRed");
                    nascal.tag = "Correct";
                    prevPart = nascal;
                    nascal.GetComponent<AudioSource>().Play();
                    break;

                case "SPHENOID BONE":
                    sphenoid = GameObject.Find("sphenoid_bone");
                    sphenoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sphenoid.tag = "Correct";
                    prevPart = sphenoid;
                    sphenoid.GetComponent<AudioSource>().Play();
                    break;

                case "MAXILLA":
                    maxilla = GameObject.Find("maxilla");
                    maxilla.GetComponent<Animator>().SetTrigger("TurnItRed");
                    maxilla.tag = "Correct";
                    prevPart = maxilla;
                    maxilla.GetComponent<AudioSource>().Play();
                    break;

                case "CERVICAL VERTEBRAE":
                    certicalvertebrae = GameObject.Find("cervicalvertebrae");
                    certicalvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    certicalvertebrae.tag = "Correct";
                    prevPart = certicalvertebrae;
                    certicalvertebrae.GetComponent<AudioSource>().Play();
                    break;

            }
            // The name is removed only after the switch, because the switch still reads it by
            // index.
            randomQuestion.RemoveAt(randomElement);

        }

        // When all questions done.
        else
        {
            // Setting gameOver and filling the slider stops Update from timing or judging anything
            // further this round.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;

        }



    } // GenerateQuestion().

    /// <summary>
    /// After a one-second pause for the final popup, it hides the bones and opens the
    /// level-complete panel with its home bar.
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
            // Only rounds played outside scan mode switch the scan button to its unlocked sprite.
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Awards five points per correct answer. For example, 9 correct and 0 incorrect show
            // 45 points and 100%.
            yourScore.text = (correct * 5) + "";
            correctScore.text = correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (correct / (correct + incorrect)) * 100 + "%";
        }

        if (SkeletonSystem.scan)
        {
            // Scan-mode results take the correct count from SkeletonScanL3 and the incorrect count
            // from this class.
            yourScore.text = (SkeletonScanL3.correct * 5) + "";
            correctScore.text = SkeletonScanL3.correct + "";
            incorrectScore.text = incorrect + "";
            performanceScore.text = (SkeletonScanL3.correct / (SkeletonScanL3.correct + incorrect)) * 100 + "%";
        }

        scanImage.SetActive(false);
        scope.SetActive(false);

        // Clears the in-game counter text; the counts themselves reset on the next OnEnable.
        incorrectText.text = "" + 0;
        correctText.text = "" + 0;
    }

}
