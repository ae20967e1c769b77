/*
 * Runs a ten-question quiz screen. Start resolves the assigned toggles and groups, clears every
 * answer and disables the results button. Each frame, Update enables the results button only when
 * every question group has a toggle on, and copies the name of each group's first active toggle
 * into static QuizResults fields, which outlive a scene load. The two public methods switch scenes
 * by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;

public class Quickquiz : MonoBehaviour
{

    /// <summary>
    /// Its interactable state is rewritten every frame by Update.
    /// </summary>
    public Button answersResult;
    public Button back;
    //Answers Q1
    public Toggle answer1Q1;
    public Toggle answer2Q1;
    public Toggle answer3Q1;
    //Answers Q2
    public Toggle answer1Q2;
    public Toggle answer2Q2;
    public Toggle answer3Q2;
    //Answers Q3
    public Toggle answer1Q3;
    public Toggle answer2Q3;
    public Toggle answer3Q3;
    //Answers Q4
    public Toggle answer1Q4;
    public Toggle answer2Q4;
    public Toggle answer3Q4;
    public Toggle answer4Q4;
    //Answers Q5
    public Toggle answer1Q5;
    public Toggle answer2Q5;
    public Toggle answer3Q5;
    //Answers Q6
    public Toggle answer1Q6;
    public Toggle answer2Q6;
    public Toggle answer3Q6;
    //Answers Q7
    public Toggle answer1Q7;
    public Toggle answer2Q7;
    public Toggle answer3Q7;
    //Answers Q8
    public Toggle answer1Q8;
    public Toggle answer2Q8;
    public Toggle answer3Q8;
    //Answers Q9
    public Toggle answer1Q9;
    public Toggle answer2Q9;
    public Toggle answer3Q9;
    public Toggle answer4Q9;
    //Answers Q10
    public Toggle answer1Q10;
    public Toggle answer2Q10;
    public Toggle answer3Q10;
    public Toggle answer4Q10;
    public Toggle answer5Q10;

    /// <summary>
    /// One group per question. Update reads answers from these groups; the individual toggle fields
    /// are only used in Start, to clear them.
    /// </summary>
    public ToggleGroup q1;
    public ToggleGroup q2;
    public ToggleGroup q3;
    public ToggleGroup q4;
    public ToggleGroup q5;
    public ToggleGroup q6;
    public ToggleGroup q7;
    public ToggleGroup q8;
    public ToggleGroup q9;
    public ToggleGroup q10;
    // Use this for initialization
    void Start()
    {
        //Answer Result Button
        back = back.GetComponent<Button>();
        // GetComponent on a component returns the component of that type on the same GameObject,
        // so these lines keep the same object. An unassigned field fails here, and Start stops
        // before reaching the rest.
        answersResult = answersResult.GetComponent<Button>();
        // It stays disabled until Update sees all ten groups answered.
        answersResult.interactable = false;

        //Set  All Answers
        //Question 1
        answer1Q1 = answer1Q1.GetComponent<Toggle>();
        answer2Q1 = answer2Q1.GetComponent<Toggle>();
        answer3Q1 = answer3Q1.GetComponent<Toggle>();
        //Question 2
        answer1Q2 = answer1Q2.GetComponent<Toggle>();
        answer2Q2 = answer2Q2.GetComponent<Toggle>();
        answer3Q2 = answer3Q2.GetComponent<Toggle>();
        //Question3
        answer1Q3 = answer1Q3.GetComponent<Toggle>();
        answer2Q3 = answer2Q3.GetComponent<Toggle>();
        answer3Q3 = answer3Q3.GetComponent<Toggle>();
        //Question4
        answer1Q4 = answer1Q4.GetComponent<Toggle>();
        answer2Q4 = answer2Q4.GetComponent<Toggle>();
        answer3Q4 = answer3Q4.GetComponent<Toggle>();
        answer4Q4 = answer4Q4.GetComponent<Toggle>();

        //Question5
        answer1Q5 = answer1Q5.GetComponent<Toggle>();
        answer2Q5 = answer2Q5.GetComponent<Toggle>();
        answer3Q5 = answer3Q5.GetComponent<Toggle>();

        //Question6
        answer1Q6 = answer1Q6.GetComponent<Toggle>();
        answer2Q6 = answer2Q6.GetComponent<Toggle>();
        answer3Q6 = answer3Q6.GetComponent<Toggle>();

        //Question7
        answer1Q7 = answer1Q7.GetComponent<Toggle>();
        answer2Q7 = answer2Q7.GetComponent<Toggle>();
        answer3Q7 = answer3Q7.GetComponent<Toggle>();

        //Question8
        answer1Q8 = answer1Q8.GetComponent<Toggle>();
        answer2Q8 = answer2Q8.GetComponent<Toggle>();
        answer3Q8 = answer3Q8.GetComponent<Toggle>();

        //Question9
        answer1Q9 = answer1Q9.GetComponent<Toggle>();
        answer2Q9 = answer2Q9.GetComponent<Toggle>();
        answer3Q9 = answer3Q9.GetComponent<Toggle>();
        answer4Q9 = answer4Q9.GetComponent<Toggle>();

        //Question10
        answer1Q10 = answer1Q10.GetComponent<Toggle>();
        answer2Q10 = answer2Q10.GetComponent<Toggle>();
        answer3Q10 = answer3Q10.GetComponent<Toggle>();
        answer4Q10 = answer4Q10.GetComponent<Toggle>();
        answer5Q10 = answer5Q10.GetComponent<Toggle>();

        // Clearing every toggle makes each group report no answer, so the results button is off on
        // the first frame. Both Q4 and Q9 have four options, Q10 has five, and every other
        // question has three.
        answer1Q1.isOn = false;
        answer2Q1.isOn = false;
        answer3Q1.isOn = false;
        answer1Q2.isOn = false;
        answer2Q2.isOn = false;
        answer3Q2.isOn = false;
        answer1Q3.isOn = false;
        answer2Q3.isOn = false;
        answer3Q3.isOn = false;
        answer1Q4.isOn = false;
        answer2Q4.isOn = false;
        answer3Q4.isOn = false;
        answer4Q4.isOn = false;

        answer1Q5.isOn = false;
        answer2Q5.isOn = false;
        answer3Q5.isOn = false;

        answer1Q6.isOn = false;
        answer2Q6.isOn = false;
        answer3Q6.isOn = false;

        answer1Q7.isOn = false;
        answer2Q7.isOn = false;
        answer3Q7.isOn = false;

        answer1Q8.isOn = false;
        answer2Q8.isOn = false;
        answer3Q8.isOn = false;

        answer1Q9.isOn = false;
        answer2Q9.isOn = false;
        answer3Q9.isOn = false;
        answer4Q9.isOn = false;

        answer1Q10.isOn = false;
        answer2Q10.isOn = false;
        answer3Q10.isOn = false;
        answer4Q10.isOn = false;
        answer5Q10.isOn = false;

        //Set Questions Toggle Group
        q1 = q1.GetComponent<ToggleGroup>();
        // The groups must be resolved in Start, before Update calls AnyTogglesOn and ActiveToggles
        // on them each frame.
        q2 = q2.GetComponent<ToggleGroup>();
        q3 = q3.GetComponent<ToggleGroup>();
        q4 = q4.GetComponent<ToggleGroup>();
        q5 = q5.GetComponent<ToggleGroup>();
        q6 = q6.GetComponent<ToggleGroup>();
        q7 = q7.GetComponent<ToggleGroup>();
        q8 = q8.GetComponent<ToggleGroup>();
        q9 = q9.GetComponent<ToggleGroup>();
        q10 = q10.GetComponent<ToggleGroup>();
    }

    // Update is called once per frame
    void Update()
    {


        // All ten groups must have a toggle on, and && stops at the first empty group. For
        // example, nine answered and Q10 blank gives false, so the button is disabled again.
        if ((q1.AnyTogglesOn() && q2.AnyTogglesOn() && q3.AnyTogglesOn() && q4.AnyTogglesOn() && q5.AnyTogglesOn()) && q6.AnyTogglesOn() && q7.AnyTogglesOn() && q8.AnyTogglesOn() && q9.AnyTogglesOn() && q10.AnyTogglesOn())
        {
            answersResult.interactable = true;
        }
        else
        {
            answersResult.interactable = false;
        }

        //Gets active toggles from toggle group
        foreach (Toggle toggle in q1.ActiveToggles()) { QuizResults.answerQ1 = toggle.name; break; }
        // Each loop keeps only the first active toggle and stores its GameObject name, so renaming
        // a toggle in the scene changes the stored answer. A group with nothing on leaves its
        // QuizResults field unchanged, possibly from an earlier visit.
        foreach (Toggle toggle in q2.ActiveToggles()) { QuizResults.answerQ2 = toggle.name; break; }
        foreach (Toggle toggle in q3.ActiveToggles()) { QuizResults.answerQ3 = toggle.name; break; }
        foreach (Toggle toggle in q4.ActiveToggles()) { QuizResults.answerQ4 = toggle.name; break; }
        foreach (Toggle toggle in q5.ActiveToggles()) { QuizResults.answerQ5 = toggle.name; break; }
        foreach (Toggle toggle in q6.ActiveToggles()) { QuizResults.answerQ6 = toggle.name; break; }
        foreach (Toggle toggle in q7.ActiveToggles()) { QuizResults.answerQ7 = toggle.name; break; }
        foreach (Toggle toggle in q8.ActiveToggles()) { QuizResults.answerQ8 = toggle.name; break; }
        foreach (Toggle toggle in q9.ActiveToggles()) { QuizResults.answerQ9 = toggle.name; break; }
        // Runs every frame, so the stored answers always match the current selection when a scene
        // change is triggered.
        foreach (Toggle toggle in q10.ActiveToggles()) { QuizResults.answerQ10 = toggle.name; break; }

    }

    public void ResultsandAnswers()
    {
        // Loads the scene at build index 4. The answers already sit in QuizResults because Update
        // copies them every frame.
        SceneManager.LoadScene(4);
    }

    public void BacktoExercise()
    {
        // Returns to build index 2, the same scene Introduction.NextScen loads.
        SceneManager.LoadScene(2);
    }

}
