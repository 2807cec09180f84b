/*
 * Checks that a file contains a given text. Initliaze takes the path from p[0] and the text from
 * p[1], turning each "^P" into "\r\n"; for example, "a^Pb" is searched as "a\r\nb". A missing file
 * returns false without setting Message.
 */
using System;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    class ContentRule : SingleFileRule
    {
        private string Content { get; set; }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);

            Content = p[1].Replace("^P", "\r\n");
            return true;

        }

        public override bool Score()
        {
            if (!System.IO.File.Exists(GetPath(File)))
            {
                return false;
            }

            // The whole file is searched, read as GB2312 unless it starts with a byte order mark.
            using (var reader = new StreamReader(GetPath(File), System.Text.Encoding.GetEncoding("gb2312")))
            {
                // string.IndexOf(string) compares using the current culture.
                var r = reader.ReadToEnd().IndexOf(Content) >= 0;
                if (!r)
                {
                    Message = "文件内容错误";
                }
                return r;
            }
        }
    }
}
