/*
 * Runs a timed quiz round over eleven brain parts. Each question names one part, highlights it,
 * plays its audio and tags it Correct, then waits for a click on a part or for the slider timer to
 * fill. OnEnable refills the question list, resets the counters and asks the first question.
 * Update advances the timer and judges clicks by the tag of the object hit. Every outcome resets
 * prevPart, shows a popup that PopupClose hides a second later, and calls GenerateQuestion. Once
 * the list is empty, that call ends the round and starts ShowLevelPanel to fill the results panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class NervousGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable, so other scripts can reach this
    /// component through the class.
    /// </summary>
    public static NervousGenerateQuestionL1 inst;

    /// <summary>
    /// Works as the per-question timer: GenerateQuestion sets it to 0 and Update fills it, so its
    /// value is the share of the time limit already used.
    /// </summary>
    public Slider sliderQuestion;

    GameObject cerebellum;
    GameObject corpuscallosum;
    GameObject frontallobe;
    GameObject hypothalamus;
    GameObject medullaoblongata;
    GameObject occipitallobe;
    GameObject pareitallobe;
    GameObject pons;
    GameObject spinalcord;
    GameObject temporallobe;
    GameObject thalamus;

    //The questions game have
    List<string> randomQuestion = new List<string>();
    /// <summary>
    /// These are static, so their values are shared by all instances and last beyond this object;
    /// OnEnable sets b and c to 1 and ShowLevelPanel sets a to 1.
    /// </summary>
    public static int a, b, c;
    public Text performanceScore;
    //The question showing on screen
    public Text question;
    public Text correctText, incorrectText;
    //Level complete result panel
    public Text yourScore, correctScore, incorrectScore;
    //Popups
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel;
    //Buttons
    public GameObject touchButton;
    public static bool flag123;

    //Parent of all body parts
    public GameObject bodyParts;
    //This is bar which is below the player in Game scene's hierarchy
    public GameObject bar2BelowInHierarchy;
    //This bar is under Game scene
    public GameObject bar1underGameScene;
    //Used for scanning the part
    public GameObject scanButton;
    //Scan image contains ring or box to show the scanned area
    public GameObject scanImage;
    public GameObject scope;
    //Scanned sprite when scan is available this will show
    public Sprite ScanUnlockedSprite;
    //Previously selected body part is stored
    [HideInInspector]
    public GameObject prevPart;
    //Correct and incorrect variable
    float correct, incorrect;
    /// <summary>
    /// Index of the current question in randomQuestion, used to read its text and then to remove it
    /// from the list.
    /// </summary>
    int randomElement;
    //question to enter
    string questionToEnter;

    /// <summary>
    /// While true, Update neither advances the timer nor accepts clicks; GenerateQuestion sets it
    /// when the list runs out and IntitializeAllValues clears it.
    /// </summary>
    public bool gameOver = false;

    /// <summary>
    /// Runs on every enable, so the list is cleared before AddElements to keep a replayed level at
    /// eleven questions instead of appending duplicates. Values are reset before GenerateQuestion
    /// so the first question starts from a zero score.
    /// </summary>
    private void OnEnable()
    {
        c = 1;
        b = 1;
        inst = this;
        //If a question added previously clear them
        randomQuestion.Clear();
        //Add all questions
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        //Generate question
        GenerateQuestion();
    }

    /// <summary>
    /// Resets this round's counters and on-screen tallies, including the static
    /// NervousScanL1.correct that the scan-mode results read.
    /// </summary>
    void IntitializeAllValues()
    {
       
        //On or off the bar
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        incorrectText.text = "0";
        correctText.text = "0";
        correct = 0;
        incorrect = 0;
        NervousScanL1.correct = 0;
        
    }

    void Start()
    {
    }

    void Update()
    {
        
        // Once the round has ended, nothing below runs, so late clicks or a full slider cannot
        // change the score.
        if (!gameOver)
        {  
            //Time remaining
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                // Fills at 0.2 per second, so a question starting at 0 passes the 0.98 limit after
                // about 4.9 seconds and times out.
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            //Time out
            else
            {
                if (randomQuestion.Count >= 0)
                {
                    // A timeout counts as a wrong answer: the highlighted part loses its Correct
                    // tag and highlight before the next question is drawn.
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    // After the Animator is stopped, the part's color is set back to opaque white
                    // so no highlight tint stays on it.
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancelling the pending close restarts the one-second timer, so a popup
                    // raised soon after another stays up for a full second.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    // On the last question this ends the round instead, setting gameOver so the
                    // timeout branch does not fire again.
                    GenerateQuestion();
                }
            }

            //If scan button is not pressed
            if(!NervousSystem.scan)
            {
                // Clicks are judged only while the scan flag is off.
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hitInfo;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // A part must have a 3D collider within 100 units of the main camera ray to be
                    // hit; hits on objects tagged neither Correct nor Incorrect are ignored.
                    if (Physics.Raycast(ray, out hitInfo, 100))
                    {
                        //If clicked correct answer
                        if (hitInfo.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (++correct).ToString();
                            // prevPart must be reset before GenerateQuestion, because that call
                            // points prevPart at the next part; resetting afterwards would strip
                            // the new highlight instead.
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                        }
                        //Wrong answer
                        else if (hitInfo.collider.gameObject.tag == "Incorrect")
                        {
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                            // incorrect rises after GenerateQuestion, but on the last question it
                            // still settles before ShowLevelPanel reads it, because that coroutine
                            // waits one second.
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }
                }
            }
            
        }
    }
    //popups close
    public void PopupClose()
    {
        // Hides all three popups whichever was shown; it is called through Invoke by its name
        // string, so renaming the method stops the delayed close.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }
    //Add all questions
    public void AddElements()
    {
        // Each string is both the on-screen question and a case label in GenerateQuestion, so the
        // spelling must match there exactly.
        randomQuestion.Add("CEREBELLUM");
        randomQuestion.Add("CORPUS CALLOSUM");
        randomQuestion.Add("FRONTAL LOBE");
        randomQuestion.Add("HYPOTHALAMUS");
        randomQuestion.Add("MEDULLA OBLONGATA");
        randomQuestion.Add("OCCIPITAL LOBE");
        randomQuestion.Add("PAREITAL LOBE");
        randomQuestion.Add("PONS");
        randomQuestion.Add("SPINAL CORD");
        randomQuestion.Add("TEMPORAL LOBE");
        randomQuestion.Add("THALAMUS");
    }
    public void GenerateQuestion()
    {
        // Questions are drawn without replacement: a random index is shown and then removed.
        // Eleven calls therefore cover every part once, and the twelfth call ends the round.
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            //Genrate a question when all option are not done
            randomElement = Random.Range(0, randomQuestion.Count);
            //Question genrated and display on screen
            question.text = randomQuestion[randomElement];
            //Highlight body part according to the question generated
            switch (randomQuestion[randomElement])
            {
                // GameObject.Find matches active objects by exact name, so the part must be active
                // under that name. The trigger starts the highlight, the Correct tag marks the
                // answer for Update, and prevPart remembers the part for the later reset. A string
                // with no matching case would leave prevPart on the previous part.
                case "CEREBELLUM":
                    cerebellum = GameObject.Find("cerebellum");
                    cerebellum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    cerebellum.tag = "Correct";
                    prevPart = cerebellum;

                    cerebellum.GetComponent<AudioSource>().Play();
                    break;
                case "CORPUS CALLOSUM":
                    corpuscallosum = GameObject.Find("corpus-callosum");
                    corpuscallosum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    corpuscallosum.tag = "Correct";
                    prevPart = corpuscallosum;

                    corpuscallosum.GetComponent<AudioSource>().Play();
                    break;
                case "FRONTAL LOBE":
                    frontallobe = GameObject.Find("frontal-lobe");
                    frontallobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    frontallobe.tag = "Correct";
                    prevPart = frontallobe;

                    frontallobe.GetComponent<AudioSource>().Play();
                    break;
                case "HYPOTHALAMUS":
                    hypothalamus = GameObject.Find("hypothalamus");
                    hypothalamus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    hypothalamus.tag = "Correct";
                    prevPart = hypothalamus;

                    hypothalamus.GetComponent<AudioSource>().Play();
                    break;
                case "MEDULLA OBLONGATA":
                    medullaoblongata = GameObject.Find("medulla-oblongata");
                    medullaoblongata.GetComponent<Animator>().SetTrigger("TurnItRed");
                    medullaoblongata.tag = "Correct";
                    prevPart = medullaoblongata;

                    medullaoblongata.GetComponent<AudioSource>().Play();
                    break;
                case "OCCIPITAL LOBE":
                    occipitallobe = GameObject.Find("occipital-lobe");
                    occipitallobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    occipitallobe.tag = "Correct";
                    prevPart = occipitallobe;

                    occipitallobe.GetComponent<AudioSource>().Play();
                    break;
                case "PAREITAL LOBE":
                    pareitallobe = GameObject.Find("pareital-lobe");
                    pareitallobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pareitallobe.tag = "Correct";
                    prevPart = pareitallobe;

                    pareitallobe.GetComponent<AudioSource>().Play();
                    break;
                case "PONS":
                    pons = GameObject.Find("pons");
                    pons.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pons.tag = "Correct";
                    prevPart = pons;

                    pons.GetComponent<AudioSource>().Play();
                    break;
                case "SPINAL CORD":
                    spinalcord = GameObject.Find("spinal-cord");
                    spinalcord.GetComponent<Animator>().SetTrigger("TurnItRed");
                    spinalcord.tag = "Correct";
                    prevPart = spinalcord;

                    spinalcord.GetComponent<AudioSource>().Play();
                    break;
                case "TEMPORAL LOBE":
                    temporallobe = GameObject.Find("temporal-lobe");
                    temporallobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    temporallobe.tag = "Correct";
                    prevPart = temporallobe;

                    temporallobe.GetComponent<AudioSource>().Play();
                    break;
                case "THALAMUS":
                    thalamus = GameObject.Find("thalamus");
                    thalamus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    thalamus.tag = "Correct";
                    prevPart = thalamus;

                    thalamus.GetComponent<AudioSource>().Play();
                    break;
            }
            //Remove this question
            randomQuestion.RemoveAt(randomElement);
        }
        //Game completed
        else
        {
            // gameOver is set in this frame, while the panel itself appears a second later.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }
    //Level comleted screen shows after complete game
    IEnumerator ShowLevelPanel()
    {
        // The one-second delay leaves the last popup visible and lets the final click's counts
        // settle before they are displayed.
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        //If scan button is not pressed
        if (!NervousSystem.scan)
        {
            // Finishing in click mode unlocks scan mode and shows the unlocked sprite on the scan
            // button.
            NervousSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Five points per correct answer: with 8 correct and 3 incorrect, the panel shows 40,
            // 8, 3 and about 72.7%.
            yourScore.text = ((correct) * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (correct / (correct + incorrect)) * 100 + "%";
        }
        //If scan is pressed
        if (NervousSystem.scan)
        {
            // In scan mode the correct count comes from NervousScanL1, while wrong answers still
            // come from this script's incorrect count.
            yourScore.text = ((NervousScanL1.correct) * 5).ToString();
            correctScore.text = NervousScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = (NervousScanL1.correct / (NervousScanL1.correct + incorrect)) * 100 + "%";
        }

        // Hides the scan overlay and zeroes the in-game tallies after the panel has copied their
        // values.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = "0";
        correctText.text = "0";
    }
}
