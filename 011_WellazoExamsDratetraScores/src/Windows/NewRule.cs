using System.IO;
namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class NewRule:SingleFileRule
    {
        public override bool Score()
        {
            // Checks only for a folder, whatever IsFileRule holds.
            var result = Directory.Exists(GetPath(File));
            if (!result)
            {
                Message = "创建文件/文件夹错误";
            }
            return result;
        }
    }
}
