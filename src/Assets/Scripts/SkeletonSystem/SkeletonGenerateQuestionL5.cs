/*
 * Runs the timed level 5 bone quiz over six trunk bones in the same way as level 4. OnEnable first
 * makes sure the scan screen's body parts and bar are active unless its level-complete panel is
 * showing. It then fills randomQuestion and asks the first question. GenerateQuestion highlights
 * the named scene part, tags it "Correct" and stores it in prevPart. Update runs the slider timer
 * and, outside scan mode, judges clicks. SkeletonScanL5 scores scan-mode hits through the static
 * inst. Once all six names are used, ShowLevelPanel shows the results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkeletonGenerateQuestionL5 : MonoBehaviour
{
    /// <summary>
    /// Set on each enable; SkeletonScanL5 uses it to reach prevPart, the popups and
    /// GenerateQuestion.
    /// </summary>
    public static SkeletonGenerateQuestionL5 inst;
    /// <summary>
    /// Names still to ask; each is removed when used, so a run has exactly six questions.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    static public int a;
    static public int b;
    public Slider sliderQuestion;
    private GameObject pelvis, ribs, lumbarvertebrae, manubrium, sternum, cervicalvertebrae;
    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton, bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;
    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// Floats so the ratio in ShowLevelPanel is not cut to 0 by integer division: 4 / 6 gives
    /// 0.666….
    /// </summary>
    float correct = 0, incorrect = 0;

    int randomElement;
    string questionToEnter;

    public bool gameOver = false;

    private void OnEnable()
    {
        // The whole path from "Canvas" down must exist, or this line throws.
        // GameObject.Find("Canvas") sees only an active Canvas. If the level-complete panel is
        // already showing, the scan screen is left as it is.
        if(!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay")
            .transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf)
        {
            // Re-activates the scan screen's body parts, so a level run again after the scan
            // screen was hidden starts with its parts visible.
            if(!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay")
            .transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay")
            .transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            // The bar under the scan screen is restored the same way.
            if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay")
            .transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Skeleton System Panel").transform.Find("SkeletonGamePlay")
            .transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }

           
        }

        b = 1;
        inst = this;
        // Clearing before AddElements keeps the list at six names on every enable.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        GenerateQuestion();
    }

    private void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);

        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        // The scan-mode count is reset here because ShowLevelPanel uses it as the correct total in
        // scan mode.
        SkeletonScanL5.correct = 0;
    }

    // Use this for initialization
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {

        if (gameOver == false)
        {
            // At 0.2 per second the slider passes 0.98 after about 4.9 seconds, and then the
            // question times out.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }

            else if (randomQuestion.Count >= 0)
            {
                // A time-out is a miss. GenerateQuestion sets the slider back to 0, so this branch
                // runs only once per question.
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                // Dropping any earlier close timer keeps a new popup up for a full second.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();
            }


            // Clicks in scan mode are scored by SkeletonScanL5 instead.
            if (!SkeletonSystem.scan)
            {
            if(Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                // The first collider within 100 units on any layer decides the answer.
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.tag == "Correct")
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

                    else if (hit.collider.gameObject.tag == "Incorrect")
                    {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        incorrectPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        // The count rises after the next question is drawn. On the last question
                        // ShowLevelPanel still reads it, since it waits one second first.
                        GenerateQuestion();
                        incorrectText.text = (++incorrect).ToString();
                    }
                }


            }
            }
        }


    }

    /// <summary>
    /// Closes whichever popup is open, one second after the latest answer or time-out.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Each string must equal a case label below. "BODY OF STERNUM" is the shown text, while the
    /// scene object looked up for it is "sternum".
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("PELVIS");
        randomQuestion.Add("RIBS");
        randomQuestion.Add("LUMBARVERTEBRAE");
        randomQuestion.Add("MANUBRIUM");
        randomQuestion.Add("BODY OF STERNUM");
        randomQuestion.Add("CERVICAL VERTEBRAE");
    }

    /// <summary>
    /// Picks a remaining name at random, highlights and tags its part, then removes it. With
    /// nothing left it ends the level instead.
    /// </summary>
    public void GenerateQuestion()
    {

        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;

            // Integer Range excludes the upper bound, so with 6 left the index is 0 to 5.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "PELVIS":
                    // Only active objects are found, so each named part must be active in the
                    // scene when asked.
                    pelvis = GameObject.Find("pelvis");
                    pelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pelvis.tag = "Correct";
                    prevPart = pelvis;
                    pelvis.GetComponent<AudioSource>().Play();
                    break;
                
                case "RIBS":
                    ribs = GameObject.Find("ribs");
                    ribs.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ribs.tag = "Correct";
                    prevPart = ribs;
                    ribs.GetComponent<AudioSource>().Play();
                    break;
                case "LUMBARVERTEBRAE":
                    lumbarvertebrae = GameObject.Find("lumbarvertebrae");
                    lumbarvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    lumbarvertebrae.tag = "Correct";
                    prevPart = lumbarvertebrae;
                    lumbarvertebrae.GetComponent<AudioSource>().Play();
                    break;

                case "MANUBRIUM":
                    manubrium = GameObject.Find("manubrium");
                    manubrium.GetComponent<Animator>().SetTrigger("TurnItRed");
                    manubrium.tag = "Correct";
                    prevPart = manubrium;
                    manubrium.GetComponent<AudioSource>().Play();
                    break;
                case "BODY OF STERNUM":
                    sternum = GameObject.Find("sternum");
                    sternum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sternum.tag = "Correct";
                    prevPart = sternum;
                    sternum.GetComponent<AudioSource>().Play();
                    break;
                case "CERVICAL VERTEBRAE":
                    cervicalvertebrae = GameObject.Find("cervicalvertebrae");
                    cervicalvertebrae.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cervicalvertebrae.tag = "Correct";
                    prevPart = cervicalvertebrae;
                    cervicalvertebrae.GetComponent<AudioSource>().Play();
                    break;


            }

            // Removing after use means no name repeats. After two questions, four remain.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // The results appear a second later. Meanwhile gameOver stops the timer and clicks,
            // and the slider is shown full.
            StartCoroutine(ShowLevelPanel());

            gameOver = true;
            sliderQuestion.value = 1;
        }

    }
    /// <summary>
    /// Waits one second, swaps the play area for the level-complete panel, sets the static a to 1
    /// and fills in the score fields.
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
            // Normal mode: five points per correct answer, and the scan button shows its unlocked
            // sprite. For example, 4 correct and 2 incorrect give 20 points and 66.66…%.
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
        }


        if (SkeletonSystem.scan)
        {
            // Scan mode: the correct count comes from SkeletonScanL5, and misses come from
            // time-outs counted here.
            yourScore.text = (SkeletonScanL5.correct * 5).ToString();
            correctScore.text = (SkeletonScanL5.correct).ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((SkeletonScanL5.correct / (SkeletonScanL5.correct + incorrect)) * 100).ToString() + "%";

        }

        scanImage.SetActive(false);
        scope.SetActive(false);
        // Resets the in-game counters to 0 for the next run.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
