/*
 * Runs a timed quiz over ten respiratory parts. Each question names one part, highlights that
 * scene object and tags it "Correct", and the player must click it before the question slider
 * fills. OnEnable rebuilds the question list and calls GenerateQuestion, which draws and removes a
 * random name and records the highlighted object in prevPart. Update advances the slider, counts a
 * time-out as incorrect, and raycasts clicks against the "Correct" and "Incorrect" tags. Every
 * outcome retags prevPart, shows a one-second popup and asks the next question. Once the list is
 * empty, ShowLevelPanel shows the final scores after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class RespiratoryGenerateQuestionL1 : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable.
    /// </summary>
    public  static RespiratoryGenerateQuestionL1 inst;
    /// <summary>
    /// Per-question timer: GenerateQuestion resets it to 0, Update fills it, and going past 0.98
    /// counts as a time-out.
    /// </summary>
    public Slider sliderQuestion;
    GameObject bronchioles;
    GameObject bronchus;
    GameObject diaphragm;
    GameObject sinussphenodalis;
    GameObject larynx;
    GameObject sinusfrontalis;
    GameObject vertebratetrachea;
    GameObject inferiorlobe;
    GameObject middlelobe;
    GameObject superiorlobe;

    public Text performanceScore;
    public Text question;
    public Text correctText;
    public Text incorrectText;
    public Text yourScore;
    public Text correctScore;
    public Text incorrectScore;
    public GameObject correctPopup;
    public GameObject incorrectPopup;
    public GameObject timeupPopup;
    public GameObject levelCompletePanel;
    public GameObject touchButton;
    public GameObject bodyParts;
    public GameObject bar2BelowInHierarchy;
    public GameObject bar1underGameScene;
    public static int a;
    public static int b;
    public static int c;
    /// <summary>
    /// Kept as float so the performance percentage in ShowLevelPanel divides without integer
    /// truncation.
    /// </summary>
    float correct;
    float incorrect;
    [HideInInspector]
    public GameObject prevPart;
    int randomElement;
    /// <summary>
    /// Names still to be asked; each asked name is removed, so no part repeats within a run.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    string questionToEnter;
    /// <summary>
    /// Set once the list runs out; it stops Update, so no further timing or clicks are scored.
    /// </summary>
    public bool gameOver;
	public GameObject scanButton;
	public GameObject scanImage;
	public GameObject scope;
	public Sprite ScanUnlockedSprite;
	public static bool  flag123;
    private void OnEnable()
    {
        // Static values set to 1 on every enable; a is set to 1 only when the level panel appears.
        c = 1;
        b = 1;
        inst = this;
        // Clearing first keeps a re-enabled level from holding two copies of each name.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        // This call sets prevPart, which Update reads on its first time-out or click.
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
        // Also resets the scan-mode counter that ShowLevelPanel reports when
        // RespiratorySystem.scan is set.
        RespiratoryScanL1.correct = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            // At 0.2 per second the slider goes from 0 past 0.98 in about 4.9 seconds, which is
            // the time allowed per question.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }
            else
            {
                if (randomQuestion.Count >= 0)
                {
                    // Time-out: it is counted as incorrect, and the part loses its "Correct" tag
                    // so a late click on it won't score.
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (++incorrect).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    // Cancelling first restarts the one-second close timer, so a popup raised by a
                    // quick follow-up answer stays up a full second instead of closing with the
                    // earlier pending call.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1f);
                    GenerateQuestion();
                }
            }

            // While RespiratorySystem.scan is set, this class does not read clicks, though the
            // timer above still runs.
            if(!RespiratorySystem.scan)
            {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Only hits within 100 units count; a hit on an object with any other tag is
                // ignored and the timer keeps running.
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.gameObject.tag == "Correct")
                    {
                        correctText.text = (++correct).ToString();
                        // Retagged before GenerateQuestion so the answered part can't score again
                        // once the next part becomes "Correct".
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

                        correctPopup.SetActive(true);

                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);

                        GenerateQuestion();
                    }
                    else
                    if (hit.collider.gameObject.tag == "Incorrect")
                    {
                        prevPart.tag = "Incorrect";
                        prevPart.GetComponent<Animator>().Stop();
                        prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

                        incorrectPopup.SetActive(true);

                        CancelInvoke("PopupClose");
                        Invoke("PopupClose", 1f);

                        GenerateQuestion();
                        // Incremented after GenerateQuestion. If that call ended the level,
                        // ShowLevelPanel still sees this count because it waits one second before
                        // reading it.
                        incorrectText.text = (++incorrect).ToString();
                    }
                }
            }
            }
            
        }
    }

    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);

    }

    /// <summary>
    /// Each name must match a case in GenerateQuestion, where it maps to the scene object name to
    /// highlight.
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("BRONCHIOLES");
        randomQuestion.Add("BRONCHUS");
        randomQuestion.Add("DIAPHRAGM");
        randomQuestion.Add("SINUS SPHENODALIS");
        randomQuestion.Add("LARYNX");
        randomQuestion.Add("SINUS FRONTALIS");
        randomQuestion.Add("VERTEBRATE TRACHEA");
		randomQuestion.Add("INFERIOR LOBE");
        randomQuestion.Add("MIDDLE LOBE");
        randomQuestion.Add("SUPERIOR LOBE");
    }

    public void GenerateQuestion()
    {
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;
            // The int overload of Random.Range excludes the upper bound, so the index is always
            // valid for the list.
            randomElement = Random.Range(0, randomQuestion.Count);
            question.text = randomQuestion[randomElement];
            // Each case finds the scene object by name (GameObject.Find only returns active
            // objects) and fires its "TurnItRed" trigger. It then tags the object "Correct",
            // stores it as prevPart and plays its AudioSource, so each part needs both an Animator
            // and an AudioSource.
            switch (randomQuestion[randomElement])
            {
                case "BRONCHIOLES":
                    bronchioles = GameObject.Find("bronchioles");
                    bronchioles.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bronchioles.tag = "Correct";
                    prevPart = bronchioles;
                    bronchioles.GetComponent<AudioSource>().Play();
                    break;

                case "BRONCHUS":
                    bronchus = GameObject.Find("bronchus");
                    bronchus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    bronchus.tag = "Correct";
                    prevPart = bronchus;
                    bronchus.GetComponent<AudioSource>().Play();
                    break;

                case "DIAPHRAGM":
                    diaphragm = GameObject.Find("diaphragm");
                    diaphragm.GetComponent<Animator>().SetTrigger("TurnItRed");
                    diaphragm.tag = "Correct";
                    prevPart = diaphragm;
                    diaphragm.GetComponent<AudioSource>().Play();
                    break;

                case "SINUS SPHENODALIS":
                    sinussphenodalis = GameObject.Find("sinus-sphenodalis");
                    sinussphenodalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sinussphenodalis.tag = "Correct";
                    prevPart = sinussphenodalis;
                    sinussphenodalis.GetComponent<AudioSource>().Play();
                    break;

                case "LARYNX":
                    larynx = GameObject.Find("larynx");
                    larynx.GetComponent<Animator>().SetTrigger("TurnItRed");
                    larynx.tag = "Correct";
                    prevPart = larynx;
                    larynx.GetComponent<AudioSource>().Play();
                    break;

                case "SINUS FRONTALIS":
                    sinusfrontalis = GameObject.Find("sinus-frontalis");
                    sinusfrontalis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    sinusfrontalis.tag = "Correct";
                    prevPart = sinusfrontalis;
                    sinusfrontalis.GetComponent<AudioSource>().Play();
                    break;

                case "VERTEBRATE TRACHEA":
                    vertebratetrachea = GameObject.Find("vertebrate-trachea");
                    vertebratetrachea.GetComponent<Animator>().SetTrigger("TurnItRed");
                    vertebratetrachea.tag = "Correct";
                    prevPart = vertebratetrachea;
                    vertebratetrachea.GetComponent<AudioSource>().Play();
                    break;
				
				case "INFERIOR LOBE":
                    inferiorlobe = GameObject.Find("inferior-lobe");
                    inferiorlobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    inferiorlobe.tag = "Correct";
                    prevPart = inferiorlobe;
                    inferiorlobe.GetComponent<AudioSource>().Play();
                    break;

                case "MIDDLE LOBE":
                    middlelobe = GameObject.Find("middle-lobe");
                    middlelobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    middlelobe.tag = "Correct";
                    prevPart = middlelobe;
                    middlelobe.GetComponent<AudioSource>().Play();
                    break;
                    
                case "SUPERIOR LOBE":
                    superiorlobe = GameObject.Find("superior-lobe");
                    superiorlobe.GetComponent<Animator>().SetTrigger("TurnItRed");
                    superiorlobe.tag = "Correct";
                    prevPart = superiorlobe;
                    superiorlobe.GetComponent<AudioSource>().Play();
                    break;
            }
            // Removing the asked name means the eleventh call finds the list empty and ends the
            // level.
            randomQuestion.RemoveAt(randomElement);

        }
        else
        {
            // The slider is pinned at 1 and gameOver is set, so Update stops while the coroutine
            // waits.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value=1;
        }

    }

    /// <summary>
    /// Waits one second after the last question, then hides the parts, shows the summary and fills
    /// in its scores.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
       
        bar1underGameScene.SetActive(false);

		// Finishing outside scan mode unlocks scan mode and swaps the scan button to the unlocked
		// sprite.
		if(!RespiratorySystem.scan)
		{
		RespiratorySystem.isScanUnLocked=true;
		scanButton.GetComponent<Image>().sprite= ScanUnlockedSprite;
		
		// Five points per correct answer; for example, 7 correct and 3 incorrect give 35 points
		// and 7/(7+3)*100 = 70%.
		yourScore.text=(correct*5).ToString();
		correctScore.text=correct.ToString();
		incorrectScore.text=incorrect.ToString();
		performanceScore.text=((correct/(correct+incorrect))*100)+"%";
		}
		if(RespiratorySystem.scan)
		{
		// In scan mode the correct count comes from RespiratoryScanL1.correct, while the incorrect
		// count is still this class's own.
		yourScore.text=(RespiratoryScanL1.correct*5).ToString();
		correctScore.text=RespiratoryScanL1.correct.ToString();
		incorrectScore.text=incorrect.ToString();
		performanceScore.text=((RespiratoryScanL1.correct/(RespiratoryScanL1.correct+incorrect))*100)+"%";
			
		}
		scanImage.SetActive(false);
		scope.SetActive(false);
		
        // Clears the in-game counters; the summary fields above keep the final values.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
