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

            // ^P in the rule text stands for a line break.
            Content = p[1].Replace("^P", "\r\n");
            return true;

        }

        public override bool Score()
        {
            if (!System.IO.File.Exists(GetPath(File)))
            {
                return false;
            }

            using (var reader = new StreamReader(GetPath(File)))
            {
                // Only the first line of the file is searched for Content, so a Content that spans
                // lines after a ^P replacement cannot match it.
                var r = reader.ReadLine().IndexOf(Content) >= 0;
                if (!r)
                {
                    Message = "文件内容错误";
                }
                return r;
            }
        }
    }
}
