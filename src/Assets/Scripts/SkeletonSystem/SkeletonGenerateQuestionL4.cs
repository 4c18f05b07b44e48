/*
 * Runs the timed level 4 bone quiz. OnEnable fills randomQuestion with twelve bone names and
 * GenerateQuestion draws one at random. It shows the name, finds the scene object with that name,
 * starts its "TurnItRed" animation, tags it "Correct" and stores it in prevPart. Update fills the
 * slider as a timer, and a time-out counts as a miss. Outside scan mode, Update also judges clicks
 * itself. In scan mode SkeletonScanL4 reaches prevPart, the popups and GenerateQuestion through
 * the static inst. Each name is removed once asked, and when none remain ShowLevelPanel shows the
 * results after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkeletonGenerateQuestionL4 : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable, so it points to the most recently enabled instance; SkeletonScanL4 uses it
    /// to reset the highlighted part, cancel popup timers and ask the next question.
    /// </summary>
    public static SkeletonGenerateQuestionL4 inst;
    /// <summary>
    /// Names not yet asked this run; GenerateQuestion removes each one it uses, so a run lasts
    /// exactly as many questions as AddElements adds.
    /// </summary>
    List<string> randomQuestion = new List<string>();
    static public int a;
    static public int b;
    public Slider sliderQuestion;
    private GameObject meta, tibia, phalangesfoot, ulna, fibula, pelvis, clavicle, radius, humerus, phalangeshand, scapula, metarcarpals, femur, temp;
    public Text performanceScore, question, correctText, incorrectText, yourScore, correctScore, incorrectScore;
    public GameObject correctPopup, incorrectPopup, timeupPopup, levelCompletePanel, touchButton, bodyParts, bar2BelowInHierarchy, bar1underGameScene, scanButton, scanImage, scope;
    public Sprite ScanUnlockedSprite;
    /// <summary>
    /// The part currently highlighted and tagged "Correct". Every answer path stops its animator,
    /// whitens it and re-tags it "Incorrect" before asking again, so at most one part carries
    /// "Correct" from this code.
    /// </summary>
    [HideInInspector]
    public GameObject prevPart;
    /// <summary>
    /// Floats so the performance ratio in ShowLevelPanel divides as floats: 9 / 12 gives 0.75, not
    /// 0.
    /// </summary>
    float correct = 0, incorrect = 0;

    int randomElement;
    string questionToEnter;
    /// <summary>
    /// Set true when the list runs out; Update then stops both the timer and click handling.
    /// </summary>
    public bool gameOver = false;

    private void OnEnable()
    {      

        b = 1;
        inst = this;
        // Clearing before AddElements lets a re-enable start over with twelve names instead of
        // twenty-four.
        randomQuestion.Clear();
        AddElements();
        sliderQuestion.gameObject.SetActive(true);
        IntitializeAllValues();
        GenerateQuestion();
    }

    private void IntitializeAllValues()
    {
        GameManager.inst.ToggleBar(GameManager.inst.currentlyOnGamePlay);

        gameOver = false;
        correct = 0;
        incorrect = 0;
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
        // The scan-mode count is reset here because ShowLevelPanel reads it as the correct total
        // when scan mode is on.
        SkeletonScanL4.correct = 0;
    }

    // Use this for initialization
    void Start()
    {


        

    }

    // Update is called once per frame
    void Update()
    {

        if (gameOver == false)
        {
            // The timer grows by 0.2 per second, so from 0 it passes 0.98 after about 4.9 seconds,
            // and the next frame takes the time-up branch.
            if (sliderQuestion.GetComponent<Slider>().value <= 0.98)
            {
                sliderQuestion.GetComponent<Slider>().value += Time.deltaTime * 0.2f;
            }

            else if (randomQuestion.Count >= 0)
            {
                // Time-up is scored as a miss. GenerateQuestion resets the slider to 0, so this
                // branch fires once per question and not every frame.
                prevPart.tag = "Incorrect";
                incorrectText.text = (++incorrect).ToString();
                timeupPopup.SetActive(true);
                prevPart.GetComponent<Animator>().Stop();
                // White with full alpha leaves the sprite in its own colours once the animator is
                // stopped.
                prevPart.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                // Cancelling first means a popup opened by an earlier answer is not shut early by
                // its stale timer; each popup closes one second after the latest answer.
                CancelInvoke("PopupClose");
                Invoke("PopupClose", 1f);
                GenerateQuestion();
            }


            // In scan mode clicks are left to SkeletonScanL4, which scores only through its own
            // raycast.
            if (!SkeletonSystem.scan)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                    // No layer mask here: the first collider within 100 units along the ray
                    // decides the answer.
                    if (Physics.Raycast(ray, out hit, 100f))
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
                            // The miss is counted after GenerateQuestion. On the last question
                            // ShowLevelPanel still sees it, because the coroutine waits one second
                            // before reading incorrect.
                            GenerateQuestion();
                            incorrectText.text = (++incorrect).ToString();
                        }
                    }


                }
            }
        }


    }


    /// <summary>
    /// Hides all three popups at once. It runs by Invoke one second after an answer or time-out,
    /// whichever popup was shown.
    /// </summary>
    public void PopupClose()
    {
        timeupPopup.SetActive(false);
        correctPopup.SetActive(false);
        incorrectPopup.SetActive(false);

    }





    /// <summary>
    /// Each string must match a case label in GenerateQuestion exactly. A name without a case would
    /// be shown with nothing highlighted, and prevPart would still point at the previous part.
    /// </summary>
    public void AddElements()
    {
        randomQuestion.Add("TIBIA");
        randomQuestion.Add("PHALANGES(FOOT)");
        randomQuestion.Add("ULNA");
        randomQuestion.Add("FIBULA");
        randomQuestion.Add("PELVIS");
        randomQuestion.Add("CLAVICLE");
        randomQuestion.Add("RADIUS");
        randomQuestion.Add("HUMERUS");
        randomQuestion.Add("PHALANGES HAND");
        randomQuestion.Add("SCAPULA");
        randomQuestion.Add("METARCARPALS");
        randomQuestion.Add("FEMUR");

    }

    /// <summary>
    /// Draws, shows and highlights one remaining name, or ends the level when none are left.
    /// Callers must have reset the previous part first, since this only marks the new one.
    /// </summary>
    public void GenerateQuestion()
    {
      
        if (randomQuestion.Count > 0)
        {
            sliderQuestion.value = 0;

            // The upper bound is exclusive for integers: with 12 names left the index is 0 to 11.
            randomElement = Random.Range(0, randomQuestion.Count);

            question.text = randomQuestion[randomElement];

            switch (randomQuestion[randomElement])
            {
                case "TIBIA":
                    // GameObject.Find returns only active objects, so a part named exactly "tibia"
                    // must be active when this question comes up. The same holds for every case
                    // below.
                    tibia = GameObject.Find("tibia");
                    tibia.GetComponent<Animator>().SetTrigger("TurnItRed");
                    tibia.tag = "Correct";
                    prevPart = tibia;
                    tibia.GetComponent<AudioSource>().Play();
                    break;
                case "PHALANGES(FOOT)":
                    phalangesfoot = GameObject.Find("phalangesfoot");
                    phalangesfoot.GetComponent<Animator>().SetTrigger("TurnItRed");
                    phalangesfoot.tag = "Correct";
                    prevPart = phalangesfoot;
                    phalangesfoot.GetComponent<AudioSource>().Play();
                    break;
                case "ULNA":
                    ulna = GameObject.Find("ulna");
                    ulna.GetComponent<Animator>().SetTrigger("TurnItRed");
                    ulna.tag = "Correct";
                    prevPart = ulna;
                    ulna.GetComponent<AudioSource>().Play();
                    break;
                case "FIBULA":
                    fibula = GameObject.Find("fibula");
                    fibula.GetComponent<Animator>().SetTrigger("TurnItRed");
                    fibula.tag = "Correct";
                    prevPart = fibula;
                    fibula.GetComponent<AudioSource>().Play();
                    break;
                case "PELVIS":
                    pelvis = GameObject.Find("pelvis");
                    pelvis.GetComponent<Animator>().SetTrigger("TurnItRed");
                    pelvis.tag = "Correct";
                    prevPart = pelvis;
                    pelvis.GetComponent<AudioSource>().Play();
                    break;
                case "RADIUS":
                    radius = GameObject.Find("radius");
                    radius.GetComponent<Animator>().SetTrigger("TurnItRed");
                    radius.tag = "Correct";
                    prevPart = radius;
                    radius.GetComponent<AudioSource>().Play();
                    break;
                case "HUMERUS":
                    humerus = GameObject.Find("humerus");
                    humerus.GetComponent<Animator>().SetTrigger("TurnItRed");
                    humerus.tag = "Correct";
                    prevPart = humerus;
                    humerus.GetComponent<AudioSource>().Play();
                    break;
                case "PHALANGES HAND":
                    phalangeshand = GameObject.Find("phalangeshand");
                    phalangeshand.GetComponent<Animator>().SetTrigger("TurnItRed");
                    phalangeshand.tag = "Correct";
                    prevPart = phalangeshand;
                    phalangeshand.GetComponent<AudioSource>().Play();
                    break;
                case "SCAPULA":
                    scapula = GameObject.Find("scapula");
                    scapula.GetComponent<Animator>().SetTrigger("TurnItRed");
                    scapula.tag = "Correct";
                    prevPart = scapula;
                    scapula.GetComponent<AudioSource>().Play();
                    break;
                case "METARCARPALS":
                    metarcarpals = GameObject.Find("metarcarpals");
                    metarcarpals.GetComponent<Animator>().SetTrigger("TurnItRed");
                    metarcarpals.tag = "Correct";
                    prevPart = metarcarpals;
                    metarcarpals.GetComponent<AudioSource>().Play();
                    break;
                case "FEMUR":
                    femur = GameObject.Find("femur");
                    femur.GetComponent<Animator>().SetTrigger("TurnItRed");
                    femur.tag = "Correct";
                    prevPart = femur;
                    femur.GetComponent<AudioSource>().Play();
                    break;
                case "CLAVICLE":
                    clavicle = GameObject.Find("clavicle");
                    clavicle.GetComponent<Animator>().SetTrigger("TurnItRed");
                    clavicle.tag = "Correct";
                    prevPart = clavicle;
                    clavicle.GetComponent<AudioSource>().Play();
                    break;


            }

            // Removing after the switch keeps the index valid while it is read. The name is never
            // asked again; after three questions, nine remain.
            randomQuestion.RemoveAt(randomElement);



            
        }
        else
        {
            // The panel coroutine starts first but shows nothing for a second. Setting gameOver
            // stops Update, and the full slider stops it looking like a fresh timer.
            StartCoroutine(ShowLevelPanel());

            gameOver = true;
            sliderQuestion.value = 1;
        }

    }
    /// <summary>
    /// Shows the level-complete panel one second after the last question, so the final answer's
    /// popup can be seen, then fills in the results and sets the static a to 1.
    /// </summary>
    IEnumerator ShowLevelPanel()
    {
        yield return new WaitForSeconds(1f);

        bodyParts.SetActive(false);
        levelCompletePanel.SetActive(true);
        bar2BelowInHierarchy.SetActive(true);
        a = 1;
        bar1underGameScene.SetActive(false);

        // Normal mode: the counts come from this class, and the scan button gets its unlocked
        // sprite.
        if (!SkeletonSystem.scan)
        {
            scanButton.GetComponent<Image>().sprite = ScanUnlockedSprite;
            // Five points per correct answer. For example, 9 correct and 3 incorrect give a score
            // of 45 and a performance of 9 / 12 × 100 = 75%.
            yourScore.text = (correct * 5).ToString();
            correctScore.text = correct.ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((correct / (correct + incorrect)) * 100).ToString() + "%";
        }
       

        // Scan mode: the correct count comes from SkeletonScanL4, while misses come from this
        // class's time-outs, since the scan script counts no misses.
        if (SkeletonSystem.scan)
        {
            yourScore.text = (SkeletonScanL4.correct * 5).ToString();
            correctScore.text = (SkeletonScanL4.correct).ToString();
            incorrectScore.text = incorrect.ToString();
            performanceScore.text = ((SkeletonScanL4.correct / (SkeletonScanL4.correct + incorrect)) * 100).ToString() + "%";

        }

        scanImage.SetActive(false);
        scope.SetActive(false);

        // Clears the in-game counters so the next run starts at 0.
        incorrectText.text = 0.ToString();
        correctText.text = 0.ToString();
    }
}
