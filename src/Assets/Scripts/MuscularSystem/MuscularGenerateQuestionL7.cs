/*
 * Runs a timed quiz on ten leg muscles. Each time the component is enabled it refills the list of
 * names, resets the scores and picks a random name; the matching part is then highlighted by an
 * animator trigger, a sound and the tag "Correct". Update fills the slider as a countdown and,
 * outside scan mode, raycasts each click to judge it right or wrong. A timeout or any answer
 * clears the highlight and asks the next name, and each name is asked only once. When the list
 * runs out, a coroutine shows the score panel a second later, using MuscularScanL7.correct in scan
 * mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class MuscularGenerateQuestionL7: MonoBehaviour
{

    /// <summary>
    /// Set to the enabled instance in OnEnable so other scripts can reach this component through
    /// the class.
    /// </summary>
    public static MuscularGenerateQuestionL7 inst;
    public static int a, b, c;
    /// <summary>
    /// Doubles as the question timer: GenerateQuestion sets it to 0 and Update raises it until it
    /// passes 0.98.
    /// </summary>
    public Slider sliderQuestion;
    /// <summary>
    /// These part references are filled by GameObject.Find in GenerateQuestion only when their name
    /// is chosen.
    /// </summary>
    GameObject adductorlongus;
    GameObject extensordigitorum;
    GameObject gastrocnemius;
    GameObject gracilis;
    GameObject peroneuslongus;
    GameObject rectusfemoris;
    GameObject satorius;
    GameObject tibialisanterior;
    GameObject vastuslateralis;
    GameObject vastusmedialis;

    public Text performanceScore;
    public Text question;
    public Text correctText, incorrectText;
    public Text yourScore, correctScore, incorrectScore;

    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel,touchButton,bodyParts,bar2BelowInHierarchy, bar1underGameScene;
    public GameObject scanButton;
    public GameObject scanImage, scope;

    public Sprite ScanUnlockedSprite;

    /// <summary>
    /// The part that is currently highlighted and tagged "Correct". Each answer or timeout sets its
    /// tag back to "Incorrect", stops its animator and resets its colour to white before the next
    /// question replaces it.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// These are floats so the percentage in ShowLevelPanel is not truncated by integer division.
    /// </summary>
    private float correct = 0, incorrect = 0;
    private int randomElement;
    private string questionToEnter;
    public bool gameOver;

    /// <summary>
    /// Names not yet asked. The list is refilled on each enable and loses one name per question,
    /// and the level ends when it is empty.
    /// </summary>
    List<string> randomQuestion = new List<string>();


    private void OnEnable()
    {
        c = 0;
        b = 1;
        inst = this;
        // The list must be cleared before AddElements, or re-enabling would duplicate names;
        // scores are reset before GenerateQuestion shows the first question.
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
        // The scan counter is reset here as well, because ShowLevelPanel reports it in scan mode.
        MuscularScanL7.correct = 0;
    }

    private void Start()
    {

    }

    private void Update()
    {
        if(!gameOver)
        {
            // Rising by 0.2 per second, the slider passes 0.98 about 4.9 seconds after
            // GenerateQuestion sets it to 0; after that the question times out.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else if (randomQuestion.Count >= 0)
            {
                //If timeover
                prevPart.tag = "Incorrect";
                // A timeout counts as a wrong answer, and the highlighted part is unmarked so a
                // late click on it no longer counts as correct.
                incorrectText.text = (++incorrect).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,1);
                // Cancelling first stops a close scheduled by an earlier answer from hiding this
                // popup before its full second.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                // If this was the last name, GenerateQuestion ends the level instead of asking
                // again.
                GenerateQuestion();
            }

            // Clicks are judged here only outside scan mode, and only a 3D collider within 100
            // units of the main camera can be hit.
            if (!MuscularSystem.scan && Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    // Only the part chosen by GenerateQuestion carries the "Correct" tag, so a hit
                    // on it is a right answer; objects with other tags are ignored.
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (++correct).ToString();
                        // The tag is restored before GenerateQuestion so the old part stops
                        // counting as correct once the next part is tagged.
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,1);
                        correctPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                    }
                    else if (hit.collider.gameObject.tag == "Incorrect")
                    {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,1);
                        incorrectPopup.SetActive(true);
                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);
                        GenerateQuestion();
                        // The count rises after GenerateQuestion has run. When that call ends the
                        // level, the score panel waits a second, so this increment is still
                        // included.
                        incorrectText.text = (++incorrect).ToString();
                    }
                }
            }
        }          
    }

    /// <summary>
    /// Runs one second after any answer or timeout through Invoke and hides all three popups,
    /// whichever one was shown.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    //For adding elements for the question.
    public void AddElements()
    {
        // Each name must match a case label in GenerateQuestion exactly. Otherwise the question is
        // shown and removed with no part highlighted.
        randomQuestion.Add("ADDUCTOR LONGUS");
        randomQuestion.Add("EXTENSOR DIGITORUM");
        randomQuestion.Add("GASTROCNEMIUS");
        randomQuestion.Add("GRACILIS");
        randomQuestion.Add("PERONEUS LONGUS");
        randomQuestion.Add("RECTUS FEMORIS");
        randomQuestion.Add("SATORIUS");
        randomQuestion.Add("TIBIALIS ANTERIOR");
        randomQuestion.Add("VASTUS MEDIALIS");
        randomQuestion.Add("VASTUS LATERALIS");
    }

    //for the random generation of question and it's tag
    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The int overload of Range excludes its upper bound, so the index is always valid;
            // with 4 names left it is 0 to 3.
            randomElement = UnityEngine.Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement])
            {
                case "ADDUCTOR LONGUS":
                    // Find returns only active objects, so the part must be active under this
                    // exact name. The trigger starts its highlight, the tag makes a click on it
                    // correct, and prevPart lets the next answer undo both.
                    adductorlongus = GameObject.Find("adductor-longus");
                    adductorlongus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    adductorlongus.tag = "Correct";
                    prevPart = adductorlongus;
                    adductorlongus.GetComponent<AudioSource>().Play();
                    break;

                case "EXTENSOR DIGITORUM":
                    extensordigitorum = GameObject.Find("extensor-digitorum");
                    extensordigitorum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    extensordigitorum.tag = "Correct";
                    prevPart = extensordigitorum;
                    extensordigitorum.GetComponent<AudioSource>().Play();
                    break;

                case "GASTROCNEMIUS":
                    gastrocnemius = GameObject.Find("gastrocnemius");
                    gastrocnemius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gastrocnemius.tag = "Correct";
                    prevPart = gastrocnemius;
                    gastrocnemius.GetComponent<AudioSource>().Play();
                    break;

                case "GRACILIS":
                    gracilis = GameObject.Find("gracilis");
                    gracilis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gracilis.tag = "Correct";
                    prevPart = gracilis;
                    gracilis.GetComponent<AudioSource>().Play();
                    break;

                case "PERONEUS LONGUS":
                    peroneuslongus = GameObject.Find("peroneus-longus");
                    peroneuslongus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    peroneuslongus.tag = "Correct";
                    prevPart = peroneuslongus;
                    peroneuslongus.GetComponent<AudioSource>().Play();
                    break;

                case "RECTUS FEMORIS":
                    rectusfemoris = GameObject.Find("rectus-femoris");
                    rectusfemoris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rectusfemoris.tag = "Correct";
                    prevPart = rectusfemoris;
                    rectusfemoris.GetComponent<AudioSource>().Play();
                    break;

                case "SATORIUS":
                    satorius = GameObject.Find("satorius");
                    satorius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    satorius.tag = "Correct";
                    prevPart = satorius;
                    satorius.GetComponent<AudioSource>().Play();
                    break;

                case "TIBIALIS ANTERIOR":
                    tibialisanterior = GameObject.Find("tibialis-anterior");
                    tibialisanterior.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tibialisanterior.tag = "Correct";
                    prevPart = tibialisanterior;
                    tibialisanterior.GetComponent<AudioSource>().Play();
                    break;

                case "VASTUS MEDIALIS":
                    vastusmedialis = GameObject.Find("vastus-medialis");
                    vastusmedialis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    vastusmedialis.tag = "Correct";
                    prevPart = vastusmedialis;
                    vastusmedialis.GetComponent<AudioSource>().Play();
                    break;

                case "VASTUS LATERALIS":
                    vastuslateralis = GameObject.Find("vastus-lateralis");
                    vastuslateralis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    vastuslateralis.tag = "Correct";
                    prevPart = vastuslateralis;
                    vastuslateralis.GetComponent<AudioSource>().Play();
                    break;
            }
            //removing the generated element
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // Setting gameOver stops Update, so no timeout or click is handled while the coroutine
            // waits; the slider is shown full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1f;
        }
    }

    /// <summary>
    /// Waits one second, matching the popup close delay, then hides the parts, shows the
    /// level-complete panel and fills in the score.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);


        if (!MuscularSystem.scan)
        {
            // Finishing outside scan mode unlocks scan and swaps in the scan button's unlocked
            // sprite.
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Each correct answer is worth 5 points. For example, 7 correct and 3 incorrect give a
            // score of 35 and a performance of 7 / 10 * 100 = 70%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100) + "%";
        }

        if (MuscularSystem.scan)
        {
            // In scan mode the correct answers come from MuscularScanL7.correct, while incorrect
            // still holds this script's timeouts. Because incorrect is a float, the percentage is
            // not integer division.
            yourScore.text = (MuscularScanL7.correct * 5).ToString();
            correctScore.text = MuscularScanL7.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL7.correct / (MuscularScanL7.correct + incorrect)) * 100) + "%";
        }

        // The counters on screen are zeroed, while correct and incorrect keep their totals until
        // the next enable.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
