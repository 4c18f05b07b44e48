/*
 * Runs a timed tap quiz over ten muscles, restarting whenever the component is enabled: the name
 * pool is refilled, the counters are zeroed and a first question is shown. Each question picks a
 * remaining name at random, highlights the matching scene object, tags it Correct, keeps it as
 * prevPart and then drops the name from the pool. Update advances the slider timer and, outside
 * MuscularSystem.scan, raycasts taps. A right tap, a wrong tap or a timeout each restore prevPart,
 * flash a popup for one second and ask again. Once the pool is empty, the summary panel opens
 * after one second with points, counts and a percentage, and a round played outside scan mode
 * unlocks scanning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MuscularGenerateQuestionL1 : MonoBehaviour {
    #region Public Variables
    /// <summary>
    /// Assigned in OnEnable, so it holds the instance enabled most recently.
    /// </summary>
    public static MuscularGenerateQuestionL1 inst;
    /// <summary>
    /// b becomes 1 whenever the quiz is enabled, and a becomes 1 once the summary panel is shown.
    /// </summary>
    public static int a, b;
    public Slider sliderQuestion;
    GameObject deltoid, pectoralismajor, bicepsbrachii, rectusabdominus, externaloblique, sternocleidomastoid, adductorlongus,
    sartorius, rectusfemoris, tibialisanterior;
    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;
    /// <summary>
    /// prevPart holds the part currently tagged Correct; the tap and timeout paths restore it
    /// before the next question overwrites it.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    #endregion
    #region Private varibales
    /// <summary>
    /// Float counts make the percentage a true fraction: 8 / 10 gives 0.8 here, where integer
    /// division would give 0.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// The pool of muscles still to ask this round; each question removes its name, and asking with
    /// an empty pool ends the round.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    public bool gameOver;
    #endregion

    private void OnEnable() {
        b = 1;
        inst = this;
        // Emptied first, so enabling again yields exactly ten names instead of adding to the ones
        // left over.
        randomQuestion.Clear();
        AddElements(); // Assign items into the list.
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        // Must run after the list is filled; it also gives prevPart its first value, which Update
        // uses on the first answer.
        GenerateQuestion();
    }

    /// <summary>
    /// Initailizes all the required variables to Zero
    /// </summary>
    void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);
        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        // Resets the count that the summary uses in place of correct when MuscularSystem.scan is
        // on.
        MuscularScanL1.correct = 0;
    }

    private void Start() {

    }

    private void Update() {
        // After the round ends, neither the timer nor taps can alter the counts that
        // ShowLevelPanel reads one second later.
        if (!gameOver) {
            // The slider advances 0.2 per second of Time.deltaTime, so it passes 0.98 after about
            // 4.9 seconds at any frame rate.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            else {
                // Timeout: scored as a miss, with the same untagging and colour reset as a wrong
                // tap, but showing the time-up popup.
                if (randomQuestion.Count >= 0) {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // Restarts the one-second close timer, so a fresh popup keeps its full second
                    // even if an older close was still pending.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }
            // Taps are handled only outside scan mode; in scan mode only timeouts change incorrect
            // here.
            if (!MuscularSystem.scan) {
                if (Input.GetMouseButtonDown(0)) {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // The ray reaches 100 units; a hit on an object tagged anything other than
                    // Correct or Incorrect is ignored.
                    if (Physics.Raycast(ray, out hit, 100)) {
                        if (hit.collider.gameObject.tag == "Correct") {
                            correctText.text = (correct += 1).ToString();
                            // Done before GenerateQuestion, which moves prevPart to the next
                            // muscle; reversing the order would untag the new muscle and leave the
                            // old one Correct.
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                        }
                        else if (hit.collider.gameObject.tag == "Incorrect") {
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1f);
                            GenerateQuestion();
                            // Incremented after the next question is drawn; when that ends the
                            // round, the summary still sees it, since it reads the counts after a
                            // one-second wait.
                            incorrectText.text = (incorrect += 1).ToString();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes the answer popups.
    /// </summary>
    public void PopupClose() {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Add items into the list
    /// </summary>
    public void AddElements() {
        // Each string must equal a case label in GenerateQuestion; a name without a case would be
        // shown and removed but would highlight nothing.
        randomQuestion.Add("DELTOID");
        randomQuestion.Add("PECTORALIS MAJOR");
        randomQuestion.Add("BICEPS BRACHII");
        randomQuestion.Add("RECTUS ABDOMINUS");
        randomQuestion.Add("EXTERNAL OBLIQUE");
        randomQuestion.Add("STERNOCLEIDOMASTOID");
        randomQuestion.Add("ADDUCTOR LONGUS");
        randomQuestion.Add("SARTORIUS");
        randomQuestion.Add("RECTUS FEMORIS");
        randomQuestion.Add("TIBIALIS ANTERIOR");
    }

    /// <summary>
    /// Generate the question
    /// </summary>
    public void GenerateQuestion() {
        if (randomQuestion.Count > 0) {
            sliderQuestion.value = 0;
            // The upper bound is exclusive, so with all ten names left the index is 0 to 9.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            switch (randomQuestion[randomElement]) {
                case "DELTOID":
                    // Each case finds its active object by name, fires the TurnItRed trigger, tags
                    // it Correct, records it in prevPart and plays its AudioSource.
                    deltoid = GameObject.Find("deltoid");
                    deltoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    deltoid.tag = "Correct";
                    prevPart = deltoid;
                    deltoid.GetComponent<AudioSource>().Play();
                    break;
                case "PECTORALIS MAJOR":
                    pectoralismajor = GameObject.Find("pectoralis-major");
                    pectoralismajor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pectoralismajor.tag = "Correct";
                    prevPart = pectoralismajor;
                    pectoralismajor.GetComponent<AudioSource>().Play();
                    break;
                case "BICEPS BRACHII":
                    bicepsbrachii = GameObject.Find("biceps-brachii");
                    bicepsbrachii.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bicepsbrachii.tag = "Correct";
                    prevPart = bicepsbrachii;
                    bicepsbrachii.GetComponent<AudioSource>().Play();
                    break;
                case "RECTUS ABDOMINUS":
                    rectusabdominus = GameObject.Find("rectus-abdominus");
                    rectusabdominus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rectusabdominus.tag = "Correct";
                    prevPart = rectusabdominus;
                    rectusabdominus.GetComponent<AudioSource>().Play();
                    break;
                case "EXTERNAL OBLIQUE":
                    externaloblique = GameObject.Find("external-oblique");
                    externaloblique.GetComponent<Animator>().SetTrigger("TurnItRed");
                    externaloblique.tag = "Correct";
                    prevPart = externaloblique;
                    externaloblique.GetComponent<AudioSource>().Play();
                    break;
                case "STERNOCLEIDOMASTOID":
                    // The Find string must equal the scene object's name exactly, as
                    // sternicleidomastoid here and satorius below; if no active object has that
                    // name, Find gives null and the next line throws.
                    sternocleidomastoid = GameObject.Find("sternicleidomastoid");
                    sternocleidomastoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sternocleidomastoid.tag = "Correct";
                    prevPart = sternocleidomastoid;
                    sternocleidomastoid.GetComponent<AudioSource>().Play();
                    break;
                case "ADDUCTOR LONGUS":
                    adductorlongus = GameObject.Find("adductor-longus");
                    adductorlongus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    adductorlongus.tag = "Correct";
                    prevPart = adductorlongus;
                    adductorlongus.GetComponent<AudioSource>().Play();
                    break;
                case "SARTORIUS":
                    sartorius = GameObject.Find("satorius");
                    sartorius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sartorius.tag = "Correct";
                    prevPart = sartorius;
                    sartorius.GetComponent<AudioSource>().Play();
                    break;
                case "RECTUS FEMORIS":
                    rectusfemoris = GameObject.Find("rectus-femoris");
                    rectusfemoris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    rectusfemoris.tag = "Correct";
                    prevPart = rectusfemoris;
                    rectusfemoris.GetComponent<AudioSource>().Play();
                    break;
                case "TIBIALIS ANTERIOR":
                    tibialisanterior = GameObject.Find("tibialis-anterior");
                    tibialisanterior.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tibialisanterior.tag = "Correct";
                    prevPart = tibialisanterior;
                    tibialisanterior.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removal after the switch keeps each muscle to one question; ten calls empty the
            // pool, and the eleventh call ends the round.
            randomQuestion.RemoveAt(randomElement);
        }

        else {
            // The summary waits one second inside the coroutine, while gameOver stops Update
            // straight away.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    /// <summary>
    /// Shows the levelcompletepanel
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        // The counts are read only after this wait, so a miss counted just after the last
        // GenerateQuestion is included.
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        // A round played without scan mode unlocks scanning and shows the new button sprite.
        if (!MuscularSystem.scan) {
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // Five points per correct answer; for example, 8 correct and 2 incorrect show 40
            // points and 80%.
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
            
        }
        if (MuscularSystem.scan) {
            yourScore.text = (MuscularScanL1.correct * 5).ToString();
            correctScore.text = MuscularScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            // In scan mode, correct comes from MuscularScanL1, while incorrect still counts this
            // class's timeouts.
            performanceScore.text = ((MuscularScanL1.correct / (MuscularScanL1.correct + incorrect)) * 100).ToString() + "%";

        }
        // The summary texts keep the round's figures; only the live counters go back to 0.
        scanImage.SetActive(false);
        scope.SetActive(false);
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
