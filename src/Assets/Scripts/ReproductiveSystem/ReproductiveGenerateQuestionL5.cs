/*
 * Runs a timed quiz over four labelled parts of a cell model, clicking the highlighted part before
 * a slider fills. OnEnable clears and refills the name list, resets the counters and asks the
 * first question. GenerateQuestion highlights, tags "Correct" and sounds one randomly drawn part,
 * removing its name. Update scores each click or time-up, resets prevPart and asks again, and once
 * the list is empty a coroutine shows the level-complete panel with the totals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReproductiveGenerateQuestionL5 : MonoBehaviour {
	
	public static ReproductiveGenerateQuestionL5 inst;


	public static int a;
	public static int b;
	public Slider sliderQuestion;

	///Ect model
	GameObject acrosome;
	GameObject axonome;
	GameObject mitochondria;
	GameObject nucleus;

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
	/// Shrinks by one per question; an empty list is what ends the level.
	/// </summary>
	List<string> randomQuestion = new List<string>();
	int randomElement;
	string questionToEnter;
	public bool gameOver;

	private void OnEnable()
	{

		b = 1;
		inst = this;

		// Clearing first keeps a second OnEnable from doubling the four names.
		randomQuestion.Clear();
		AddElements();
		sliderQuestion.gameObject.SetActive(true);

		// Counters and gameOver must be reset before GenerateQuestion asks the first question.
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
		// Starts the scan count from zero, as ShowLevelPanel uses it in scan mode.
		ReproductiveScanL5.correct = 0;
	}
	void Start()
	{
	}
	void Update()
	{
		if (!gameOver)
		{
			// Adding Time.deltaTime * 0.2 per frame takes roughly 4.9 seconds to pass 0.98.
			if (sliderQuestion.GetComponent<Slider>().value <= .98)
			{
				sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * .2f;
			}
			else if (randomQuestion.Count >= 0)
			{
				// Time ran out: one more incorrect, the part is un-highlighted and the next
				// question follows.
				prevPart.tag = "Incorrect";
				incorrectText.text = (++incorrect).ToString();
				timeupPopup.SetActive(true);
				prevPart.GetComponent<Animator>().Stop();
				prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				CancelInvoke("PopupClose");
				Invoke("PopupClose", 1f);
				GenerateQuestion();
			}



			// Outside scan mode, only colliders within 100 units tagged "Correct" or "Incorrect"
			// count as answers.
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
						// Any earlier pending close is dropped, so this popup gets its whole
						// second.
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
						// ShowLevelPanel reads incorrect only after waiting one second, so this
						// late increment still reaches the totals.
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

		randomQuestion.Add("ACROSOME");
		randomQuestion.Add("AXONOME");
		randomQuestion.Add("MITOCHONDRIA");
		randomQuestion.Add("NUCLEUS");
	


	
	
	}
	public void GenerateQuestion()
	{
		if (randomQuestion.Count > 0)
		{
			sliderQuestion.value = 0f;
			// The upper bound is excluded by the int Random.Range, keeping the index valid.
			randomElement = Random.Range(0, randomQuestion.Count);
			question.text = randomQuestion[randomElement];



			switch (randomQuestion[randomElement])
			{
				case "ACROSOME":
					// Only active objects with exactly this name are found.
					acrosome =  GameObject.Find("acrosome");
					acrosome.GetComponent<Animator>().SetTrigger("TurnItRed");
					acrosome.tag = "Correct";
					prevPart = acrosome;
					acrosome.GetComponent<AudioSource>().Play();
					break;
				case "AXONOME":
					axonome = GameObject.Find("axonome");
					axonome.GetComponent<Animator>().SetTrigger("TurnItRed");
					axonome.tag = "Correct";
					prevPart = axonome;
					axonome.GetComponent<AudioSource>().Play();
					break;
				case "MITOCHONDRIA":
					mitochondria = GameObject.Find("mitochondria");
					mitochondria.GetComponent<Animator>().SetTrigger("TurnItRed");
					mitochondria.tag = "Correct";
					prevPart = mitochondria;
					mitochondria.GetComponent<AudioSource>().Play();
					break;
				case "NUCLEUS":
					nucleus =  GameObject.Find("nucleus");
					nucleus.GetComponent<Animator>().SetTrigger("TurnItRed");
					nucleus.tag = "Correct";
					prevPart = nucleus;
					nucleus.GetComponent<AudioSource>().Play();
					break;

			}
			// The switch still needed the name, so removal comes after it.
			randomQuestion.RemoveAt(randomElement);
		}//endif
		else
		{

			// No names remain: gameOver and a full slider stop Update from scoring or timing.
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

			// Only a normal-mode finish unlocks scan mode.
			ReproductiveSystem.isScanUnLocked = true;
			scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;

			// Four questions each add one to a counter, e.g. 3 correct and 1 incorrect show 15
			// points and 75%.
			yourScore.text = (correct * 5).ToString();
			correctScore.text = (correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
		}//end if 

		if (ReproductiveSystem.scan)
		{
			// In scan mode, the correct total comes from ReproductiveScanL5, and misses come from
			// this script's time-ups.
			yourScore.text = (ReproductiveScanL5.correct * 5).ToString();
			correctScore.text = (ReproductiveScanL5.correct).ToString();
			incorrectScore.text = (incorrect).ToString();
			performanceScore.text = ((ReproductiveScanL5.correct / (ReproductiveScanL5.correct + incorrect)) * 100).ToString() + "%";
		}//endif

		scanImage.SetActive(false);
		scope.SetActive(false);
		incorrectText.text = 0.ToString();
		correctText.text = 0.ToString();

	}
}
