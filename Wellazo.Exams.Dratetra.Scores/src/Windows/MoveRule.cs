/*
 * Checks a move or rename. It passes when DestPath exists and SourcePath no longer does, both
 * resolved through GetPath. They are checked as files when IsFileRule is true, otherwise as
 * folders. On failure it sets a message.
 */
namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class MoveRule : WindowRuleImplement
    {
        public string SourcePath { get; set; }

        public string DestPath { get; set; }

        public override bool Initliaze(params string[] p)
        {
            // p[0] is the old location and p[1] the new one.
            this.SourcePath = p[0];
            this.DestPath = p[1];
            return true;

        }

        public override bool Score()
        {
            var result = IsFileRule ? (System.IO.File.Exists(GetPath(DestPath)) && !System.IO.File.Exists(GetPath(SourcePath)))
                : (System.IO.Directory.Exists(GetPath(DestPath)) && !System.IO.Directory.Exists(GetPath(SourcePath)));
            if (!result)
            {
                Message = "移动文件/文件夹错误";
            }
            return result;
        }
    }
}
