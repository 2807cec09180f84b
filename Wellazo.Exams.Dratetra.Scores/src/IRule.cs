/*
 * Scoring rule contract: Initliaze parses the rule text, then Score reports points.
 */
namespace Wellazo.Exams.Dratetra.Scores
{
    public interface IRule
    {
        string BasePath { get; set; }

        string Body { get;}

        int Weight { get; }

        int Score();

        string Message { get; }

        bool Initliaze(string content);
    }
}
