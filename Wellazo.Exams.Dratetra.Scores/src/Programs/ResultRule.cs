/*
 * Grades a program's output by comparing a student file line by line with expected text. Initliaze
 * takes the file, the weight and a hint from the '|'-separated second line of the block, and the
 * body from the lines after it. Score reads the file from BasePath as GB2312. It awards Weight and
 * clears Message only when Match agrees; every other outcome gives 0 with the hint kept.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Wellazo.Text;

namespace Wellazo.Exams.Dratetra.Scores.Programs
{
    public class ResultRule : Rule
    {
        #region IItem 成员


        /// <summary>
        /// The first line is read and skipped. The body collects lines up to a trimmed "#E" line.
        /// It returns true only if such a line ends the body; the body is kept either way.
        /// </summary>
        public override bool Initliaze(string content)
        {
            using (var reader = new StringReader(content))
            {
                var firstLine = reader.ReadLine();
                var line = reader.ReadLine();
                var ar = line.Split(new char[] { '|' });
                // Field 1 is the file, field 2 must parse as the weight, and field 3 is the hint.
                if (ar.Length > 3)
                {
                    this.File = ar[1];
                    this.Message = ar.Length >= 4 ? ar[3] : null;
                    int w;
                    if (Int32.TryParse(ar[2], out w))
                    {
                        this.Weight = w;
                        var sb = new StringBuilder();
                        while ((firstLine = reader.ReadLine()) != null && firstLine.Trim() != "#E")
                        {
                            if (sb.Length > 0)
                            {
                                sb.AppendLine();
                            }
                            sb.Append(firstLine);
                        }
                        this.Body = sb.ToString();
                        return firstLine != null;
                    }

                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// There are two rule forms. When the trimmed rule starts with '|', only lines starting
        /// with '|' contribute expected lines; otherwise the trimmed rule text is used as is. The
        /// two texts are then compared line by line after each line is trimmed and passed through
        /// StringHelper.TrimMultiChar with ' '.
        /// </summary>
        private bool Match(string content, string rule)
        {
            string sRule = "";
            if (rule.Trim().IndexOf("|") == 0)
            {
                using (var reader = new StringReader(rule))
                {
                    var line = reader.ReadLine();
                    while (line != null)
                    {
                        if (line.Trim().IndexOf("|") == 0)
                        {
                            if (sRule.Length > 0)
                            {
                                sRule += "\r\n";
                            }
                            // In the "|" form each line has its leading '|' removed, and "\|"
                            // inside a line becomes a line break; other lines are skipped.
                            sRule += line.Replace(@"\|", "\r\n").Trim().Substring(1);
                        }
                        line = reader.ReadLine();
                    }
                }
            }
            else
            {
                sRule = rule.Trim();
            }
            var reader1 = new StringReader(sRule);
            var reader2 = new StringReader(content);
            var l1 = reader1.ReadLine();
            var l2 = reader2.ReadLine();
            while (l1 != null && l2 != null)
            {
                if (StringHelper.TrimMultiChar(l1.Trim(), ' ') != StringHelper.TrimMultiChar(l2.Trim(), ' '))
                {
                    return false;
                }
                l1 = reader1.ReadLine();
                l2 = reader2.ReadLine();
            }

            // Both readers must run out together. For example, expected "Sum is 10" fails against
            // output "Sum is 10\r\nbye". A single trailing line break in the output adds no extra
            // line, because ReadLine returns null after it.
            return l1 == l2;
        }

        public override int Score()
        {
            // A rule that never loaded its file scores 0.
            if (File == null )
            {
                return 0;
            }
            var path = Path.Combine(BasePath, File);
            if (System.IO.File.Exists(path))
            {
                using (var reader = new StreamReader(path,Encoding.GetEncoding("gb2312")))
                {
                    var result = Match(reader.ReadToEnd(), Body) ? Weight : 0;
                    if(result==Weight)
                    {
                        Message = null;
                    }
                    return result;
                }
            }
            return 0;
        }
    }
}
