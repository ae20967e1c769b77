/*
 * Drives the quiz scene through its toggles and checks that results unlock only when each of
 * questions 1 to 10 has one answer, that QuizResults keeps the answers, and that back returns to
 * the guide.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenes 3 and 4: the quiz and its results.
/// </summary>
public class QuizTests : SceneTest
{
    [Fact]
    public void ResultsUnlockOnlyWithEveryQuestionAnswered()
    {
        // Loaded without running a frame, so the toggle set next is set before the scene's first
        // frame, which leaves it off.
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        Find<Toggle>("answer2Q1").isOn = true;
        Host.RunFrame();
        Assert.False(Find<Toggle>("answer2Q1").isOn);
        Assert.False(Find<Button>("answersResult").interactable);

        // Only questions 1 to 9 are answered, and with question 10 open the button stays locked.
        for (int question = 1; question <= 9; question++)
        {
            Find<Toggle>("answer1Q" + question).isOn = true;
        }
        Host.RunFrame();
        Assert.False(Find<Button>("answersResult").interactable);

        Find<Toggle>("answer5Q10").isOn = true;
        // A second answer to question 4 turns off the first, so each question holds one answer.
        Find<Toggle>("answer3Q4").isOn = true;
        Host.RunFrame();
        Assert.True(Find<Button>("answersResult").interactable);
        Assert.False(Find<Toggle>("answer1Q4").isOn);
        Assert.Equal("answer1Q1", QuizResults.answerQ1);
        Assert.Equal("answer3Q4", QuizResults.answerQ4);
        Assert.Equal("answer5Q10", QuizResults.answerQ10);

        // Clearing a question's only answer locks the results again.
        Find<Toggle>("answer3Q4").isOn = false;
        Host.RunFrame();
        Assert.False(Find<Button>("answersResult").interactable);

        Find<Toggle>("answer2Q4").isOn = true;
        Host.RunFrame();
        Click("answersResult");
        Assert.Equal(4, ActiveScene);
        Assert.Equal("answer2Q4", Find<Text>("answerQ4").text);
    }

    [Fact]
    public void BackReturnsToTheGuide()
    {
        LoadScene(3);
        Click("back");
        Assert.Equal(2, ActiveScene);
    }
}
