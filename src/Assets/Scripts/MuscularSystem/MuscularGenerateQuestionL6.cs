/*
 * Runs a timed quiz on eight back and side muscles. Each round draws an unused name at random,
 * finds the scene part with the matching hyphenated name, and triggers its red flash, its sound
 * and its "Correct" tag. Update fills a slider as the countdown and tests clicks with a physics
 * raycast. Any result (right, wrong or timeout) resets the highlighted part, shows a popup for one
 * second and draws again. OnEnable rebuilds the list and clears the counters on every activation.
 * Once the list is exhausted, input stops and a coroutine shows the completion panel, using click
 * totals or the scan count kept in MuscularScanL6.
 */
using System;
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MuscularGenerateQuestionL6 : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently enabled instance so other code can reach the running quiz
    /// statically.
    /// </summary>
    public static MuscularGenerateQuestionL6 inst;
    public Slider sliderQuestion;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Set to 1 by this class (b in OnEnable, a in ShowLevelPanel) but not read here.
    /// </summary>
    public static int a, b;

    //Stop animation for Correct Part
    GameObject deltoid;
     GameObject externaloblique;
     GameObject fasciathor;
     GameObject infraspinatus;
     GameObject internaloblique;
     GameObject latissimusdorsi;
     GameObject teresmajor;
     GameObject trapezius;

    //Texts
    public Text performanceScore;
    public Text question;
    public Text correctText;
    public Text incorrectText;
    public Text yourScore;
    public Text correctScore;
    public Text incorrectScore;

    //GameObjects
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

    //Sprite
    public Sprite ScanUnlockedSprite;
   
    //float
    float correct, incorrect;

    //int
    int randomElement;

    //string
    string questionToEnter;

    //bool
    public bool gameOver;

    /// <summary>
    /// Names not yet asked. Each draw removes one, so the eight entries give eight rounds.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    // Use this for initializationS

    void OnEnable()
    {
        b = 1;
        inst = this;
        // OnEnable repeats on each activation. Clearing first keeps a replay from stacking a
        // second set of eight names.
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
        // Reset because the completion panel shows this scan-mode count when scanning is on.
        MuscularScanL6.correct = 0;
    }

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (gameOver == false)
        {
            // The slider grows by 0.2 per second. From 0 it passes 0.98 after about 4.9 seconds,
            // which ends the round as a timeout.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                // Timeout: the target is demoted, a miss is counted, and a new draw sets the
                // slider back to 0.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect += 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                // Without this, the part could stay tinted at whatever colour the animation had
                // reached when it was stopped.
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // A fresh one-second close replaces any pending one, so an earlier timer cannot
                // cut this popup short.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();
            }

            // Clicks only count when scanning is off. With scanning on, the end panel reads
            // MuscularScanL6.correct instead.
            if (MuscularSystem.scan == false && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // A 3D raycast of up to 100 units. Nothing happens on a miss or on a hit with some
                // other tag.
                if (Physics.Raycast(Ray, out hit, 100))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // Must run before GenerateQuestion, since that call points prevPart at the
                        // new target.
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
                        // The miss is added after the next draw. On the final round it still
                        // shows, because the panel reads it only after its one-second wait.
                        incorrectText.text = (incorrect += 1).ToString();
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

    //Add All the Questions in the List
    public void AddElements()
    {
        // Every entry must match a case label in GenerateQuestion character for character, or its
        // round would light up no part.
        randomQuestion.Add("DELTOID");
        randomQuestion.Add("EXTERNAL OBLIQUE");
        randomQuestion.Add("FASCIA THORACOLUMBALIS");
        randomQuestion.Add("INFRASPINATUS");
        randomQuestion.Add("INTERNAL OBLIQUE");
        randomQuestion.Add("LATISSIMUS DORSI");
        randomQuestion.Add("TERES MAJOR");
        randomQuestion.Add("TRAPEZIUS");

    }

   //Generate Questions
    public void GenerateQuestion()
    {
        // With names left, the next one is drawn. With none left, the level ends.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range never returns its upper bound. With 8 names left the index
            // is 0 to 7.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            

            switch (randomQuestion[randomElement])
            {
                case "DELTOID":
                    // GameObject.Find skips inactive objects. If the named part is absent or
                    // inactive, GetComponent on the null result throws.
                    deltoid = GameObject.Find("deltoid");
                    deltoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = deltoid;
                    // Only the object carrying this tag scores when clicked, which makes it the
                    // single right answer.
                    deltoid.tag = "Correct";
                    deltoid.GetComponent<AudioSource>().Play();
                    break;
                case "EXTERNAL OBLIQUE":
                    externaloblique = GameObject.Find("external-oblique");
                    externaloblique.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = externaloblique;
                    externaloblique.tag = "Correct";
                    externaloblique.GetComponent<AudioSource>().Play();
                    break;
                case "FASCIA THORACOLUMBALIS":
                    // The scene object name is the full hyphenated form of the question text.
                    fasciathor = GameObject.Find("fascia-thoracolumbalis");
                    fasciathor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = fasciathor;
                    fasciathor.tag = "Correct";
                    fasciathor.GetComponent<AudioSource>().Play();
                    break;
                case "INFRASPINATUS":
                    infraspinatus = GameObject.Find("infraspinatus");
                    infraspinatus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = infraspinatus;
                    infraspinatus.tag = "Correct";
                    infraspinatus.GetComponent<AudioSource>().Play();
                    break;
                case "INTERNAL OBLIQUE":
                    internaloblique = GameObject.Find("internal-oblique");
                    internaloblique.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = internaloblique;
                    internaloblique.tag = "Correct";
                    internaloblique.GetComponent<AudioSource>().Play();
                    break;
                case "LATISSIMUS DORSI":
                    latissimusdorsi = GameObject.Find("latissimus-dorsi");
                    latissimusdorsi.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = latissimusdorsi;
                    latissimusdorsi.tag = "Correct";
                    latissimusdorsi.GetComponent<AudioSource>().Play();
                    break;
                case "TERES MAJOR":
                    teresmajor = GameObject.Find("teres-major");
                    teresmajor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = teresmajor;
                    teresmajor.tag = "Correct";
                    teresmajor.GetComponent<AudioSource>().Play();
                    break;
                case "TRAPEZIUS":
                    trapezius = GameObject.Find("trapezius");
                    trapezius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = trapezius;
                    trapezius.tag = "Correct";
                    trapezius.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the used name guarantees no repeats in this run.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // Because gameOver blocks Update, this branch and the coroutine run once per
            // activation. The full slider signals that the countdown has finished.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // Waiting one second lets the final result popup show before the panel covers the scene.
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        if (MuscularSystem.scan == false)
        {
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer scores 5. For example, 6 correct and 2 missed show 30 points and
            // 6 / 8 × 100 = 75%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100 + "%");
        }
        if (MuscularSystem.scan == true)
        {
            // In scan mode the correct count comes from MuscularScanL6, paired with this class's
            // timeout misses.
            yourScore.text = (MuscularScanL6.correct * 5).ToString();
            correctScore.text = MuscularScanL6.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL6.correct / (MuscularScanL6.correct + incorrect)) * 100 + "%");
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        // The on-screen tallies return to 0 ready for the next run.
        correctText.text = 0.ToString();
    }


}
