/*
 * Runs a timed quiz over five neuron parts, in touch mode or scan mode. OnEnable refills the name
 * list and asks the first question. GenerateQuestion draws a random name, highlights and tags the
 * matching scene object "Correct", then removes the name so it is not asked again. Update fills
 * the slider as a per-question timer, counts a time-out as incorrect, and scores clicks in touch
 * mode; in scan mode NervousScanL4 scores hits through the shared inst and prevPart. When the list
 * empties, ShowLevelPanel shows the score a second later and sets a, which
 * NervousSystem.ScanButton reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class NervousGenerateQuestionL4 : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable so that NervousScanL4 and NervousSystem.Reload reach the active instance.
    /// </summary>
    public static NervousGenerateQuestionL4 inst;
     /// <summary>
     /// Set to 1 when the level-complete panel appears; NervousSystem.ScanButton tests it.
     /// </summary>
     public static int a;
    public static int b;
    public Slider sliderQuestion;
    /// <summary>
    /// Names still to be asked this round. Each question removes one, and an empty list ends the
    /// level.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    GameObject axon;
    GameObject axonterminals;
    GameObject dendrite;
    GameObject myelinsheath;
    GameObject nucleus;
    public Text performanceScore;
    public Text question;
    public Text correctText, incorrectText , yourScore,correctScore,incorrectScore;
    public GameObject correctPopup;
    public GameObject incorrectPopup , timeupPopup , levelCompletePanel ,touchButton ,bodyParts ,bar2BelowInHierarchy , bar1underGameScene ,scanButton , scanImage;
    public GameObject scope;
    public Sprite ScanUnlockedSprite;
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// These are floats so the percentage in ShowLevelPanel divides without integer truncation.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter ;
    public bool gameOver;
    

    private void OnEnable()
    {
        // Transform.Find reaches inactive children, so this path can re-show Body Parts_Scan and
        // Bar1 under Level 4's ScanGameScreen after a previous round hid them. It is skipped while
        // the level-complete panel is still showing.
        if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf)
        {
            if(!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf)
            {GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);}
            if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Nervous System Panel").transform.Find("NervousGamePlay").transform.Find("Level 4").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }

        }
       
        

        b = 1;
        inst = this;
        // Clearing before AddElements stops a repeated enable from doubling the five names.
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
        // Also zeroes the scan-mode counter, so a scan round's score in ShowLevelPanel starts from
        // zero.
        NervousScanL4.correct = 0;
    }
    void Start()
    {

    }

    void Update()
    {
        // gameOver is set once the list runs out, which stops both the timer and click handling.
        if (gameOver==false)
        {
            // The slider is the per-question timer. At 0.2 per second it passes 0.98 after about
            // 4.9 seconds; GenerateQuestion sets it back to 0.
            if(sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += (Time.deltaTime * 0.2f);
            }

            else
            {
                if (randomQuestion.Count >= 0)
                {
                    // On a time-out the highlighted part is reset and counted incorrect, then the
                    // next question is drawn.
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancelling first means a pending close from an earlier answer cannot hide
                    // this popup before its full second.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }  

            // This branch runs in touch mode only; in scan mode NervousScanL4 handles input.
            if (NervousSystem.scan == false)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // Physics.Raycast hits 3D colliders within 100 units. The tag on the hit part
                    // decides the outcome, and a hit on an object tagged neither way changes
                    // nothing.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            // The part is reset before GenerateQuestion replaces prevPart;
                            // otherwise it would keep its "Correct" tag and its red animation.
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                        }
                        else
                        {
                            // A wrong part still ends the question: the highlighted part is reset,
                            // a new one is drawn, and the miss is counted.
                            if (hit.collider.gameObject.tag == "Incorrect")
                            {
                                prevPart.tag = "Incorrect";
                                prevPart.GetComponent<Animator>().Stop();
                                prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                                incorrectPopup.SetActive(true);
                                CancelInvoke("PopupClose");
                                Invoke("PopupClose", 1f);
                                GenerateQuestion();
                                incorrectText.text = (++incorrect).ToString();

                            }
                        }
                    }

                }
            }

        }
        

    }

    /// <summary>
    /// Closes all three popups together, one second after any answer or time-out.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    public void AddElements()
    {
        randomQuestion.Add("AXON");
        randomQuestion.Add("AXON TERMINALS");
        randomQuestion.Add("DENDRITE");
        randomQuestion.Add("MYELIN SHEATH");    
        randomQuestion.Add("NUCLEUS");
    }

    public void GenerateQuestion()
    {
        // Random.Range with int arguments excludes the upper bound, so with three names left the
        // index is 0, 1 or 2.
        if(randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];

            // Each case finds its part by name, and GameObject.Find returns only active objects,
            // so the parts must be active here. The animator trigger highlights the part, the
            // "Correct" tag is what the touch and scan raycasts test, and its audio plays.
            switch (randomQuestion[randomElement])
            {
                case "AXON":
                    axon = GameObject.Find("axon");
                    axon.GetComponent<Animator>().SetTrigger("TurnItRed");
                    axon.tag = "Correct";
                    prevPart = axon;
                    axon.GetComponent<AudioSource>().Play();
                    break;

                case "AXON TERMINALS":
                    axonterminals = GameObject.Find("axon-terminals");
                    axonterminals.GetComponent<Animator>().SetTrigger("TurnItRed");
                    axonterminals.tag = "Correct";
                    prevPart = axonterminals;
                    axonterminals.GetComponent<AudioSource>().Play();
                    break;

                case "DENDRITE":
                    dendrite = GameObject.Find("dendrite");
                    dendrite.GetComponent<Animator>().SetTrigger("TurnItRed");
                    dendrite.tag = "Correct";
                    prevPart = dendrite;
                    dendrite.GetComponent<AudioSource>().Play();
                    break;

                case "MYELIN SHEATH":
                    myelinsheath = GameObject.Find("myelin-sheath");
                    myelinsheath.GetComponent<Animator>().SetTrigger("TurnItRed");
                    myelinsheath.tag = "Correct";
                    prevPart = myelinsheath;
                    myelinsheath.GetComponent<AudioSource>().Play();
                    break;

                case "NUCLEUS":
                    nucleus = GameObject.Find("nucleus");
                    nucleus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    nucleus.tag = "Correct";
                    prevPart = nucleus;
                    nucleus.GetComponent<AudioSource>().Play();
                    break;
            }

            // Removing the asked name means each of the five is asked once per round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // With the list empty, gameOver halts Update and the slider is set full while the
            // panel waits one second.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a=1;
        bar1underGameScene.SetActive(false);
        // In touch mode, finishing a round unlocks scan mode and swaps the scan button's sprite.
        // The score is five points per correct answer: 4 correct and 1 incorrect give 20 points
        // and 4 / 5 * 100 = "80%".
        if (NervousSystem.scan == false)
        {
                        NervousSystem.isScanUnLocked = true;
                       scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
                        yourScore.text = "" + correct * 5;
                        correctScore.text = "" + correct;
                        incorrectScore.text = "" + incorrect;
                        performanceScore.text = (correct / (correct + incorrect) * 100) + "%";
        }
        // Scan mode scores hits from NervousScanL4.correct. Here incorrect holds only time-outs,
        // because touch clicks are not handled in this mode.
        if(NervousSystem.scan == true)
        {
            yourScore.text = "" + NervousScanL4.correct * 5;
            correctScore.text = "" + NervousScanL4.correct;
            incorrectScore.text = "" + incorrect;
            performanceScore.text = (NervousScanL4.correct / (NervousScanL4.correct + incorrect) * 100) + "%";

        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Clears the on-screen counters; the float fields are reset by IntitializeAllValues on the
        // next OnEnable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
   
}
