/*
 * Runs a timed quiz on five trunk and shoulder muscles. Each question is a random unused name, and
 * the scene part with the matching name is made to flash red, play a sound and take the "Correct"
 * tag. Update advances a slider countdown and judges clicks. A correct hit, a wrong hit or a
 * timeout resets the part, shows a popup for one second and draws the next name. OnEnable refills
 * the list and zeroes the counters each time the object is activated. When all five are used, play
 * stops and a delayed coroutine shows the completion panel, scored from clicks or from
 * MuscularScanL5's scan count.
 */
using System;
using Boomlagoon.JSON;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MuscularGenerateQuestionL5 : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently enabled instance, giving other code static access to the active
    /// quiz.
    /// </summary>
    public static MuscularGenerateQuestionL5 inst;
    public Slider sliderQuestion;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// b becomes 1 on enable and a becomes 1 when the panel appears. This class does not read them.
    /// </summary>
    public static int a, b;
    //Stop animation for Correct Part
    GameObject deltoid;
     GameObject externaloblique;
     GameObject pectoralismajor;
     GameObject rectusabdominus;
     GameObject serratusanterior;


    //Text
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
    /// Remaining names. Picks are removed, so five names mean exactly five rounds.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    // Use this for initialization

    void OnEnable()
    {
        b = 1;
        inst = this;
        // OnEnable fires on each activation, so the old list is cleared before refilling.
        // Otherwise a replay would hold every name twice.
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
        // Zeroed because ShowLevelPanel reports this scan-mode count when scanning is on.
        MuscularScanL5.correct = 0;
    }

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (gameOver == false)
        {
            // At 0.2 per second, a slider reset to 0 crosses 0.98 after roughly 4.9 seconds, which
            // ends the round as a timeout.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                // Timeout path: the target loses its tag, a miss is counted and a new question is
                // drawn.
                prevPart.tag = "Incorrect";
                incorrectText.text = (incorrect += 1).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Cancelling first keeps an older pending close from hiding this new popup early.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();
            }

            // Click judging only happens outside scan mode. In scan mode the end panel reads
            // MuscularScanL5.correct instead.
            if (MuscularSystem.scan == false && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // A 3D raycast limited to 100 units. Hits on objects with other tags, or no hit at
                // all, leave the round running.
                if (Physics.Raycast(Ray, out hit, 100))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (correct += 1).ToString();
                        // This has to happen before GenerateQuestion, which overwrites prevPart.
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        // Resetting to opaque white undoes any red tint left when the animator
                        // stopped mid-flash.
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
                        // This is counted after drawing the next question. It is still shown on
                        // the last round because the panel waits one second before reading it.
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

    public void AddElements()
    {
        // These strings must equal the case labels in GenerateQuestion, or a question would
        // highlight no part.
        randomQuestion.Add("DELTOID");
        randomQuestion.Add("EXTERNAL OBLIQUE");
        randomQuestion.Add("PECTORALIS MAJOR");
        randomQuestion.Add("RECTUS ABDOMINUS");
        randomQuestion.Add("SERRATUS ANTERIOR");
    }

    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range excludes the maximum, so the index runs from 0 to Count −
            // 1.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];


            switch (randomQuestion[randomElement])
            {
                case "DELTOID":
                    // GameObject.Find only sees active objects. A missing or inactive part makes
                    // the next line throw.
                    deltoid = GameObject.Find("deltoid");
                    deltoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = deltoid;
                    // The "Correct" tag marks the only part a click can score on.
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
                case "PECTORALIS MAJOR":
                    pectoralismajor = GameObject.Find("pectoralis-major");
                    pectoralismajor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = pectoralismajor;
                    pectoralismajor.tag = "Correct";
                    pectoralismajor.GetComponent<AudioSource>().Play();
                    break;
                case "RECTUS ABDOMINUS":
                    rectusabdominus = GameObject.Find("rectus-abdominus");
                    rectusabdominus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = rectusabdominus;
                    rectusabdominus.tag = "Correct";
                    rectusabdominus.GetComponent<AudioSource>().Play();
                    break;
                case "SERRATUS ANTERIOR":
                    serratusanterior = GameObject.Find("serratus-anterior");
                    serratusanterior.GetComponent<Animator>().SetTrigger("TurnItRed");
                    prevPart = serratusanterior;
                    serratusanterior.tag = "Correct";
                    serratusanterior.GetComponent<AudioSource>().Play();
                    break;
            }


            // Dropping the picked name keeps it from repeating in this run.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // Setting gameOver freezes Update, so no further round or duplicate coroutine can
            // start.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }

    }

    IEnumerator ShowLevelPanel()
    {
        // A one-second delay lets the last popup be seen before the panel appears.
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
            // 5 points per correct answer. For example, 4 correct and 1 missed gives 20 points and
            // 4 / 5 × 100 = 80%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100 + "%");
        }
        if (MuscularSystem.scan == true)
        {
            // In scan mode the correct count comes from MuscularScanL5, while misses are still
            // this class's timeouts.
            yourScore.text = (MuscularScanL5.correct * 5).ToString();
            correctScore.text = MuscularScanL5.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL5.correct / (MuscularScanL5.correct + incorrect)) * 100 + "%");
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // The live counters are cleared for the next activation.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }


}
