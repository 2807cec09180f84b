/*
 * Awards a rule's weight when a file exists and, if the rule names expected text, when that text
 * appears in the file read as GB2312 with whitespace ignored. Initliaze parses the pipe-separated
 * rule into File, Weight, Message and optional Content for Score.
 */
using System;
using System.Text;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    public class IExploerOutlookExpressRule : Rule
    {
        string Content { get; set; }

        /// <summary>
        /// "exam\a.htm" becomes BasePath\a.htm, with the prefix matched case-insensitively. Paths
        /// without that leading prefix are returned unchanged.
        /// </summary>
        public string GetFile(string f)
        {
            if (f.ToUpper().IndexOf("EXAM\\")!=0)
            {
                return f;
            }
            return System.IO.Path.Combine(BasePath, f.Substring(5));
        }


        public override bool Initliaze(string content)
        {
            string[] v = content.Split('|');
            int val;
            if (v.Length >= 4 && int.TryParse(v[2], out val))
            {
                Weight = val;
                File = v[1];
                Message = v[3];
                // The expected text is taken only when there are exactly five fields.
                if (v.Length == 5)
                {
                    Content = v[4];
                }
                return true;
            }
            return false;
        }

        private bool CheckContent(string c1, string c2)
        {
            // 忽略空格和换行
            var content1 = c1.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
            var content2 = c2.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
            // An empty expected text matches at index 0, so it always scores.
            return (content1.IndexOf(content2)) >= 0;
        }

        public override int Score()
        {
            string path = System.IO.Path.Combine(BasePath, GetFile(File));
            if (System.IO.File.Exists(path))
            {
                if (Content != null)
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(path, Encoding.GetEncoding("gb2312")))
                    {
                        var all = reader.ReadToEnd();
                        return CheckContent(all, Content) ? Weight : 0;
                    }
                }
                return Weight;
            }
            else
            {
                return 0;
            }
        }
    }
}
