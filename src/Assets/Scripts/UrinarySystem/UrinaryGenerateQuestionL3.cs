/*
 * Runs the level-three timed quiz over five kidney and urinary parts. Each question names a part,
 * triggers its highlight animation and sound, and tags it "Correct" so a click raycast can
 * recognise it. OnEnable first restores the scan screen's body parts and bar when its
 * level-complete panel is hidden. It then refills the questions, resets the counters and asks the
 * first one. Update drives a countdown slider and normal-mode clicks, while UrinaryScanL3 answers
 * in scan mode through inst and prevPart. Once the list is empty, ShowLevelPanel shows the
 * results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UrinaryGenerateQuestionL3 : MonoBehaviour {

    /// <summary>
    /// Set to the enabled instance so UrinaryScanL3 can reach prevPart, the popups and
    /// GenerateQuestion.
    /// </summary>
    public static UrinaryGenerateQuestionL3 inst;
    public static int  a;
    public static int  b;
    public static int c;
    public Slider sliderQuestion;
    GameObject  calyx;
    GameObject cortex;
    GameObject medulla;
     GameObject renalpelvis;
     GameObject ureter;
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
    public GameObject scanButton;
    public GameObject scanImage;
    public GameObject scope;
    public Sprite ScanUnlockedSprite;
    /// <summary>
    /// The part asked about most recently. It stays tagged "Correct" until answered or timed out,
    /// then it is retagged "Incorrect" and its color is reset to white.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Floats keep the performance percentage from truncating; for example 3 correct and 1
    /// incorrect gives 3/4*100 = 75%.
    /// </summary>
    float correct;
	float incorrect;
	/// <summary>
	/// Parts not yet asked this round; each question removes its entry, so every part comes up once
	/// per round.
	/// </summary>
	List<string> randomQuestion=new List<string>();
	int randomElement;
	string questionToEnter;
    public bool gameOver;



    private void OnEnable()
    {
        // Walks a fixed path under the active Canvas by child name; every named child along it
        // must exist, or Find returns null and the chain throws. The body parts and bar are
        // reactivated only while the level-complete panel is hidden.
        if(GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf==false)
        {
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
            }
            if (GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf == false)
            {
                GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Urinary System Panel").transform.Find("UrinaryGamePlay").transform.Find("Level 3").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
            }
        }
        
        // Clearing before AddElements stops a re-enable from doubling the list, and the counters
        // are reset before the first question restarts the slider.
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
        // Scan-mode hits are counted on UrinaryScanL3, so its static total is zeroed here as well.
        UrinaryScanL3.correct = 0;

    }

    void Start () {

	}

	void Update () {

        if (!gameOver)
        {
           
                // The slider adds 0.2 per second, so a question times out roughly 4.9 seconds
                // after the slider is reset to 0.
                if (sliderQuestion.GetComponent<Slider>().value <= 0.98f)
                {
                    sliderQuestion.GetComponent<Slider>().value += Time.deltaTime*0.2f;

                }
                else if (randomQuestion.Count >= 0)
                {
                    // A timeout counts as incorrect: the highlighted part loses its "Correct" tag
                    // and its color, and the next question resets the slider.
                    prevPart.tag = "Incorrect";
                    incorrectText.text = (incorrect += 1).ToString();
                    timeupPopup.SetActive(true);
                    prevPart.GetComponent<Animator>().Stop();
                    prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    // Restarting the one-second close keeps an older pending close from hiding
                    // this popup early.
                    CancelInvoke("PopupClose");
                    Invoke("PopupClose", 1);

                    GenerateQuestion();
                }

            // In scan mode clicks are skipped here, so only UrinaryScanL3 can answer.
            if (!UrinarySystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    // Raycasts up to 100 units against 3D colliders; hits on objects tagged
                    // neither "Correct" nor "Incorrect" are ignored.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if (hit.collider.gameObject.tag == "Correct")
                        {
                            correctText.text = (correct += 1).ToString();
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            correctPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1);
                            GenerateQuestion();
                            
                        }
                        else if (hit.collider.gameObject.tag == "Incorrect")
                        {
                            // A click on any other part tagged "Incorrect" ends the question as
                            // wrong.
                            prevPart.tag = "Incorrect";
                            prevPart.GetComponent<Animator>().Stop();
                            prevPart.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                            incorrectPopup.SetActive(true);
                            CancelInvoke("PopupClose");
                            Invoke("PopupClose", 1);
                            GenerateQuestion();
                            incorrectText.text = (incorrect += 1).ToString();
                        }

                    }
                }
            }
        }
		
	}
    /// <summary>
    /// Hides all three popups; scheduled one second after each answer or timeout.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);

    }

    public void AddElements()
    {
	 randomQuestion.Add("CALYX");
	 randomQuestion.Add("CORTEX");
	 randomQuestion.Add("MEDULLA");
	 randomQuestion.Add("RENAL PELVIS");
	 randomQuestion.Add("URETER");
    }

    /// <summary>
    /// Random.Range with ints excludes its upper bound, giving an index in 0..Count-1.
    /// GameObject.Find only returns active objects, so each named part must be active.
    /// </summary>
    public void GenerateQuestion()
    {
	    
	if (randomQuestion.Count>0)
	    {
            sliderQuestion.value = 0;
            randomElement = Random.Range(0, randomQuestion.Count);
	    question.text=randomQuestion[randomElement];
		    switch(randomQuestion[randomElement])
		    {

            case "CALYX":
                 calyx = GameObject.Find("calyx").gameObject;
                calyx.GetComponent<Animator>().SetTrigger("TurnItRed");
                calyx.tag = "Correct";
                prevPart = calyx;
                calyx.GetComponent<AudioSource>().Play();
                break;

		    case "CORTEX":
                         cortex = GameObject.Find("cortex").gameObject;
                        cortex.GetComponent<Animator>().SetTrigger("TurnItRed");
                        cortex.tag = "Correct";
                        prevPart = cortex;
                        cortex.GetComponent<AudioSource>().Play();
                        break;

		    case "MEDULLA":
                        medulla = GameObject.Find("medulla").gameObject;
                        medulla.GetComponent<Animator>().SetTrigger("TurnItRed");
                        medulla.tag = "Correct";
                        prevPart = medulla;
                        medulla.GetComponent<AudioSource>().Play();
                        break;


            case "RENAL PELVIS":
                        renalpelvis = GameObject.Find("renal-pelvis").gameObject;
                        renalpelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                        renalpelvis.tag = "Correct";
                        prevPart = renalpelvis;
                        renalpelvis.GetComponent<AudioSource>().Play();
                        break;

		     case "URETER":
                        ureter = GameObject.Find("ureter").gameObject;
                        ureter.GetComponent<Animator>().SetTrigger("TurnItRed");
                        ureter.tag = "Correct";
                        prevPart = ureter;
                        ureter.GetComponent<AudioSource>().Play();
                        break;
		    }
		        // Removal happens after the switch so randomElement still points at the asked part
		        // during the lookup. After five questions, the next call takes the else branch.
		        randomQuestion.RemoveAt(randomElement);
	    } 
	else
	    {
            // gameOver halts Update's timer and click checks while the coroutine waits one second.
            StartCoroutine(ShowLevelPanel());
            gameOver = true;
            sliderQuestion.value = 1;
        }
	}
    /// <summary>
    /// Normal mode unlocks scan mode and swaps the scan button sprite. The score is 5 points per
    /// correct answer. In scan mode the correct count comes from UrinaryScanL3 and incorrect holds
    /// only timeouts; for example 4 hits and 1 timeout give 20 points and 80%.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1);

        
        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);
        if (!UrinarySystem.scan)
        {
            UrinarySystem.isScanUnLocked = true;
            

            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            yourScore.text = ((correct) * 5).ToString();
            correctScore.text = (correct).ToString();
            incorrectScore.text = (incorrect).ToString();
            performanceScore.text = correct / (correct + incorrect) * 100 + "%";
        }
        if (UrinarySystem.scan)
        {
            yourScore.text = (UrinaryScanL3.correct * 5).ToString();
            correctScore.text = (UrinaryScanL3.correct).ToString();
            incorrectScore.text = (incorrect).ToString();
            performanceScore.text = UrinaryScanL3.correct / (UrinaryScanL3.correct + incorrect) * 100 + "%";
        }
        scanImage.SetActive(false);
        scope.SetActive(false);
        // The in-game counters go back to 0 while the result texts keep the final totals.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }

}
