/*
 * Adapts an external Excel grader to IScore in the same way as the Access adapter. One difference:
 * the total is passed as an int, so 7.5 becomes 7.
 */
namespace Wellazo.Exams.Dratetra.Scores
{
    public class ExcelPingAdapter : IScore
    {
        #region IScore 成员

        public string ExamPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            SolmeZa.ExcelGrading ping = new SolmeZa.ExcelGrading();
            ping.TestPath = ExamPath;
            ping.GetTotalScore = (int)totalscore;
            ping.AnsCont = rule;
            var result= (decimal)ping.Ping();
            message = ping.ShowErr;
            return result;
        }

        #endregion

        /// <summary>
        /// Returns true only when the CurVer default value under
        /// HKEY_CLASSES_ROOT\Excel.Application equals "Excel.Application.14". A missing key at
        /// either level gives false.
        /// </summary>
        public static bool CheckEnvironment()
        {
            var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application");
            if (key == null)
            {
                return false;
            }
            key = key.OpenSubKey("CurVer");
            return key != null && key.GetValue(null).ToString() == "Excel.Application.14";
        }
    }
}
