/*
 * Passes when the path in File no longer exists. It checks for a file when IsFileRule is true and
 * for a folder otherwise, and sets a message on failure.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class DelRule : SingleFileRule
    {
        public override bool Score()
        {
            var result = IsFileRule ? !System.IO.File.Exists(GetPath(File))
            : !Directory.Exists(GetPath(File));

            if (!result)
            {
                Message = "删除文件错误";
            }
            return result;
        }
    }
}
