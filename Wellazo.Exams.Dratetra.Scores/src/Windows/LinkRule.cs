/*
 * Score passes when the path from File exists either as given or with ".lnk" appended. Otherwise
 * it sets a message and fails.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class LinkRule:SingleFileRule
    {
        private string DestFile { get; set; }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);
            DestFile = p[1];
            return true;
        }

        public override bool Score()
        {
            var path = GetPath(File);
            if (!System.IO.File.Exists(path) && !System.IO.File.Exists(path + ".lnk"))
            {
                Message = "快捷方式错误";
                return false;
            }
            return true;
        }
    }
}
