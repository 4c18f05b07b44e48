/*
 * Runs the same timed muscle quiz as the level-two script, here over thirteen names, ending with
 * the same score panel. OnEnable resets state, refills the list and draws the first question. Each
 * frame, Update advances the countdown slider and, outside scan mode, turns taps into scored
 * answers. Every answer or timeout clears the highlighted part held in prevPart and calls
 * GenerateQuestion, which either highlights a new randomly chosen part or, once the list is empty,
 * ends the round. The scan-mode score is read from MuscularScanL3.correct, which this script only
 * zeroes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MuscularGenerateQuestionL3 : MonoBehaviour {
    #region Public Variables
    /// <summary>
    /// Static handle assigned in OnEnable; with several instances it points at the one enabled most
    /// recently.
    /// </summary>
    public static MuscularGenerateQuestionL3 inst;
    /// <summary>
    /// Shared static values: c is reset to 0 and b set to 1 on each enable, and a is set to 1 when
    /// the completion panel shows.
    /// </summary>
    public static int a, b, c;
    public Slider sliderQuestion;
    /// <summary>
    /// Each field is filled by GameObject.Find when its question is drawn, so the scene must have
    /// an active object with exactly the name searched for.
    /// </summary>
    GameObject buccinator, depressorangulioris, frontalis, masseter, occipitalis, orbiculusoculi, orbiculusoris,
        risorious, sternicleidomastoid, temporalmuscle, thyrohyoid, trapezius, zygomaticusmajor;
    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;
    [HideInInspector]
    public GameObject prevPart;
    #endregion
    #region Private varibales
    /// <summary>
    /// Kept as floats so the performance percentage keeps its fraction, for example 66.66667% for 2
    /// correct and 1 incorrect.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;
    /// <summary>
    /// Names not yet asked this round; asking one removes it.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    /// <summary>
    /// Once true, Update stops both the countdown and tap handling until the next OnEnable resets
    /// it.
    /// </summary>
    public bool gameOver;
    #endregion

    private void OnEnable() {
        c = 0;
        b = 1;
        inst = this;
        // Clearing before AddElements prevents duplicate names when the object is disabled and
        // enabled again.
        randomQuestion.Clear();
        AddElements(); // Assign items into the list.
        sliderQuestion.gameObject.SetActive(true);
        // Reset must precede GenerateQuestion so the first question starts with zeroed counters
        // and a fresh gameOver flag.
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
        MuscularScanL3.correct = 0;
    }

    private void Start() {

    }

    private void Update() {
        if (!gameOver) {
            // The countdown slider rises 0.2 per second, so a question times out roughly 4.9
            // seconds after GenerateQuestion sets the value back to 0.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            else {
                // On timeout the current part is cleared and counted as incorrect before the next
                // question is drawn; this branch is not gated by scan mode.
                if (randomQuestion.Count >= 0) {
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    // Resetting to opaque white clears whatever tint the highlight animation left
                    // on the sprite.
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // Cancelling first restarts the one-second timer, so a popup shown by a quick
                    // second answer is not closed early by the earlier pending call.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }
            // Taps are ignored in scan mode, leaving scoring to the timeout path and the scan
            // script.
            if (!MuscularSystem.scan) {
                if (Input.GetMouseButtonDown(0)) {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // The raycast reaches 100 units; hits on colliders without either tag change
                    // nothing.
                    if (Physics.Raycast(ray, out hit, 100)) {
                        if (hit.collider.gameObject.tag == "Correct") {
                            correctText.text = (correct += 1).ToString();
                            // Retagging the answered part before drawing the next keeps only one
                            // "Correct" object in the scene.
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
                            // Incremented after GenerateQuestion; when that call ends the round,
                            // the one-second delay in ShowLevelPanel means this miss is still
                            // counted on the panel.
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
        // Closes every popup, since the caller does not track which one is open.
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);
    }

    /// <summary>
    /// Add items into the list
    /// </summary>
    public void AddElements() {
        // Thirteen names, so a round has thirteen questions; each string must match a case label
        // in GenerateQuestion character for character.
        randomQuestion.Add("BUCCINATOR");
        randomQuestion.Add("DEPRESSOR ANGULI ORIS");
        randomQuestion.Add("FRONTALIS");
        randomQuestion.Add("MASSETER");
        randomQuestion.Add("OCCIPITALIS");
        randomQuestion.Add("ORBICULUS OCULI");
        randomQuestion.Add("ORBICULUS ORIS");
        randomQuestion.Add("RISORIOUS");
        randomQuestion.Add("STERNICLEIDOMASTOID");
        randomQuestion.Add("TEMPORAL MUSCLE");
        randomQuestion.Add("THYROHYOID");
        randomQuestion.Add("TRAPEZIUS");
        randomQuestion.Add("ZYGOMATICUS MAJOR");
    }

    /// <summary>
    /// Generate the question
    /// </summary>
    public void GenerateQuestion() {
        if (randomQuestion.Count > 0) {
            sliderQuestion.value = 0;
            // The upper bound is exclusive for Unity's integer Random.Range, so the pick stays
            // within the shrinking list.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            // Every case follows one pattern: find the scene object by name, trigger its
            // highlight, tag it "Correct", store it in prevPart and play its audio. An unmatched
            // name would leave prevPart on the last highlighted part.
            switch (randomQuestion[randomElement]) {
                case "BUCCINATOR":
                    buccinator = GameObject.Find("buccinator");
                    buccinator.GetComponent<Animator>().SetTrigger("TurnItRed");
                    buccinator.tag = "Correct";
                    prevPart = buccinator;
                    buccinator.GetComponent<AudioSource>().Play();
                    break;
                case "DEPRESSOR ANGULI ORIS":
                    depressorangulioris = GameObject.Find("depressor-anguli-oris");
                    depressorangulioris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    depressorangulioris.tag = "Correct";
                    prevPart = depressorangulioris;
                    depressorangulioris.GetComponent<AudioSource>().Play();

                    break;
                case "FRONTALIS":
                    frontalis = GameObject.Find("frontalis");
                    frontalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    frontalis.tag = "Correct";
                    prevPart = frontalis;
                    frontalis.GetComponent<AudioSource>().Play();

                    break;
                case "MASSETER":
                    masseter = GameObject.Find("masseter");
                    masseter.GetComponent<Animator>().SetTrigger("TurnItRed");
                    masseter.tag = "Correct";
                    prevPart = masseter;
                    masseter.GetComponent<AudioSource>().Play();

                    break;
                case "OCCIPITALIS":
                    occipitalis = GameObject.Find("occipitalis");
                    occipitalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    occipitalis.tag = "Correct";
                    prevPart = occipitalis;
                    occipitalis.GetComponent<AudioSource>().Play();

                    break;
                case "ORBICULUS OCULI":
                    orbiculusoculi = GameObject.Find("orbiculus-oculi");
                    orbiculusoculi.GetComponent<Animator>().SetTrigger("TurnItRed");
                    orbiculusoculi.tag = "Correct";
                    prevPart = orbiculusoculi;
                    orbiculusoculi.GetComponent<AudioSource>().Play();

                    break;
                case "ORBICULUS ORIS":
                    orbiculusoris = GameObject.Find("orbiculus-oris");
                    orbiculusoris.GetComponent<Animator>().SetTrigger("TurnItRed");
                    orbiculusoris.tag = "Correct";
                    prevPart = orbiculusoris;
                    orbiculusoris.GetComponent<AudioSource>().Play();

                    break;
                case "RISORIOUS":
                    risorious = GameObject.Find("risorious");
                    risorious.GetComponent<Animator>().SetTrigger("TurnItRed");
                    risorious.tag = "Correct";
                    prevPart = risorious;
                    risorious.GetComponent<AudioSource>().Play();

                    break;
                case "STERNICLEIDOMASTOID":
                    sternicleidomastoid = GameObject.Find("sternicleidomastoid");
                    sternicleidomastoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sternicleidomastoid.tag = "Correct";
                    prevPart = sternicleidomastoid;
                    sternicleidomastoid.GetComponent<AudioSource>().Play();

                    break;
                case "TEMPORAL MUSCLE":
                    temporalmuscle = GameObject.Find("temporal-muscle");
                    temporalmuscle.GetComponent<Animator>().SetTrigger("TurnItRed");
                    temporalmuscle.tag = "Correct";
                    prevPart = temporalmuscle;
                    temporalmuscle.GetComponent<AudioSource>().Play();

                    break;
                case "THYROHYOID":
                    thyrohyoid = GameObject.Find("thyrohyoid");
                    thyrohyoid.GetComponent<Animator>().SetTrigger("TurnItRed");
                    thyrohyoid.tag = "Correct";
                    prevPart = thyrohyoid;
                    thyrohyoid.GetComponent<AudioSource>().Play();

                    break;
                case "TRAPEZIUS":
                    trapezius = GameObject.Find("trapezius");
                    trapezius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    trapezius.tag = "Correct";
                    prevPart = trapezius;
                    trapezius.GetComponent<AudioSource>().Play();

                    break;
                case "ZYGOMATICUS MAJOR":
                    zygomaticusmajor = GameObject.Find("zygomaticus-major");
                    zygomaticusmajor.GetComponent<Animator>().SetTrigger("TurnItRed");
                    zygomaticusmajor.tag = "Correct";
                    prevPart = zygomaticusmajor;
                    zygomaticusmajor.GetComponent<AudioSource>().Play();

                    break;
            }
            // Dropping the asked name guarantees no repeats within a round.
            randomQuestion.RemoveAt(randomElement);
        }

        else {
            // An empty list ends the round: the panel coroutine starts, Update stops through
            // gameOver, and the slider is pinned at full.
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
        // Waiting one second gives the final answer popup, which also closes after a second, time
        // to show before the panel replaces the body parts.
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        // Outside scan mode the round unlocks scan and scores taps at five points each; for
        // example, 10 correct and 3 incorrect give 50 points and about 76.92%.
        if (!MuscularSystem.scan) {
            MuscularSystem.isScanUnLocked = true;
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
        }
        // In scan mode correct answers come from MuscularScanL3.correct, zeroed in
        // IntitializeAllValues, while incorrect counts only this script's timeouts.
        if (MuscularSystem.scan) {
            yourScore.text = (MuscularScanL3.correct * 5).ToString();
            correctScore.text = MuscularScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((MuscularScanL3.correct / (MuscularScanL3.correct + incorrect)) * 100).ToString() + "%";

        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // Only the live counter texts return to 0; the correct and incorrect fields keep their
        // values until OnEnable runs again.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
