/*
 * Runs a timed identification round over seven organs and nearby structures, one named part at a
 * time. OnEnable refills the name list and poses the first question. GenerateQuestion draws and
 * removes a random name, finds the matching scene object, highlights it and tags it "Correct".
 * Update advances a countdown slider and raycasts taps, then on each answer or timeout restores
 * that part, shows a popup that PopupClose hides a second later, and asks again. When every name
 * has been used, ShowLevelPanel shows the summary, scoring from this class or, in scan mode, from
 * ReproductiveScanL3.correct.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class ReproductiveGenerateQuestionL3 : MonoBehaviour
{
    /// <summary>
    /// Holds the last enabled instance; it is set in OnEnable.
    /// </summary>
    public static ReproductiveGenerateQuestionL3 inst;
    public static int a,b,c;

    public Slider sliderQuestion;

    GameObject fallopianTube, ovary, pubicBone, rectum, ureter, urinaryBladder, uterus;

    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;

    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// Floats, so ShowLevelPanel's ratio keeps its fraction.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;

    /// <summary>
    /// Names not yet asked. One is removed per question, so the round ends after seven questions.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    public bool gameOver;

    /// <summary>
    /// Called on every activation, so each replay starts a clean round. The list is cleared before
    /// refilling so it holds exactly seven names. It is filled before GenerateQuestion, which would
    /// otherwise end the round at once.
    /// </summary>
    void OnEnable()
    {
        c = 0;
        b = 1;
        inst = this;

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
        // Scan-mode hits accumulate in ReproductiveScanL3, so that count is reset here for the
        // summary.
        ReproductiveScanL3.correct = 0;
    }

    void Start()
    {

    }

    void Update()
    {
		if (!gameOver) {
			// The slider acts as the timer: at 0.2 per second it exceeds 0.98 after about 4.9
			// seconds. GenerateQuestion puts it back to 0, so each question times out at most
			// once.
			if (sliderQuestion.GetComponent<Slider> ().value <= 0.98f) {
				sliderQuestion.GetComponent<Slider> ().value += Time.deltaTime * 0.2f;
			} else if (randomQuestion.Count >= 0) {
                // A timeout is a miss. Retagging keeps a single "Correct" object, the one
                // GenerateQuestion tags next.
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive (true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                // Cancelling any earlier pending close stops it from hiding this popup early.
                CancelInvoke ("PopupClose");
                Invoke ("PopupClose", 1f);
				GenerateQuestion ();
			}

			// While scanning, taps are not handled here, and hits on untagged objects are skipped.
			if (!ReproductiveSystem.scan && Input.GetMouseButtonDown (0)) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

				if (Physics.Raycast (ray, out hit, 100f)) {
					if (hit.collider.gameObject.tag == "Correct") {
						correctText.text = (++correct).ToString ();
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                        correctPopup.SetActive (true);
						CancelInvoke ("PopupClose");
						Invoke ("PopupClose", 1f);
						GenerateQuestion ();
					} else if (hit.collider.gameObject.tag == "Incorrect") {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                        incorrectPopup.SetActive (true);
						CancelInvoke ("PopupClose");
						Invoke ("PopupClose", 1f);
						GenerateQuestion ();
						// This is incremented after GenerateQuestion. The summary reads the counts
						// only after a one-second delay, so a miss on the final question is still
						// counted.
						incorrectText.text = (++incorrect).ToString ();
					}
				}
			}
		}
    }

    public void PopupClose()
    {
        timeupPopup.SetActive (false);
        correctPopup.SetActive (false);
        incorrectPopup.SetActive (false);
    }

    public void AddElements()
    {
        // Each name needs an identical case in GenerateQuestion's switch for its part to be
        // highlighted.
        randomQuestion.Add("FALLOPIAN TUBE");
        randomQuestion.Add("OVARY");
        randomQuestion.Add("PUBIC BONE");
        randomQuestion.Add("RECTUM");
        randomQuestion.Add("URETER");
        randomQuestion.Add("URINARY BLADDER");
        randomQuestion.Add("UTERUS");
    }

    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range excludes its upper bound, so seven names yield an index
            // from 0 to 6.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "FALLOPIAN TUBE":
                        // GameObject.Find returns only an active object with this exact name. It
                        // returns null if none exists, which makes the following calls throw.
                        fallopianTube = GameObject.Find("fallopian-tube");
                        // The "TurnItRed" trigger marks the part; Update reverses it with
                        // Animator.Stop and a white tint.
                        fallopianTube.GetComponent<Animator>().SetTrigger("TurnItRed");
                        fallopianTube.tag = "Correct";
                        prevPart = fallopianTube;
                        fallopianTube.GetComponent<AudioSource>().Play();
                    break;

                case "OVARY":
                        ovary = GameObject.Find("ovary");
                        ovary.GetComponent<Animator>().SetTrigger("TurnItRed");
                        ovary.tag = "Correct";
                        prevPart = ovary;
                        ovary.GetComponent<AudioSource>().Play();
                    break;

                case "PUBIC BONE":
                        pubicBone = GameObject.Find("pubic-bone");
                        pubicBone.GetComponent<Animator>().SetTrigger("TurnItRed");
                        pubicBone.tag = "Correct";
                        prevPart = pubicBone;
                        pubicBone.GetComponent<AudioSource>().Play();
                    break;

                case "RECTUM":
                        rectum = GameObject.Find("rectum");
                        rectum.GetComponent<Animator>().SetTrigger("TurnItRed");
                        rectum.tag = "Correct";
                        prevPart = rectum;
                        rectum.GetComponent<AudioSource>().Play();
                    break;

                case "URETER":
                        ureter = GameObject.Find("ureter");
                        ureter.GetComponent<Animator>().SetTrigger("TurnItRed");
                        ureter.tag = "Correct";
                        prevPart = ureter;
                        ureter.GetComponent<AudioSource>().Play();
                    break;

                case "URINARY BLADDER":
                        urinaryBladder = GameObject.Find("urinary-bladder");
                        urinaryBladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                        urinaryBladder.tag = "Correct";
                        prevPart = urinaryBladder;
                        urinaryBladder.GetComponent<AudioSource>().Play();
                    break;

                case "UTERUS":
                        uterus = GameObject.Find("uterus");
                        uterus.GetComponent<Animator>().SetTrigger("TurnItRed");
                        uterus.tag = "Correct";
                        prevPart = uterus;
                        uterus.GetComponent<AudioSource>().Play();
                    break;
            }

            // The name is deleted after the switch has used it, so it is not repeated within the
            // round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // The list is exhausted: gameOver freezes Update's timer and clicks, and the slider is
            // shown full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
		// The delay keeps the last popup and counter on screen for a second before the summary
		// takes over.
		yield return new WaitForSeconds(1);
		bodyParts.SetActive(false);
		levelCompletePanel.SetActive(true);
		bar2BelowInHierarchy.SetActive(true);
		a = 1;
		bar1underGameScene.SetActive(false);

		if (!ReproductiveSystem.scan) 
		{
			// A round finished outside scan mode unlocks scanning and updates the scan button's
			// sprite.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
			// Five points per correct answer. For example, 5 correct and 2 incorrect give 25 and
			// (5 / 7) * 100, about 71.43%.
			yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
			performanceScore.text= ((correct / (correct+incorrect))*100f)+"%";
		}

        if (ReproductiveSystem.scan)
        {
            // The hits are read from ReproductiveScanL3, while misses stay this class's count,
            // which in scan mode holds only timeouts.
            yourScore.text = (ReproductiveScanL3.correct * 5).ToString();
            correctScore.text = ReproductiveScanL3.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((ReproductiveScanL3.correct / (ReproductiveScanL3.correct + incorrect)) * 100f) + "%";
        }

		scanImage.SetActive(false);
		scope.SetActive(false);
		// Only the displayed counters are cleared; correct and incorrect are reset by
		// IntitializeAllValues on the next OnEnable.
		incorrectText.text = 0.ToString();
		correctText.text = 0.ToString();
    }
}
