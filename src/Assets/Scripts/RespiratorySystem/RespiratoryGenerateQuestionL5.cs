/*
 * Runs a timed quiz over six respiratory parts. OnEnable refills the name list, resets the
 * counters and asks the first question. Each GenerateQuestion call picks and removes a random
 * name, highlights the matching scene object and tags it "Correct". Update advances a slider as
 * the question timer and, outside scan mode, scores mouse clicks by the tag of the object hit; a
 * time-out or a scored click ends the question and asks the next. RespiratoryScanL5 uses prevPart,
 * GenerateQuestion and the popups while scan mode is on. When the list runs out, a coroutine shows
 * the completion panel with the score one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Collections;
using System;

public class RespiratoryGenerateQuestionL5 : MonoBehaviour
{

    public static RespiratoryGenerateQuestionL5 inst;
    public static int a, b;
    public Slider sliderQuestion;
    /// <summary>
    /// Names still to be asked this round. Each name is removed when asked, so a round has six
    /// questions, and an empty list means the round is over.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    GameObject alveolarsacs, alveoli, capillarybeds, pulmonaryartery, pulmonaryvein, bronchioles;
    public Text performanceScore, question, correctText;
    public Text incorrectText;
    public Text yourScore, correctScore, incorrectScore;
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
    /// Counts for the current round. They are floats so that the percentage in ShowLevelPanel
    /// divides without integer truncation.
    /// </summary>
    float correct, incorrect;
    [HideInInspector]
    public GameObject prevPart;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// Set when the list is exhausted. It stops Update from running the timer and reading clicks
    /// until IntitializeAllValues clears it.
    /// </summary>
    public bool gameOver;

    void OnEnable()
    {

        // If the completion panel is not showing, make sure the scan-screen body parts and Bar1
        // are active before the round starts.
        if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf)
        {
            if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Respiratory System Panel").transform.Find("RespiratoryGamePlay").transform.Find("Level 5").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }
        }
        b = 1;
        // inst is set before GenerateQuestion runs, so RespiratoryScanL5 can reach this instance
        // through it.
        inst = this;
        // Clearing before refilling keeps the list at exactly six names, even when the object is
        // enabled again mid-round.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        // The first question sets prevPart, which Update's time-out and click paths need before
        // they run.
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
        // The scan-mode correct count lives in RespiratoryScanL5 and ShowLevelPanel uses it for
        // scan scoring, so it is reset along with the rest.
        RespiratoryScanL5.correct = 0;
    }
    void Start()
    {
    }
    void Update()
    {
        if (!gameOver)
        {
            // The slider is the question timer. It gains 0.2 per second, so from 0 it passes 0.98
            // after about 4.9 seconds (0.98 / 0.2), and the question then times out.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {
                if (randomQuestion.Count >= 0)
                {
                    // A time-out counts as incorrect. The part is reset before GenerateQuestion,
                    // which replaces prevPart with the next target.
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // Cancelling first leaves only the latest popup's one-second close pending, so
                    // a popup shown just after another is not hidden early.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1);
                    GenerateQuestion();
                }
            }

            // In scan mode RespiratoryScanL5 scores the clicks instead, but the timer above keeps
            // running.
            if (!(RespiratorySystem.scan))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // A 3D physics raycast from the main camera through the pointer, up to 100
                    // units. Only colliders tagged "Correct" or "Incorrect" change the score; any
                    // other hit, or a miss, does nothing.
                    if (Physics.Raycast(ray, out hit, 100.0f))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            // This reset comes after counting but before GenerateQuestion, because
                            // GenerateQuestion sets prevPart to the next target.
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
                            // Counted after GenerateQuestion. If that call ended the round,
                            // ShowLevelPanel reads the counter only after its one-second wait, so
                            // this click is still included.
                            incorrectText.text = (++incorrect).ToString();
                        }

                    }
                }
            }

        }

    }

    /// <summary>
    /// Hides all three popups together. Invoke schedules it one second after a popup opens.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// These names must match the switch cases in GenerateQuestion exactly. Otherwise a picked name
    /// highlights nothing but is still removed from the list.
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("ALVEOLAR SACS");
        randomQuestion.Add("ALVEOLI");
        randomQuestion.Add("CAPILLARY BEDS");
        randomQuestion.Add("PULMONARY ARTERY");
        randomQuestion.Add("PULMONARY VEIN");
        randomQuestion.Add("BRONCHIOLES");
    }
    public void GenerateQuestion()
    {

        // With names left, ask the next question; with none left, end the round.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer overload of Random.Range excludes the maximum, so the index is always
            // valid; with 4 names left, for example, it is 0 to 3.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "ALVEOLAR SACS":
                    // GameObject.Find matches by name among active objects, so each part must be
                    // active in the scene under these exact names. The trigger plays the
                    // highlight, the tag makes a click on the part count as correct, and prevPart
                    // lets the next question undo both.
                    alveolarsacs = GameObject.Find("alveolar-sacs");
                    alveolarsacs.GetComponent<Animator>().SetTrigger("TurnItRed");
                    alveolarsacs.tag = "Correct";
                    prevPart = alveolarsacs;
                    alveolarsacs.GetComponent<AudioSource>().Play();
                    break;

                case "ALVEOLI":
                    alveoli = GameObject.Find("alveoli");
                    alveoli.GetComponent<Animator>().SetTrigger("TurnItRed");
                    alveoli.tag = "Correct";
                    prevPart = alveoli;
                    alveoli.GetComponent<AudioSource>().Play();
                    break;

                case "CAPILLARY BEDS":
                    capillarybeds = GameObject.Find("capillary-beds");
                    capillarybeds.GetComponent<Animator>().SetTrigger("TurnItRed");
                    capillarybeds.tag = "Correct";
                    prevPart = capillarybeds;
                    capillarybeds.GetComponent<AudioSource>().Play();
                    break;

                case "PULMONARY ARTERY":
                    pulmonaryartery = GameObject.Find("pulmonary-artery");
                    pulmonaryartery.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pulmonaryartery.tag = "Correct";
                    prevPart = pulmonaryartery;
                    pulmonaryartery.GetComponent<AudioSource>().Play();
                    break;

                case "PULMONARY VEIN":
                    pulmonaryvein = GameObject.Find("pulmonary-vein");
                    pulmonaryvein.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pulmonaryvein.tag = "Correct";
                    prevPart = pulmonaryvein;
                    pulmonaryvein.GetComponent<AudioSource>().Play();
                    break;

                case "BRONCHIOLES":
                    bronchioles = GameObject.Find("bronchioles");
                    bronchioles.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bronchioles.tag = "Correct";
                    prevPart = bronchioles;
                    bronchioles.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the asked name stops any part from being asked twice in a round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            StartCoroutine(ShowLevelPanel());
            // gameOver stops Update at once, so no time-out or click is scored during the
            // one-second wait. The full slider shows that the timer has ended.
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // Results appear one second after the last question ends, the same delay as the popup
        // close.
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Outside scan mode, finishing the round unlocks scanning and scores from this class's
        // counters. Each correct answer is worth 5, so 4 correct and 2 incorrect give 20 points
        // and 4 / 6 * 100 = 66.66...%.
        if (!RespiratorySystem.scan)
        {
            RespiratorySystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (correct / (correct + incorrect)) * 100 + "%";
        }
        if (RespiratorySystem.scan)
        {
            // In scan mode the correct count comes from RespiratoryScanL5, while incorrect still
            // holds this round's time-outs, because Update's timer is not gated by scan mode. For
            // example, 5 scan hits and 1 time-out give 25 points and 83.33...%.
            yourScore.text = (RespiratoryScanL5.correct * 5).ToString();
            correctScore.text = RespiratoryScanL5.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (RespiratoryScanL5.correct / (RespiratoryScanL5.correct + incorrect)) * 100 + "%";
        }

        scanImage.SetActive(false);
        scope.SetActive(false);
        // The live counters are zeroed for the next round, while the totals stay on the completion
        // panel.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();

    }
}
