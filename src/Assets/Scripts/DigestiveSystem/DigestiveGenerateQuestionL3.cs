/*
 * Runs the level 3 identification quiz. Each question names one of seven fixed parts, highlights
 * the matching scene object and tags it "Correct", while a slider fills as a timer. OnEnable
 * refills the name list and resets the counters. GenerateQuestion then draws and removes a random
 * name, so each part is asked once per round. Update advances the timer and, outside scan mode,
 * scores clicks by the tag of the object hit; in scan mode DigestiveScanL3 scores hits through
 * inst and prevPart. When the list runs out, ShowLevelPanel shows the results one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Digestive generate question. (level 3)
/// </summary>
public class DigestiveGenerateQuestionL3 : MonoBehaviour
{

    /// <summary>
    /// Set in OnEnable so DigestiveScanL3 can reach prevPart, the popups and GenerateQuestion.
    /// </summary>
    public static DigestiveGenerateQuestionL3 inst;
    public static int a, b;
    public Slider sliderQuestion;

    GameObject pyloricspinchter;
    GameObject pylorus;
    GameObject rugae;
    GameObject duodenum;
    GameObject cardiacspinchter;
    GameObject body;
    GameObject esophagus;


    /// <summary>
    /// Names still to be asked this round; GenerateQuestion removes each name it uses, and an empty
    /// list ends the level.
    /// </summary>
    [SerializeField]
    private List<string> randomQuestion = new List<string>();
    public Text performanceScore;

    public Text question, correctText, incorrectText, yourScore, correctScore, incorrectScore;

    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton, bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;

    public Sprite ScanUnlockedSprite;


    /// <summary>
    /// Object tagged "Correct" for the current question; every answer path sets it back to
    /// "Incorrect", stops its animation and turns its sprite white before the next question is
    /// drawn.
    /// </summary>
    [HideInInspector] public GameObject prevPart;

    /// <summary>
    /// Kept as floats so the performance division in ShowLevelPanel is not integer division.
    /// </summary>
    float correct = 0, incorrect = 0;

    int randomElement;

    string questionToEnter;

    public bool gameOver = false;

    /// <summary>
    /// Runs on each enable, so reopening the level restarts it with a full list and zero counts;
    /// inst must be set before a scan hit can reach this object.
    /// </summary>
    void OnEnable()
    {
        b = 1;
        inst = this;
        // Clearing first keeps repeated enables from stacking a second copy of each name.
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
        DigestiveScanL3.correct = 0;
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
                // Untags the highlighted part before GenerateQuestion tags the next one, so the
                // old part can no longer score.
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

                    // Only 3D colliders within 100 units are hit; a click on empty space changes
                    // nothing.
                    if (Physics.Raycast(ray, out hit, 100f))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {

                            correctText.text = (correct = correct + 1).ToString();
                            // This reset must come before GenerateQuestion, which points prevPart
                            // at the new part; reversing the order would untag the new target.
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
                            // Counted after the next question is drawn; on the last question the
                            // count still lands before ShowLevelPanel reads it, because that
                            // coroutine waits one second first.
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
        randomQuestion.Add("PYLORIC SPINCHTER");
        randomQuestion.Add("PYLORUS");
        randomQuestion.Add("RUGAE");
        randomQuestion.Add("DUODENUM");
        randomQuestion.Add("CARDIAC SPINCHTER");
        randomQuestion.Add("BODY");
        randomQuestion.Add("ESOPHAGUS");
    }

    /// <summary>
    /// Resets the slider to 0, picks a random index and shows that name. It then highlights and
    /// tags the matching object, plays its sound and removes the name. Random.Range with int bounds
    /// excludes the upper bound, so with 7 names left the index is 0 to 6.
    /// </summary>
    public void GenerateQuestion()
    {

        if (randomQuestion.Count > 0)
        {

            sliderQuestion.value = 0;

            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "PYLORIC SPINCHTER":
                    // GameObject.Find returns only active objects, so the part named here must be
                    // active in the scene.
                    pyloricspinchter = GameObject.Find("pyloric-spinchter");
                    pyloricspinchter.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pyloricspinchter.tag = "Correct";
                    prevPart = pyloricspinchter;
                    pyloricspinchter.GetComponent<AudioSource>().Play();
                    break;
                case "PYLORUS":
                    pylorus = GameObject.Find("pylorus");
                    pylorus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pylorus.tag = "Correct";
                    prevPart = pylorus;
                    pylorus.GetComponent<AudioSource>().Play();
                    break;
                case "RUGAE":
                    rugae = GameObject.Find("rugae");
                    rugae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rugae.tag = "Correct";
                    prevPart = rugae;
                    rugae.GetComponent<AudioSource>().Play();
                    break;
                case "DUODENUM":
                    duodenum = GameObject.Find("duodenum");
                    duodenum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    duodenum.tag = "Correct";
                    prevPart = duodenum;
                    duodenum.GetComponent<AudioSource>().Play();
                    break;
                case "CARDIAC SPINCHTER":
                    cardiacspinchter = GameObject.Find("cardiac-spinchter");
                    cardiacspinchter.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cardiacspinchter.tag = "Correct";
                    prevPart = cardiacspinchter;
                    cardiacspinchter.GetComponent<AudioSource>().Play();
                    break;
                case "BODY":
                    body = GameObject.Find("body");
                    body.GetComponent<Animator>().SetTrigger("TurnItRed");
                    body.tag = "Correct";
                    prevPart = body;
                    body.GetComponent<AudioSource>().Play();
                    break;
                case "ESOPHAGUS":
                    esophagus = GameObject.Find("esophagus");
                    esophagus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    esophagus.tag = "Correct";
                    prevPart = esophagus;
                    esophagus.GetComponent<AudioSource>().Play();
                    break;



            }
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // No names are left: gameOver stops Update at once, and the results appear a second
            // later.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }

    /// <summary>
    /// Hides the parts, shows the completion panel and fills in the scores, each correct answer
    /// worth 5. Outside scan mode, 5 correct and 2 incorrect over the 7 questions give a score of
    /// 25 and a performance of 71.42857%. In scan mode the hits come from DigestiveScanL3.correct,
    /// while incorrect counts only time-ups.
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
            yourScore.text = (DigestiveScanL3.correct * 5f).ToString();
            correctScore.text = DigestiveScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (DigestiveScanL3.correct / (DigestiveScanL3.correct + incorrect) * 100f) + "%";
        }
        scanImage.SetActive(false);

        scope.SetActive(false);

        // Clears the live counters on screen; the completion panel keeps the final figures.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
