/*
 * Passes the rule text, the total (as float) and the exam path to a new WyFoxPing.FoxPing grader.
 * It runs ping and returns the result as a decimal, with ShowErr as the message.
 */
namespace Wellazo.Exams.Dratetra.Scores
{
    public class VfpPingAdapter:IScore
    {
        #region IScore 成员

        public string ExamPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            WyFoxPing.FoxPing ping = new WyFoxPing.FoxPing();
            
            ping.AnsCont = rule;          
            ping.GetTotalScore = (float)totalscore;
         
            ping.TestPath=ExamPath;
            var result=(decimal)ping.ping();
            message = ping.ShowErr;
            return result;
        }

        #endregion


    }
}
