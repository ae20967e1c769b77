/// <summary>
/// The name of the chosen answer toggle of each quiz question. Static, so the results scene can
/// show what the quiz scene chose.
/// </summary>
public static class QuizResults
{
    public static string answerQ1;
    public static string answerQ2;
    public static string answerQ3;
    public static string answerQ4;
    public static string answerQ5;
    public static string answerQ6;
    public static string answerQ7;
    public static string answerQ8;
    public static string answerQ9;
    public static string answerQ10;
}
