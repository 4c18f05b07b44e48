/*
 * Runs a timed quiz round that names one reproductive organ at a time and asks the player to tap
 * it. OnEnable refills a list of six organ names and asks the first question. GenerateQuestion
 * draws and removes a random name, highlights the matching scene object and tags it "Correct".
 * Update runs a countdown slider and raycasts clicks; each answer or timeout resets the
 * highlighted part, shows a popup that PopupClose hides a second later, and asks the next
 * question. When the list runs out, ShowLevelPanel fills a summary from this class's counts, or in
 * scan mode from ReproductiveScanL1.correct.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class ReproductiveGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently enabled instance, assigned in OnEnable.
    /// </summary>
    public static ReproductiveGenerateQuestionL1 inst;
    public static int a,b,c;

    public static bool flag123;

    public Slider sliderQuestion;

    GameObject bladder, Epididymis, prostateGland, seminalVesicles, Testis, vasDeferens;
    
    public Text performanceScore,  question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton;
    public GameObject bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;

    [HideInInspector]
    public GameObject prevPart;

    /// <summary>
    /// Floats, so the performance percentage in ShowLevelPanel divides without integer truncation.
    /// </summary>
    float correct, incorrect;
    int randomElement;
    string questionToEnter;

    /// <summary>
    /// Names still to be asked. Each GenerateQuestion removes one, so every name is asked once per
    /// round.
    /// </summary>
    List<string> randomQuestion = new List<string>();

    public bool gameOver;

    /// <summary>
    /// Runs on every activation, so a replayed round starts over. Clear precedes AddElements to
    /// keep the list at six names. Both must precede GenerateQuestion, which would otherwise find
    /// the list empty and end the round at once.
    /// </summary>
    void OnEnable()
    {
        c = 1;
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
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        correct = 0;
        incorrect = 0;
        // Scan-mode hits are counted in ReproductiveScanL1, so that count is zeroed here for the
        // summary as well.
        ReproductiveScanL1.correct = 0;
    }

    void Start()
    {
  
    }

    void Update()
    {
		if (!gameOver) {
			// The slider is the countdown. At 0.2 per second it passes 0.98 after about 4.9
			// seconds, and GenerateQuestion resets it to 0, so the timeout branch fires once per
			// question.
			if (sliderQuestion.GetComponent<Slider> ().value <= 0.98f) {
				sliderQuestion.GetComponent<Slider> ().value += Time.deltaTime * 0.2f;
			} else if (randomQuestion.Count >= 0) {
                // A timeout counts as a miss. Retagging the part "Incorrect" leaves only the part
                // GenerateQuestion tags next as "Correct".
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive (true);
                prevPart.GetComponent<Animator>().Stop();
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                // Cancelling first leaves a single pending close, so an earlier call cannot hide
                // this popup before its full second.
                CancelInvoke ("PopupClose");
                Invoke ("PopupClose", 1f);
				GenerateQuestion ();
			}

			// In scan mode taps are ignored here. Hits on objects carrying neither tag are ignored
			// too.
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
						// This is counted after GenerateQuestion runs. If that was the last
						// question, the summary coroutine waits a second before reading the count,
						// so this miss is still included.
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
        // Each name must match a case in GenerateQuestion's switch, or no part is highlighted for
        // it.
        randomQuestion.Add("BLADDER");
        randomQuestion.Add("EPIDIDYMIS");
        randomQuestion.Add("PROSTATE GLAND");
        randomQuestion.Add("SEMINAL VESICLES");
        randomQuestion.Add("TESTIS");
        randomQuestion.Add("VAS DEFERENS");

    }

    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The integer Random.Range excludes its upper bound, so with six names left the index
            // is 0 to 5.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "BLADDER":
                        // GameObject.Find only returns an active object with exactly this name. It
                        // returns null when none exists, and the calls below would then throw.
                        bladder = GameObject.Find("bladder");
                        // The "TurnItRed" trigger highlights the part; Update undoes it with
                        // Animator.Stop and a white colour.
                        bladder.GetComponent<Animator>().SetTrigger("TurnItRed");
                        bladder.tag = "Correct";
                        prevPart = bladder;
                        bladder.GetComponent<AudioSource>().Play();
                    break;

                case "EPIDIDYMIS":
                        Epididymis = GameObject.Find("epididymis");
                        Epididymis.GetComponent<Animator>().SetTrigger("TurnItRed");
                        Epididymis.tag = "Correct";
                        prevPart = Epididymis;
                        Epididymis.GetComponent<AudioSource>().Play();
                    break;

                case "PROSTATE GLAND":
                        prostateGland = GameObject.Find("prostate-gland");
                        prostateGland.GetComponent<Animator>().SetTrigger("TurnItRed");
                        prostateGland.tag = "Correct";
                        prevPart = prostateGland;
                        prostateGland.GetComponent<AudioSource>().Play();
                    break;

                case "SEMINAL VESICLES":
                        seminalVesicles = GameObject.Find("seminal-vesicles");
                        seminalVesicles.GetComponent<Animator>().SetTrigger("TurnItRed");
                        seminalVesicles.tag = "Correct";
                        prevPart = seminalVesicles;
                        seminalVesicles.GetComponent<AudioSource>().Play();
                    break;

                case "TESTIS":
                        Testis = GameObject.Find("testis");
                        Testis.GetComponent<Animator>().SetTrigger("TurnItRed");
                        Testis.tag = "Correct";
                        prevPart = Testis;
                        Testis.GetComponent<AudioSource>().Play();
                    break;

                case "VAS DEFERENS":
                        vasDeferens = GameObject.Find("vas-deferens");
                        vasDeferens.GetComponent<Animator>().SetTrigger("TurnItRed");
                        vasDeferens.tag = "Correct";
                        prevPart = vasDeferens;
                        vasDeferens.GetComponent<AudioSource>().Play();
                    break;
            }

            // The name is removed only after the switch has read it, so it is never asked again
            // this round.
            randomQuestion.RemoveAt(randomElement);
        }
        else
        {
            // With no names left the round ends. gameOver stops Update's timer and click handling,
            // and the slider is shown full.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
    }

    IEnumerator ShowLevelPanel()
    {
        // The one-second wait lets the last answer's popup and counter show before the panel
        // replaces the body parts.
        yield return new WaitForSeconds(1);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
		if (!ReproductiveSystem.scan) 
		{
			// Finishing a round outside scan mode unlocks scanning and swaps the scan button's
			// sprite.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
			// Each correct answer is worth 5 points. For example, 4 correct and 2 incorrect give
			// 20 and (4 / 6) * 100, about 66.67%.
			yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
			performanceScore.text= ((correct / (correct+incorrect))*100f)+"%";
		}
        if(ReproductiveSystem.scan)
        {
            // The correct count comes from ReproductiveScanL1, while misses still come from this
            // class, which in scan mode only counts timeouts.
            yourScore.text = (ReproductiveScanL1.correct * 5).ToString();
            correctScore.text = ReproductiveScanL1.correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((ReproductiveScanL1.correct / (ReproductiveScanL1.correct + incorrect)) * 100f) + "%";
        }

        scanImage.SetActive(false);
        scope.SetActive(false);
        // Only the on-screen counters are cleared; correct and incorrect keep their values until
        // the next OnEnable.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
