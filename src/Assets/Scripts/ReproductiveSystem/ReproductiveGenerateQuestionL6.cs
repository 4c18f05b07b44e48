/*
 * Runs a timed quiz over three labelled parts of an egg model, in which the player clicks the
 * highlighted part before a slider fills. On enable it first makes sure the Level 6 scan screen
 * shows its body parts and bar unless the level-complete panel is up, then refills the names and
 * asks a question. GenerateQuestion draws a name, highlights and tags its part "Correct" and
 * removes the name. Update scores clicks and time-ups and moves on, and an empty list triggers the
 * delayed level-complete panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveGenerateQuestionL6 : MonoBehaviour {
	
	public static ReproductiveGenerateQuestionL6 inst;


	public static int a;
	public static int b;
	public Slider sliderQuestion;

	///Ect model
	GameObject coronaradiata;
	GameObject eggcytoplasm;
	GameObject zonapellucida;

	public Text performanceScore;
	public Text question;

	public Text correctText;
	public Text incorrectText;



	public Text yourScore;
	public Text correctScore;
	public Text incorrectScore;

	public GameObject correctPopup, incorrectPopup,timeupPopup;
	public GameObject levelCompletePanel;
	public GameObject touchButton;
	public GameObject bodyParts;
	public GameObject  bar2BelowInHierarchy, bar1underGameScene;
	public GameObject scanButton;
	public GameObject scanImage;
	public GameObject scope;

	public Sprite ScanUnlockedSprite;

	[HideInInspector]
	public GameObject prevPart;

	float correct;
	float incorrect;


	/// <summary>
	/// Each of the three names is removed when asked; an empty list ends the level.
	/// </summary>
	List<string> randomQuestion = new List<string>();
	int randomElement;
	string questionToEnter;
	public bool gameOver;

	private void OnEnable()
	{
		// GameObject.Find needs the Canvas to be active, but Transform.Find also returns inactive
		// children, which lets these calls reach and re-enable Body Parts_Scan and Bar1 after they
		// were hidden.
		if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Level Complete panel").gameObject.activeSelf)
		{
			if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.activeSelf)
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Body Parts_Scan").gameObject.SetActive(true);
			}
			if (!GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.activeSelf)
			{
				GameObject.Find("Canvas").transform.Find("Panel").transform.Find("Reproductive System Panel").transform.Find("ReproductiveGamePlay").transform.Find("Level 6").transform.Find("ScanGameScreen").transform.Find("Bar1").gameObject.SetActive(true);
			}
		}
		// The question setup below runs whether or not the level-complete panel is showing.
		b = 1;
		inst = this;

		// Clearing before AddElements keeps re-enabling from stacking duplicate names.
		randomQuestion.Clear();
		AddElements();
		sliderQuestion.gameObject.SetActive(true);

		// gameOver and the counters are reset before the first question so Update resumes.
		IntitializeAllValues();
		GenerateQuestion();
	}
	void IntitializeAllValues()
	{
		GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);

		gameOver = false;
		correct = 0;
		incorrect = 0;
		incorrectText.text = 0.ToString ();
		correctText.text = 0.ToString ();
		// Zeroes the scan counter used for the scan-mode totals.
		ReproductiveScanL6.correct = 0;
	}
	void Start()
	{
	}
	void Update()
	{
		if (!gameOver)
		{
			// Growing by Time.deltaTime * 0.2 each frame, the slider passes 0.98 after about 4.9
			// seconds, which ends the question as a time-up.
			if (sliderQuestion.GetComponent<Slider>().value <= .98)
			{
				sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * .2f;
			}
			else if (randomQuestion.Count >= 0)
			{
				// The time-up path counts a miss and un-highlights the part; GenerateQuestion
				// resets the slider, or ends the game when no names are left.
				prevPart.tag = "Incorrect";
				incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive(true);
				prevPart.GetComponent<Animator>().Stop();
				prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				// Rescheduling drops any earlier close, giving the new popup a full second.
				CancelInvoke("PopupClose");
				Invoke("PopupClose", 1f);
				GenerateQuestion();
			}



			// Click answers count only outside scan mode and within 100 units; other tags are
			// ignored.
			if (!ReproductiveSystem.scan && Input.GetMouseButtonDown(0))
			{
				RaycastHit hit;
				var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast(ray, out hit, 100))
				{
					if (hit.collider.gameObject.tag == "Correct")
					{
						correctText.text = (++correct).ToString();
						prevPart.tag = "Incorrect";
						prevPart.GetComponent<Animator>().Stop();
						prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
						correctPopup.SetActive(true);
						CancelInvoke("PopupClose");
						Invoke("PopupClose", 1f);
						GenerateQuestion();
					}
					else if (hit.collider.gameObject.tag == "Incorrect")
					{
						prevPart.tag = "Incorrect";
						prevPart.GetComponent<Animator>().Stop();
						prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
						incorrectPopup.SetActive(true);
						CancelInvoke("PopupClose");
						Invoke("PopupClose", 1f);
						GenerateQuestion();
						// Counted after GenerateQuestion, but ShowLevelPanel's one-second wait
						// means the final totals include it.
						incorrectText.text = (++incorrect).ToString();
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
	public void AddElements()
	{

		randomQuestion.Add("CORONA RADIATA");
		randomQuestion.Add("EGG CYTOPLASM");
		randomQuestion.Add("ZONA PELLUCIDA");
	


	
	
	}
	public void GenerateQuestion()
	{
		if (randomQuestion.Count > 0)
		{
			sliderQuestion.value = 0f;
			// Random.Range excludes its int upper bound, so the index is valid.
			randomElement = Random.Range(0, randomQuestion.Count);
			question.text = randomQuestion[randomElement];



			switch (randomQuestion[randomElement])
			{
				case "CORONA RADIATA":
					// Each part is found by exact name among active objects.
					coronaradiata =  GameObject.Find("corona-radiata");
					coronaradiata.GetComponent<Animator>().SetTrigger("TurnItRed");
					coronaradiata.tag = "Correct";
					prevPart = coronaradiata;
					coronaradiata.GetComponent<AudioSource>().Play();
					break;
				case "EGG CYTOPLASM":
					eggcytoplasm = GameObject.Find("egg-cytoplasm");
					eggcytoplasm.GetComponent<Animator>().SetTrigger("TurnItRed");
					eggcytoplasm.tag = "Correct";
					prevPart = eggcytoplasm;
					eggcytoplasm.GetComponent<AudioSource>().Play();
					break;
				case "ZONA PELLUCIDA":
					zonapellucida = GameObject.Find("zona-pellucida");
					zonapellucida.GetComponent<Animator>().SetTrigger("TurnItRed");
					zonapellucida.tag = "Correct";
					prevPart = zonapellucida;
					zonapellucida.GetComponent<AudioSource>().Play();
					break;

			}
			randomQuestion.RemoveAt(randomElement);
		}//endif
		else
		{

			// With the list empty, gameOver and a full slider freeze timing and scoring.
			StartCoroutine(ShowLevelPanel());
			gameOver = true;
			sliderQuestion.value = 1;

		}
	}

	IEnumerator ShowLevelPanel()
	{
		yield return new WaitForSeconds(1f);
		bodyParts.SetActive(false);
		levelCompletePanel.SetActive(true);
		bar2BelowInHierarchy.SetActive(true);
		a = 1;
		bar1underGameScene.SetActive(false);

		if (!ReproductiveSystem.scan)
		{

			// Completing normal mode unlocks scan mode and changes the scan button sprite.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

			// With three questions, e.g. 2 correct and 1 incorrect give 10 points and 66.66667%.
			yourScore.text = (correct * 5).ToString();
			correctScore.text = (correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
		}//end if 

		if (ReproductiveSystem.scan)
		{
			// Scan mode takes correct answers from ReproductiveScanL6 and misses from this
			// script's time-ups.
			yourScore.text = (ReproductiveScanL6.correct * 5).ToString();
			correctScore.text = (ReproductiveScanL6.correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((ReproductiveScanL6.correct / (ReproductiveScanL6.correct + incorrect)) * 100).ToString() + "%";
		}//endif

		scanImage.SetActive(false);
		scope.SetActive(false);
		incorrectText.text = 0.ToString();
		correctText.text = 0.ToString();

	}
}
