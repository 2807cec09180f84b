using System.IO;
namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class NewRule:SingleFileRule
    {
        public override bool Score()
        {
            // A leading '*' (IsFileRule) asks for a new file, otherwise for a new folder.
            var result = IsFileRule ? System.IO.File.Exists(GetPath(File)) : Directory.Exists(GetPath(File));
            if (!result)
            {
                Message = "创建文件/文件夹错误";
            }
            return result;
        }
    }
}
