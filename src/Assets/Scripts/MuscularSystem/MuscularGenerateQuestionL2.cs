/*
 * Runs a timed quiz that names one muscle at a time from a fixed list of ten, highlights the
 * matching scene object and scores taps on it as correct or incorrect. OnEnable rebuilds the list
 * and asks the first question. Update then advances a slider as a countdown. A timeout or a tap on
 * a tagged collider scores the answer and calls GenerateQuestion for the next one.
 * GenerateQuestion removes each name it asks, so every name comes up once per round; when the list
 * is empty, ShowLevelPanel ends the round after a one-second delay. The object to tap carries the
 * "Correct" tag and is held in prevPart, which every answer path resets before the next question.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MuscularGenerateQuestionL2 : MonoBehaviour {
    #region Public Variables
    /// <summary>
    /// Static handle assigned in OnEnable, so it refers to whichever instance was enabled most
    /// recently.
    /// </summary>
    public static MuscularGenerateQuestionL2 inst;
    /// <summary>
    /// Static, so every script reads the same values; b becomes 1 on each enable and a becomes 1
    /// when the completion panel appears.
    /// </summary>
    public static int a, b;
    public Slider sliderQuestion;
    /// <summary>
    /// Filled by GameObject.Find when the matching question comes up, so each of these parts must
    /// be active in the scene under the exact name used there.
    /// </summary>
    GameObject adductor, bicepsfemoris, deltoid, gastrocnemius, infraspinatusfascia, latissimusdorsi, trapezius,
    semitendinosus, gluteusmaximus, tricepsbrachii;
    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;
    [HideInInspector]
    public GameObject prevPart;
    #endregion
    #region Private varibales
    /// <summary>
    /// Floats, so the percentage in ShowLevelPanel is not truncated by integer division.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// Names still to ask; each is removed once asked, and the round ends when none remain.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    /// <summary>
    /// Set when the list runs out; while true, Update neither runs the countdown nor reads taps.
    /// </summary>
    public bool gameOver;
    #endregion

    private void OnEnable() {
        b = 1;
        inst = this;
        // Cleared first so that enabling the object again does not add a second copy of each name.
        randomQuestion.Clear();
        AddElements(); // Assign items into the list.
        sliderQuestion.gameObject.SetActive(true);
        // Counters and the scan score are zeroed before the first question is drawn, so a replay
        // starts from nothing.
        IntitializeAllValues();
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
        MuscularScanL2.correct = 0;
    }

    private void Start() {

    }

    private void Update() {
        if (!gameOver) {
            // The slider is the countdown: it gains 0.2 per second, so starting from 0 it passes
            // 0.98 after about 4.9 seconds, and anything above 0.98 counts as a timeout.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            else {
                // A timeout scores one incorrect answer, clears the current highlight and moves
                // straight to the next question; this path runs in scan mode too.
                if (randomQuestion.Count >= 0) {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // CancelInvoke drops any close still pending from an earlier answer, so the
                    // new popup stays up for its full second.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }
            // In scan mode taps are not handled here; only the timeout path above still scores.
            if (!MuscularSystem.scan) {
                if (Input.GetMouseButtonDown(0)) {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // Only colliders within 100 units of the camera count, and a hit on an object
                    // tagged neither "Correct" nor "Incorrect" is ignored.
                    if (Physics.Raycast(ray, out hit, 100)) {
                        if (hit.collider.gameObject.tag == "Correct") {
                            correctText.text = (correct += 1).ToString();
                            // The answered part is retagged before GenerateQuestion tags the next
                            // one, leaving exactly one "Correct" object.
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
                            // This is counted after GenerateQuestion. If that call ended the
                            // round, ShowLevelPanel still waits a second before reading incorrect,
                            // so this miss is included.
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
        // Hides all three popups together, whichever one the last answer showed.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Add items into the list
    /// </summary>
    public void AddElements() {
        // Each string must equal a case label in GenerateQuestion exactly; ten names make ten
        // questions per round.
        randomQuestion.Add("ADDUCTOR");
        randomQuestion.Add("BICEPS FEMORIS");
        randomQuestion.Add("DELTOID");
        randomQuestion.Add("GASTROCNEMIUS");
        randomQuestion.Add("INFRASPINATUS FASCIA");
        randomQuestion.Add("LATISSUMUS DORSI");
        randomQuestion.Add("TRAPEZIUS");
        randomQuestion.Add("SEMITENDINOSUS");
        randomQuestion.Add("GLUTEUS MAXIMUS");
        randomQuestion.Add("TRICEPS BRACHII");
    }

    /// <summary>
    /// Generate the question
    /// </summary>
    public void GenerateQuestion() {
        if (randomQuestion.Count > 0) {
            sliderQuestion.value = 0;
            // Unity's integer Random.Range excludes the upper bound, so the index always falls
            // inside the remaining list.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            // Each case finds the named object, fires its "TurnItRed" trigger, tags it as the
            // answer, stores it in prevPart and plays its sound. A name with no matching case
            // would leave prevPart on the previous part.
            switch (randomQuestion[randomElement]) {
                case "ADDUCTOR":
                    adductor = GameObject.Find("adductor");
                    adductor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    adductor.tag = "Correct";
                    prevPart = adductor;
                    adductor.GetComponent<AudioSource>().Play();
                    break;
                case "BICEPS FEMORIS":
                    bicepsfemoris = GameObject.Find("biceps-femoris");
                    bicepsfemoris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bicepsfemoris.tag = "Correct";
                    prevPart = bicepsfemoris;
                    bicepsfemoris.GetComponent<AudioSource>().Play();

                    break;
                case "DELTOID":
                    deltoid = GameObject.Find("deltoid");
                    deltoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    deltoid.tag = "Correct";
                    prevPart = deltoid;
                    deltoid.GetComponent<AudioSource>().Play();

                    break;
                case "GASTROCNEMIUS":
                    gastrocnemius = GameObject.Find("gastrocnemius");
                    gastrocnemius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gastrocnemius.tag = "Correct";
                    prevPart = gastrocnemius;
                    gastrocnemius.GetComponent<AudioSource>().Play();

                    break;
                case "INFRASPINATUS FASCIA":
                    infraspinatusfascia = GameObject.Find("infraspinatus-fascia");
                    infraspinatusfascia.GetComponent<Animator>().SetTrigger("TurnItRed");
                    infraspinatusfascia.tag = "Correct";
                    prevPart = infraspinatusfascia;
                    infraspinatusfascia.GetComponent<AudioSource>().Play();

                    break;
                case "LATISSUMUS DORSI":
                    latissimusdorsi = GameObject.Find("latissimus-dorsi");
                    latissimusdorsi.GetComponent<Animator>().SetTrigger("TurnItRed");
                    latissimusdorsi.tag = "Correct";
                    prevPart = latissimusdorsi;
                    latissimusdorsi.GetComponent<AudioSource>().Play();

                    break;
                case "SEMITENDINOSUS":
                    semitendinosus = GameObject.Find("semitendinosus");
                    semitendinosus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    semitendinosus.tag = "Correct";
                    prevPart = semitendinosus;
                    semitendinosus.GetComponent<AudioSource>().Play();

                    break;
                case "GLUTEUS MAXIMUS":
                    gluteusmaximus = GameObject.Find("gluteus-maximus");
                    gluteusmaximus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    gluteusmaximus.tag = "Correct";
                    prevPart = gluteusmaximus;
                    gluteusmaximus.GetComponent<AudioSource>().Play();

                    break;
                case "TRICEPS BRACHII":
                    tricepsbrachii = GameObject.Find("triceps-brachii");
                    tricepsbrachii.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tricepsbrachii.tag = "Correct";
                    prevPart = tricepsbrachii;
                    tricepsbrachii.GetComponent<AudioSource>().Play();

                    break;
                case "TRAPEZIUS":
                    trapezius = GameObject.Find("trapezius");
                    trapezius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    trapezius.tag = "Correct";
                    prevPart = trapezius;
                    trapezius.GetComponent<AudioSource>().Play();

                    break;
            }
            // Removing the asked name keeps it from being drawn again this round.
            randomQuestion.RemoveAt(randomElement);
        }

        else {
            // With no names left the round ends: gameOver stops Update, and the slider is held
            // full.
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
        // The one-second wait equals the popup duration, so the last answer's popup closes about
        // when the panel appears.
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        // Outside scan mode, finishing unlocks scan and scores the taps at five points each; for
        // example, 7 correct and 3 incorrect show 35 points and 70%.
        if (!MuscularSystem.scan) {
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
            
        }
        // In scan mode the correct count comes from MuscularScanL2.correct, which
        // IntitializeAllValues zeroed, while incorrect still holds this script's timeouts.
        if (MuscularSystem.scan) {
            yourScore.text = (MuscularScanL2.correct * 5).ToString();
            correctScore.text = MuscularScanL2.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL2.correct / (MuscularScanL2.correct + incorrect)) * 100).ToString() + "%";

        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Only the on-screen counters are reset; correct and incorrect keep their values until the
        // next OnEnable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
