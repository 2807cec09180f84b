/*
 * Adapts an external Access grader to IScore. Score hands the exam path, the rule text and the
 * total (as float) to a new grader, calls its ping method, and returns that result as a decimal
 * with ShowErr as the message.
 */
namespace Wellazo.Exams.Dratetra.Scores
{
    public class AccessPingAdapter : IScore
    {
        #region IScore 成员

        public string ExamPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            WyAccessPing.AccessPing ping = new WyAccessPing.AccessPing();
            ping.TestPath = ExamPath;
            ping.GetTotalScore = (float)totalscore;
            ping.AnsCont = rule;
            var result= (decimal)ping.ping();
            message = ping.ShowErr;
            return result;
        }

        #endregion

        /// <summary>
        /// Returns true only when HKEY_CLASSES_ROOT has an Access.Application key whose CurVer
        /// default value is "Access.Application.14". A missing Access.Application or CurVer key
        /// gives false.
        /// </summary>
        public static bool CheckEnvironment()
        {
            var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Access.Application");
            if (key==null)
            {
                return false;
            }
            key = key.OpenSubKey("CurVer");
            return key != null && key.GetValue(null).ToString() == "Access.Application.14";
        }
    }
}
