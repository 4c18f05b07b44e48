/*
 * Drives a timed quiz round over three reproductive organs, asking the player to tap each named
 * part in turn. OnEnable rebuilds the name list and asks the first question. GenerateQuestion
 * picks and removes a random name, highlights and tags the matching object "Correct", and Update
 * counts down a slider and checks clicks by raycast. Answers and timeouts restore the highlighted
 * part, flash a popup for a second and move on. Once every name is used, ShowLevelPanel shows the
 * summary, taking hits from this class or, in scan mode, from ReproductiveScanL2.correct.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class ReproductiveGenerateQuestionL2 : MonoBehaviour
{
    public static ReproductiveGenerateQuestionL2 inst;
    public static int a,b;

    public Slider sliderQuestion;

    GameObject corpusCavernosum, glanPenis, scrotum;

    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
	public Sprite ScanUnlockedSprite;

    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// Kept as floats so the percentage in ShowLevelPanel is computed without integer division.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;

    /// <summary>
    /// Remaining names. GenerateQuestion removes one per call, so the round lasts three questions.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    public bool gameOver;

    /// <summary>
    /// Runs whenever the object is activated. Clearing before AddElements avoids duplicate names on
    /// replay, and filling the list before GenerateQuestion prevents an immediate level complete.
    /// </summary>
    void OnEnable()
    {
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
        // Scan-mode hits are tallied in ReproductiveScanL2, so that tally starts at zero for the
        // summary.
        ReproductiveScanL2.correct = 0;
    }

    void Start()
    {

    }

    void Update()
    {
		if (!gameOver) {
			// The countdown: 0.2 per second crosses 0.98 after about 4.9 seconds. GenerateQuestion
			// sets the slider back to 0, so a timeout is counted once per question.
			if (sliderQuestion.GetComponent<Slider> ().value <= 0.98f) {
				sliderQuestion.GetComponent<Slider> ().value += Time.deltaTime * 0.2f;
			} else if (randomQuestion.Count >= 0) {
                // Retag the timed-out part so that only the next question's part can register as
                // correct.
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive (true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                // A fresh Invoke replaces any pending close, giving this popup its full second.
                CancelInvoke ("PopupClose");
                Invoke ("PopupClose", 1f);
				GenerateQuestion ();
			}

			// Clicks are ignored while scanning; hits on objects tagged neither way do nothing.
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
						// This is incremented after GenerateQuestion. The level panel reads the
						// counts only after its one-second wait, so a miss on the last question is
						// still shown.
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
        // These strings must match the switch cases in GenerateQuestion exactly.
        randomQuestion.Add("CORPUS CAVERNOSUM");
        randomQuestion.Add("GLANS PENIS");
        randomQuestion.Add("SCROTUM");

    }

    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // Random.Range with ints excludes the maximum, so three names give an index of 0, 1 or
            // 2.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "CORPUS CAVERNOSUM":
                    // Find only sees active objects with this exact name, and returns null when
                    // none exists.
                    corpusCavernosum = GameObject.Find("corpus-cavernosum");
                    Debug.LogError("Line1");
                    Debug.LogError(corpusCavernosum.name);
                        corpusCavernosum.GetComponent<Animator>().SetTrigger("TurnItRed");
                    Debug.LogError("Line2");
                    corpusCavernosum.tag = "Correct";
                    Debug.LogError("Line3");
                    prevPart = corpusCavernosum;
                    Debug.LogError("Line4");
                    corpusCavernosum.GetComponent<AudioSource>().Play();
                    Debug.LogError("Line5");
                    break;

                case "GLANS PENIS":
                    glanPenis = GameObject.Find("glans-penis");
                        glanPenis.GetComponent<Animator>().SetTrigger("TurnItRed");
                        glanPenis.tag = "Correct";
                        prevPart = glanPenis;
                        glanPenis.GetComponent<AudioSource>().Play();
                    break;

                case "SCROTUM":
                    scrotum = GameObject.Find("scrotum");
                        scrotum.GetComponent<Animator>().SetTrigger("TurnItRed");
                        scrotum.tag = "Correct";
                        prevPart = scrotum;
                        scrotum.GetComponent<AudioSource>().Play();
                    break;
            }

            // Removing the name after the switch means it cannot be asked twice in one round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // No names remain: gameOver halts Update's timer and input, and the slider is left
            // full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
		// The one-second wait leaves the last popup and counter visible before the summary
		// appears.
		yield return new WaitForSeconds(1);
		bodyParts.SetActive(false);
		levelCompletePanel.SetActive(true);
		bar2BelowInHierarchy.SetActive(true);
		a = 1;
		bar1underGameScene.SetActive(false);

        if (!ReproductiveSystem.scan) 
		{
			// Completing a round outside scan mode unlocks scanning and changes the scan button's
			// sprite.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
			// Five points per correct answer. For example, 2 correct and 1 incorrect give 10 and
			// (2 / 3) * 100, about 66.67%.
			yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
			performanceScore.text= ((correct / (correct+incorrect))*100f)+"%";
		}

        if (ReproductiveSystem.scan)
        {
            // The hits come from ReproductiveScanL2 and the misses from this class, which in scan
            // mode only counts timeouts.
            yourScore.text = (ReproductiveScanL2.correct * 5).ToString();
            correctScore.text = ReproductiveScanL2.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((ReproductiveScanL2.correct / (ReproductiveScanL2.correct + incorrect)) * 100f) + "%";
        }

		scanImage.SetActive(false);
		scope.SetActive(false);
		// Only the on-screen counters are reset; the fields are zeroed in IntitializeAllValues on
		// the next OnEnable.
		incorrectText.text = 0.ToString();
		correctText.text = 0.ToString();
    }
}
