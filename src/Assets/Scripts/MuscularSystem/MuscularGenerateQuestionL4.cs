/*
 * Runs a timed quiz on arm muscles: each round it picks one not-yet-asked name at random, shows
 * it, and finds the scene part with the matching name. It makes that part flash red, plays its
 * sound and tags it "Correct". In Update, a slider fills as a countdown. A click on the correct
 * part, a click on a wrong part, or the timer running out each closes the round: the part is
 * reset, a popup shows for one second, and the next question is drawn. OnEnable rebuilds the list
 * of ten names and resets the counters, so each activation is a fresh run. When the list is empty,
 * play stops and a coroutine fills in the level-complete panel, using either the click counts or
 * the scan-mode count in MuscularScanL4.
 */
using System;
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MuscularGenerateQuestionL4 : MonoBehaviour
{
    /// <summary>
    /// Set to whichever instance was most recently enabled, so other code can reach the running
    /// quiz through the class.
    /// </summary>
    public static MuscularGenerateQuestionL4 inst;
    public Slider sliderQuestion;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// OnEnable sets b to 1 and ShowLevelPanel sets a to 1. Nothing in this class reads either one.
    /// </summary>
    public static int a, b;
    //Stop animation for Correct Part
    GameObject bicepsbrachii;
    GameObject brachialis;
    GameObject deltoid;
    GameObject dorsalinterossei;
    GameObject extensorcrl;
    GameObject extensordc;
    GameObject extensorcu;
    GameObject extensorcrb;
    GameObject extensordm;
    GameObject tricepsbrachii;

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
    /// Names still to be asked. Each pick is removed, so ten names give exactly ten rounds before
    /// the level ends.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    // Use this for initializationS

    void OnEnable()
    {
        b = 1;
        inst = this;
        // OnEnable runs on every activation. Without this Clear, re-enabling the level would
        // append a second copy of every name and double the number of rounds.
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
        // The scan-mode tally is reset here because ShowLevelPanel reports it instead of the local
        // counts when scanning is on.
        MuscularScanL4.correct = 0;
    }

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (gameOver == false)
        {
            // The countdown slider grows by 0.2 per second. Starting from 0, it passes 0.98 after
            // about 4.9 seconds, and then the time-up branch runs.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                // Time ran out. The unanswered part stops counting as the target, a miss is added,
                // and the next question is drawn, which puts the slider back to 0.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect += 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                // Stopping the animator leaves the sprite at whatever tint the flash had reached.
                // Setting opaque white restores its normal look.
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Any pending close is cancelled first, so a quick second result gets its full
                // one-second popup instead of being hidden by the earlier timer.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();

            }

            // Clicks are only judged when scanning is off. In scan mode the final score comes from
            // MuscularScanL4.correct.
            if (MuscularSystem.scan == false && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // This is a 3D physics raycast of up to 100 units, so the parts need 3D colliders.
                // A miss, or a hit on an object with any other tag, changes nothing and the
                // countdown keeps running.
                if (Physics.Raycast(Ray, out hit, 100))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // The retag must come before GenerateQuestion, because that call replaces
                        // prevPart with the new target.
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
                        // The miss is added after GenerateQuestion. On the last round this still
                        // counts, because the end panel only reads the totals after a one-second
                        // wait.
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

    //List of Questtions
    public void AddElements()
    {
        // Each string must match a case label in GenerateQuestion exactly. An unmatched name would
        // show its text but highlight nothing, leaving prevPart pointing at the old part.
        randomQuestion.Add("BICEPS BRACHII");
        randomQuestion.Add("BRACHIALIS");
        randomQuestion.Add("DELTOID");
        randomQuestion.Add("DORSAL INTEROSSEI");
        randomQuestion.Add("EXTENSOR CARPI RADIALIS LONGUS");
        randomQuestion.Add("EXTENSOR DIGITORUM COMMUNIS");
        randomQuestion.Add("EXTENSOR CARPI ULNARIS");
        randomQuestion.Add("EXTENSOR CARPI RADIALIS BREVIS");
        randomQuestion.Add("EXTENSOR DIGITI MINIMI");
        randomQuestion.Add("TRICEPS BRACHII");

    }

    //Generate Questions 
    public void GenerateQuestion()
    {
        // Items are drawn without replacement. Once all ten are used, the else branch ends the
        // level instead of drawing.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer overload of Random.Range excludes its upper bound. With 10 names left
            // the index is 0 to 9, and with 1 name left it is always 0.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];


            switch (randomQuestion[randomElement])
            {
                case "BICEPS BRACHII":
                    // GameObject.Find only returns active objects. If the part is missing or
                    // inactive, the next line throws a NullReferenceException.
                    bicepsbrachii = GameObject.Find("biceps-brachii");
                    bicepsbrachii.GetComponent<Animator>().SetTrigger("TurnItRed");
                    // This tag is what Update's click check looks for, so only the current target
                    // scores as correct.
                    bicepsbrachii.tag = "Correct";
                    prevPart = bicepsbrachii;
                    bicepsbrachii.GetComponent<AudioSource>().Play();
                    break;
                case "BRACHIALIS":
                    brachialis = GameObject.Find("brachialis");
                    brachialis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    brachialis.tag = "Correct";
                    prevPart = brachialis;
                    brachialis.GetComponent<AudioSource>().Play();
                    break;
                case "DELTOID":
                    deltoid = GameObject.Find("deltoid");
                    deltoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    deltoid.tag = "Correct";
                    prevPart = deltoid;
                    deltoid.GetComponent<AudioSource>().Play();
                    break;
                case "DORSAL INTEROSSEI":
                    dorsalinterossei = GameObject.Find("dorsal-interossei");
                    dorsalinterossei.GetComponent<Animator>().SetTrigger("TurnItRed");
                    dorsalinterossei.tag = "Correct";
                    prevPart = dorsalinterossei;
                    dorsalinterossei.GetComponent<AudioSource>().Play();
                    break;
                case "EXTENSOR CARPI RADIALIS LONGUS":
                    extensorcrl = GameObject.Find("extensor-carpi-radialis-longus");
                    extensorcrl.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensorcrl.tag = "Correct";
                    prevPart = extensorcrl;
                    extensorcrl.GetComponent<AudioSource>().Play();
                    break;
                case "EXTENSOR DIGITORUM COMMUNIS":
                    extensordc = GameObject.Find("extensor-digitorum-communis");
                    extensordc.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensordc.tag = "Correct";
                    prevPart = extensordc;
                    extensordc.GetComponent<AudioSource>().Play();
                    break;
                case "EXTENSOR CARPI ULNARIS":
                    extensorcu = GameObject.Find("extensor-carpi-ulnaris");
                    extensorcu.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensorcu.tag = "Correct";
                    prevPart = extensorcu;
                    extensorcu.GetComponent<AudioSource>().Play();
                    break;
                case "EXTENSOR CARPI RADIALIS BREVIS":
                    extensorcrb = GameObject.Find("extensor-carpi-radialis-brevis");
                    extensorcrb.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensorcrb.tag = "Correct";
                    prevPart = extensorcrb;
                    extensorcrb.GetComponent<AudioSource>().Play();
                    break;
                case "EXTENSOR DIGITI MINIMI":
                    extensordm = GameObject.Find("extensor-digiti-minimi");
                    extensordm.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensordm.tag = "Correct";
                    prevPart = extensordm;
                    extensordm.GetComponent<AudioSource>().Play();
                    break;
                case "TRICEPS BRACHII":
                    tricepsbrachii = GameObject.Find("triceps-brachii");
                    tricepsbrachii.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tricepsbrachii.tag = "Correct";
                    prevPart = tricepsbrachii;
                    tricepsbrachii.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the asked name guarantees it is not picked again in this run.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // gameOver stops Update from ticking or taking clicks. That ensures this coroutine
            // starts once, and the full slider shows the timer has ended.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // The one-second wait lets the final result popup show before the panel replaces the
        // scene.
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
            // Each correct answer is worth 5 points. For example, 7 correct and 3 missed gives a
            // score of 35.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // The counters are floats, so the division keeps fractions. For example, 7 / (7 + 3) ×
            // 100 displays as 70%.
            performanceScore.text = ((correct / (correct + incorrect)) * 100 + "%");
        }
        if (MuscularSystem.scan == true)
        {
            // In scan mode the correct count comes from MuscularScanL4, while misses still come
            // from this class's time-ups.
            yourScore.text = (MuscularScanL4.correct * 5).ToString();
            correctScore.text = MuscularScanL4.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL4.correct / (MuscularScanL4.correct + incorrect)) * 100 + "%");
        }

        scanImage.SetActive(false);
        scope.SetActive(false);
        // The in-game counters go back to 0 so the next activation starts with a blank display.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }


}
