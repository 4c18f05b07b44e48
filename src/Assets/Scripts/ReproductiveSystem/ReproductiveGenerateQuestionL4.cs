/*
 * Runs a timed quiz over six parts of a reproductive model: each question highlights one part,
 * plays its sound and tags it "Correct", and the player must click it before a slider timer fills.
 * OnEnable refills the list and resets the counters. GenerateQuestion draws and removes a name at
 * random, and Update advances the timer, scores clicks or time-ups and then calls GenerateQuestion
 * again. prevPart carries the highlighted part from GenerateQuestion to Update so it can be reset.
 * When no names remain, gameOver stops Update and a coroutine fills in the level-complete panel
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveGenerateQuestionL4 : MonoBehaviour {
	
	public static ReproductiveGenerateQuestionL4 inst;


	public static int a;
	public static int b;
	public Slider sliderQuestion;

	///Ect model
	GameObject cervix;
	GameObject fallopiantube;
	GameObject ovarianligament;
	GameObject ovary;
	GameObject uterus;
	GameObject vagina;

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

	/// <summary>
	/// Floats, so the percentage in ShowLevelPanel divides without integer truncation.
	/// </summary>
	float correct;
	float incorrect;


	/// <summary>
	/// Names still to be asked; each is removed once drawn, so a run asks every part once.
	/// </summary>
	List<string> randomQuestion = new List<string>();
	int randomElement;
	string questionToEnter;
	public bool gameOver;

	private void OnEnable()
	{

		b = 1;
		inst = this;

		// Cleared before refilling so that re-enabling the object starts from six names instead of
		// appending duplicates.
		randomQuestion.Clear();
		AddElements();
		sliderQuestion.gameObject.SetActive(true);

		// Resets gameOver and the counters, including the scan script's counter, before the first
		// question, since Update does nothing while gameOver is true.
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
		ReproductiveScanL4.correct = 0;
	}
	void Start()
	{
	}
	void Update()
	{
		if (!gameOver)
		{
			// At Time.deltaTime * 0.2 per frame the slider climbs from 0 past 0.98 in about 4.9
			// seconds, the time allowed per question.
			if (sliderQuestion.GetComponent<Slider>().value <= .98)
			{
				sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * .2f;
			}
			else if (randomQuestion.Count >= 0)
			{
				// Time-up counts as incorrect; GenerateQuestion then resets the slider to 0, or
				// sets it to 1 with gameOver when no names are left.
				prevPart.tag = "Incorrect";
				incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive(true);
				prevPart.GetComponent<Animator>().Stop();
				prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				// Cancelling first leaves only the latest close pending, so a newly opened popup
				// stays up a full second.
				CancelInvoke("PopupClose");
				Invoke("PopupClose", 1f);
				GenerateQuestion();
			}



			// Clicks are read only outside scan mode; the ray reaches 100 units, and hits with any
			// tag other than "Correct" or "Incorrect" change nothing.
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
						// Incremented after GenerateQuestion, yet still in the final score,
						// because ShowLevelPanel reads the counters only after its one-second
						// wait.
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

		randomQuestion.Add("CERVIX");
		randomQuestion.Add("FALLOPIAN TUBE");
		randomQuestion.Add("OVARIAN LIGAMENT");
		randomQuestion.Add("OVARY");
		randomQuestion.Add("UTERUS");
		randomQuestion.Add("VAGINA");


	
	
	}
	public void GenerateQuestion()
	{
		if (randomQuestion.Count > 0)
		{
			sliderQuestion.value = 0f;
			// The int overload of Random.Range excludes the upper bound, so the index stays inside
			// the list.
			randomElement = Random.Range(0, randomQuestion.Count);
			question.text = randomQuestion[randomElement];



			switch (randomQuestion[randomElement])
			{
				case "CERVIX":
					// GameObject.Find matches active objects by name, so each part must be active
					// in the scene under this exact name.
					cervix =  GameObject.Find("cervix");
					cervix.GetComponent<Animator>().SetTrigger("TurnItRed");
					cervix.tag = "Correct";
					prevPart = cervix;
					cervix.GetComponent<AudioSource>().Play();
					break;
				case "FALLOPIAN TUBE":
					fallopiantube = GameObject.Find("fallopian-tube");
					fallopiantube.GetComponent<Animator>().SetTrigger("TurnItRed");
					fallopiantube.tag = "Correct";
					prevPart = fallopiantube;
					fallopiantube.GetComponent<AudioSource>().Play();
					break;
				case "OVARIAN LIGAMENT":
					ovarianligament = GameObject.Find("ovarian-ligament");
					ovarianligament.GetComponent<Animator>().SetTrigger("TurnItRed");
					ovarianligament.tag = "Correct";
					prevPart = ovarianligament;
					ovarianligament.GetComponent<AudioSource>().Play();
					break;
				case "OVARY":
					ovary =  GameObject.Find("ovary");
					ovary.GetComponent<Animator>().SetTrigger("TurnItRed");
					ovary.tag = "Correct";
					prevPart = ovary;
					ovary.GetComponent<AudioSource>().Play();
					break;
				case "UTERUS":
					uterus = GameObject.Find("uterus");
					uterus.GetComponent<Animator>().SetTrigger("TurnItRed");
					uterus.tag = "Correct";
					prevPart = uterus;
					uterus.GetComponent<AudioSource>().Play();
					break;
				case "VAGINA":
					vagina = GameObject.Find("vagina");
					vagina.GetComponent<Animator>().SetTrigger("TurnItRed");
					vagina.tag = "Correct";
					prevPart = vagina;
					vagina.GetComponent<AudioSource>().Play();
					break;
				

			}
			randomQuestion.RemoveAt(randomElement);
		}//endif
		else
		{

			// The level ends; pinning the slider at 1 and setting gameOver stop any further
			// scoring in Update.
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

			// Finishing outside scan mode unlocks scan mode and swaps the scan button's sprite.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

			// Each question adds one to correct or incorrect here, so they total six; e.g. 4 and 2
			// give a score of 20 and 66.66667%.
			yourScore.text = (correct * 5).ToString();
			correctScore.text = (correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
		}//end if 

		if (ReproductiveSystem.scan)
		{
			// In scan mode, correct answers come from ReproductiveScanL4's counter, while misses
			// are this script's time-ups.
			yourScore.text = (ReproductiveScanL4.correct * 5).ToString();
			correctScore.text = (ReproductiveScanL4.correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((ReproductiveScanL4.correct / (ReproductiveScanL4.correct + incorrect)) * 100).ToString() + "%";
		}//endif

		scanImage.SetActive(false);
		scope.SetActive(false);
		incorrectText.text = 0.ToString();
		correctText.text = 0.ToString();

	}
}
