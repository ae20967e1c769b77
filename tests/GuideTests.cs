/*
 * Drives scene 2 through its buttons and toggle the way a user would, then reads the state back
 * from UI texts, the interactable flags of buttons and which named objects are active. The helpers
 * read the step number from the title, step to the last sub-step and answer there, and sample a
 * bolt's x position 300 ms into its animation. The tests cover the display of a sub-step, the yes
 * and no branching over steps 1 to 6 that ends in scene 3, the back button and the overlay toggle.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene 2: TaskManagement with AnimationManager, as the guide's scene joins them.
/// </summary>
public class GuideTests : SceneTest
{
    public GuideTests()
    {
        LoadScene(2);
    }

    private static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    private static bool Active(string name)
    {
        // GameObject.Find finds only active objects, so false means the object is inactive or
        // absent.
        return GameObject.Find(name) != null;
    }

    private static int Step
    {
        // The character at index 5 of the title is read as one digit, so '3' - '0' gives 3, which
        // only holds for single-digit steps.
        get { return Text("titleTaskDescription")[5] - '0'; }
    }

    /// <summary>
    /// How far along x the bolt has come 300 ms into its sub-step's animation.
    /// </summary>
    private static float BoltAfterAWhile(string name)
    {
        // The sleep is real time, so the one frame after it samples the animation about 0.3 s into
        // its one-second stroke.
        Thread.Sleep(300);
        Host.RunFrame();
        return GameObject.Find(name).transform.localPosition.x;
    }

    /// <summary>
    /// Steps through to the last sub-step, where yes and no are offered, and answers.
    /// </summary>
    private static void Answer(string button)
    {
        // The next button goes non-interactable on the last sub-step, which is where the answer
        // buttons become usable.
        while (Find<Button>("nextSubStepButton").interactable)
        {
            Click("nextSubStepButton");
        }
        Assert.True(Find<Button>(button).interactable);
        Click(button);
    }

    [Fact]
    public void ASubStepShowsItsTextsObjectsAndButtons()
    {
        Assert.Equal(1, Step);
        Assert.Equal("1 / 6", Text("subSteps"));
        Assert.Equal("1.1) Partially loosen the 1st allen bolt of both taperlocks", Text("subStepsInstructions"));
        // The current sub-step's line is drawn in (1, 0.4, 0.4) and the other lines in white.
        Assert.Equal(new Color(1, 0.4f, 0.4f), Find<Text>("instructionText1").color);
        Assert.Equal(new Color(1, 1, 1), Find<Text>("instructionText2").color);
        Assert.True(Active("key_CWSmallBoltFix2R"));
        Assert.False(Active("key_CWSmallBoltFix1L"));
        Assert.False(Active("Meter"));
        Assert.False(Find<Canvas>("remarkCanvas").enabled);
        Assert.False(Find<Button>("previousSubStepButton").interactable);
        Assert.True(Find<Button>("nextSubStepButton").interactable);
        Assert.False(Find<Button>("yesButton").interactable);
        Assert.Equal("Take me back to the Introduction Page", Text("backButtonText"));

        Click("nextSubStepButton");
        Assert.Equal("2 / 6", Text("subSteps"));
        Assert.False(Active("key_CWSmallBoltFix2R"));
        Assert.True(Active("key_CWSmallBoltFix1L"));
        Assert.True(Find<Button>("previousSubStepButton").interactable);

        Click("previousSubStepButton");
        Assert.Equal("1 / 6", Text("subSteps"));

        Answer("yesButton");
        Assert.Equal(2, Step);
        Assert.Equal("1 / 3", Text("subSteps"));
        Assert.True(Active("Meter"));
        Assert.True(Find<Canvas>("remarkCanvas").enabled);
        Assert.Equal("Take me back to Step 1", Text("backButtonText"));
    }

    [Fact]
    public void NoLeadsToEachCorrectionStepAndTheLastYesToTheQuiz()
    {
        Answer("yesButton");
        // From step 2, no leads into the correction step 3, and yes at step 3 leads to 4.
        Answer("noButton");
        Assert.Equal(3, Step);
        // Step 1 ended screwing this bolt in; step 3 screws it in again from 1 out to its rest.
        Click("nextSubStepButton");
        // The bolt starts at -1 and moves toward its rest at 0, so after 300 ms it lies strictly
        // between them.
        Assert.InRange(BoltAfterAWhile("CWSmallBoltFix1L"), -0.99f, -0.05f);
        Answer("yesButton");
        Assert.Equal(4, Step);
        Answer("noButton");
        Assert.Equal(5, Step);
        Answer("noButton");
        Assert.Equal(6, Step);
        Assert.Equal("1 / 10", Text("subSteps"));
        Answer("yesButton");
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void YesSkipsEachCorrectionStep()
    {
        Answer("yesButton");
        Answer("yesButton");
        Assert.Equal(4, Step);
        Answer("yesButton");
        Assert.Equal(6, Step);

        // Back goes to the step numbered one lower, step 5, even though this path skipped it.
        Click("backButton");
        Assert.Equal(5, Step);
        Assert.Equal("1 / 5", Text("subSteps"));
        Answer("yesButton");
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void BackGoesOneStepBackAndFromStepOneToTheIntroduction()
    {
        Answer("yesButton");
        Click("nextSubStepButton");
        // Back from step 2 lands on step 1 at its first sub-step, not at the last one shown.
        Click("backButton");
        Assert.Equal(1, Step);
        Assert.Equal("1 / 6", Text("subSteps"));
        // The sub-step landed on starts its own animation: the bolt is screwed out from rest.
        Assert.InRange(BoltAfterAWhile("CWSmallBoltFix2R"), -0.99f, -0.05f);

        Click("backButton");
        // Back from step 1 loads scene 1.
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void TheOverlayToggleShowsTheTechnicalUnit()
    {
        Assert.False(Active("TechnicalUnit"));
        // The toggle's change shows only after a frame, so the test runs one before each check.
        Find<Toggle>("virtualOverlay").isOn = true;
        Host.RunFrame();
        Assert.True(Active("TechnicalUnit"));
        Find<Toggle>("virtualOverlay").isOn = false;
        Host.RunFrame();
        Assert.False(Active("TechnicalUnit"));
    }
}
