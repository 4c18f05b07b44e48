/*
 * Runs the level 4 identification quiz over six named ducts and organs. Each question highlights
 * the matching scene object, tags it "Correct" and starts a slider timer. Before anything else,
 * OnEnable switches the scan screen's parts and Bar1 back on when its completion panel is not
 * showing. It then refills the list and resets the counters, and GenerateQuestion draws and
 * removes a random name so each is asked once. Update fills the timer and scores clicks outside
 * scan mode, DigestiveScanL4 scores scan hits through inst, and an empty list leads to
 * ShowLevelPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Digestive generate question. (level 4)
/// </summary>
public class DigestiveGenerateQuestionL4 : MonoBehaviour
{

    /// <summary>
    /// Set in OnEnable so DigestiveScanL4 can reach prevPart, the popups and GenerateQuestion.
    /// </summary>
    public static DigestiveGenerateQuestionL4 inst;
    public static int a, b;
    public Slider sliderQuestion;


    GameObject commonbileduct;
    GameObject commonhepaticduct;

    GameObject cysticduct;

    GameObject gallbladder;

    GameObject lefthepaticduct;
    GameObject righthepaticduct;

    GameObject clavicle;
    GameObject radius;
    GameObject humerus;
    GameObject phalangeshand;
    GameObject scapula;
    GameObject metarcarpals;
    GameObject femur;
    GameObject temp;

    /// <summary>
    /// Names still to be asked this round; each draw removes one, and an empty list ends the level.
    /// </summary>
    [SerializeField]
    private List<string> randomQuestion = new List<string>();
    public Text performanceScore;

    public Text question, correctText, incorrectText, yourScore, correctScore, incorrectScore;

    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton, bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;

    public Sprite ScanUnlockedSprite;


    /// <summary>
    /// Object tagged "Correct" for the current question; every answer path untags it, stops its
    /// animation and whitens its sprite before the next draw.
    /// </summary>
    [HideInInspector] public GameObject prevPart;

    /// <summary>
    /// Floats, so the performance figure in ShowLevelPanel keeps its fraction.
    /// </summary>
    float correct = 0, incorrect = 0;

    int randomElement;

    string questionToEnter;

    public bool gameOver = false;

    /// <summary>
    /// Each enable restarts the level. The first block walks a fixed path down from the active
    /// Canvas with Transform.Find, which also finds inactive children; Transform.Find returns null
    /// for a missing name, so a renamed object on the path makes the walk throw.
    /// </summary>
    void OnEnable()
    {
        // The scan parts and Bar1 are switched back on only while the scan completion panel is
        // hidden, so a result screen already showing is left as it is.
        if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform
           .Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf == false)
        {
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform
           .Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform
            .Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform
           .Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Digestive System Panel").transform
            .Find("DigestiveGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }

        }

        b = 1;
        inst = this;
        // Clearing before AddElements keeps repeated enables from duplicating names.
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
        // Resets the scan-mode hit count that ShowLevelPanel reads when DigestiveSystem.scan is
        // set.
        DigestiveScanL4.correct = 0;
    }

    void Start()
    {
    }

    void Update()
    {
        if (!gameOver)
        {
            // Timer: the slider grows by 0.2 per second, so from 0 it passes 0.98 after about 4.9
            // seconds, and the question then counts as a miss.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                sliderQuestion.GetComponent<Slider>().value = sliderQuestion.GetComponent<Slider>().value + Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                // Untags the old part before GenerateQuestion tags a new one, so it cannot score
                // again.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect = incorrect + 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                // Cancelling first leaves a single pending close, timed one second from the newest
                // popup.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();

            }

            if (!DigestiveSystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // Only 3D colliders within 100 units count; clicks on empty space are ignored.
                    if (Physics.Raycast(ray, out hit, 100f))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {

                            correctText.text = (correct = correct + 1).ToString();
                            // Must run before GenerateQuestion, because that call points prevPart
                            // at the next part, which would otherwise lose its "Correct" tag here.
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
                            // Counted after the next draw; on the last question it still lands
                            // before ShowLevelPanel reads it, since that coroutine waits one
                            // second.
                            incorrectText.text = (incorrect = incorrect + 1).ToString();

                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Hides all three result popups; it is invoked one second after any of them opens.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }


    public void AddElements()
    {
        randomQuestion.Add("COMMON BILE DUCT");
        randomQuestion.Add("COMMON HEPATIC DUCT");
        randomQuestion.Add("CYSTIC DUCT");
        randomQuestion.Add("GALL BLADDER");
        randomQuestion.Add("LEFT HEPATIC DUCT");
        randomQuestion.Add("RIGHT HEPATIC DUCT");

    }

    /// <summary>
    /// Resets the slider, draws a random remaining name, shows it, then highlights, tags and sounds
    /// the matching object before removing the name from the list.
    /// </summary>
    public void GenerateQuestion()
    {

        if (randomQuestion.Count > 0)
        {

            sliderQuestion.value = 0;

            // The int overload of Random.Range excludes the upper bound: with 6 names left the
            // index is 0 to 5.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];




            switch (randomQuestion[randomElement])
            {
                case "COMMON BILE DUCT":
                    // GameObject.Find returns only active objects, so the named part must be
                    // active in the scene.
                    commonbileduct = GameObject.Find("common-bile-duct");
                    Debug.LogError("Line1");
                    Debug.LogError(commonbileduct.name);
                    commonbileduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    Debug.LogError("Line2");

                    commonbileduct.tag = "Correct";

                    Debug.LogError("Line3");

                    prevPart = commonbileduct;


                    Debug.LogError("Line4");

                    commonbileduct.GetComponent<AudioSource>().Play();
                    Debug.LogError("Line5");

                    break;
                case "COMMON HEPATIC DUCT":
                    commonhepaticduct = GameObject.Find("common-hepatic-duct");
                    commonhepaticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    commonhepaticduct.tag = "Correct";
                    prevPart = commonhepaticduct;
                    commonhepaticduct.GetComponent<AudioSource>().Play();
                    break;
                case "CYSTIC DUCT":
                    cysticduct = GameObject.Find("cystic-duct");
                    cysticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cysticduct.tag = "Correct";
                    prevPart = cysticduct;
                    cysticduct.GetComponent<AudioSource>().Play();
                    break;
                case "GALL BLADDER":
                    gallbladder = GameObject.Find("gall-bladder");
                    gallbladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gallbladder.tag = "Correct";
                    prevPart = gallbladder;
                    gallbladder.GetComponent<AudioSource>().Play();
                    break;
                case "LEFT HEPATIC DUCT":
                    lefthepaticduct = GameObject.Find("left-hepatic-duct");
                    lefthepaticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    lefthepaticduct.tag = "Correct";
                    prevPart = lefthepaticduct;
                    lefthepaticduct.GetComponent<AudioSource>().Play();
                    break;
                case "RIGHT HEPATIC DUCT":
                    righthepaticduct = GameObject.Find("right-hepatic-duct");
                    righthepaticduct.GetComponent<Animator>().SetTrigger("TurnItRed");
                    righthepaticduct.tag = "Correct";
                    prevPart = righthepaticduct;
                    righthepaticduct.GetComponent<AudioSource>().Play();
                    break;

            }
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // No names are left: gameOver halts Update immediately, and the results follow after
            // one second.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }

    /// <summary>
    /// Hides the parts, shows the completion panel and writes the scores, each correct answer worth
    /// 5. Outside scan mode, 4 correct and 2 incorrect over the 6 questions give a score of 20 and
    /// a performance of 66.66667%. In scan mode the hits come from DigestiveScanL4.correct, while
    /// incorrect counts only time-ups.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Only a level finished outside scan mode unlocks scanning and swaps the scan button
        // sprite.
        if (!DigestiveSystem.scan)
        {
            DigestiveSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5f).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // If both counts are zero, the float division gives NaN rather than throwing.
            performanceScore.text = (correct / (correct + incorrect) * 100f) + "%";

        }


        if (DigestiveSystem.scan)
        {
            yourScore.text = (DigestiveScanL4.correct * 5f).ToString();
            correctScore.text = DigestiveScanL4.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (DigestiveScanL4.correct / (DigestiveScanL4.correct + incorrect) * 100f) + "%";
        }
        scanImage.SetActive(false);

        scope.SetActive(false);

        // Clears the live counters on screen; the completion panel keeps the final figures.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
