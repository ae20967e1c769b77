/*
 * Runs the whole program with its input read from a walkthrough file and its output captured, then
 * checks what was printed on the way from the start menu through the guide and the quiz.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// The start: typed commands walk from the start menu through the guide and the quiz.
/// </summary>
public class PlayerTests : SceneTest
{
    [Fact]
    public void TheWalkthroughReachesTheQuizResults()
    {
        TextReader keyboard = Console.In;
        TextWriter console = Console.Out;
        StringWriter screen = new StringWriter();
        // The walkthrough file is taken from the test output folder, not from the per-test working
        // directory.
        Console.SetIn(File.OpenText(Path.Combine(AppContext.BaseDirectory, "walkthrough.txt")));
        Console.SetOut(screen);
        try
        {
            Program.Main();
        }
        finally
        {
            // Restored in finally so a failing run does not leave the console redirected for later
            // tests.
            Console.SetIn(keyboard);
            Console.SetOut(console);
        }

        string printed = screen.ToString();
        Assert.Contains("PlayFullScreenMovie: BusinessCardFun.mp4", printed);
        Assert.Contains("text subSteps: 10 / 10", printed);
        Assert.DoesNotContain("Exception", printed);
        // The last line printed before the first answer is the results scene's header.
        Assert.EndsWith("=== scene 4 ===", printed.Substring(0, printed.IndexOf("text answerQ1")).Trim());
        Assert.Contains("text answerQ3: answer2Q3", printed);
    }
}
