using System;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    /// <summary>
    /// 最早typer.cs中使用的评分规则，需要转换
    /// </summary>
    public class WindowsGrade:IScore
    {
        #region IScore 成员

        public string ExamPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            message = null;
            // One rule per line; blank lines are skipped.
            string[] s = rule.Split(new string[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries);
            int score = 0;
            int totalweight = 0;
            foreach ( string r in s)
            {
                var r1 = new WindowRule { BasePath = ExamPath };
                // Lines that fail to parse are skipped and add nothing to totalweight.
                if (r1.Initliaze(r))
                {
                    totalweight += r1.Weight;
                    score += r1.Score();
                    message += r1.Message + "\r\n";
                }
            }
            // Scales to the question total, e.g. total 10, earned 3 of 4 gives 7.5; if no line
            // parses, totalweight is 0 and the score is 0.
            if (totalweight == 0)
                return 0;
            return (totalscore * score) / totalweight;
        }

        #endregion
    }
}
