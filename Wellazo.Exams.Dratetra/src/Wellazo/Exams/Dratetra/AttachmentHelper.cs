namespace Wellazo.Exams.Dratetra
{
    using System.IO;
    using System.IO.Compression;
    using System.Linq;

    /// <summary>
    /// 试题附件（zip）与考生文件夹
    /// </summary>
    public static class AttachmentHelper
    {
        /// <summary>
        /// 考生文件夹：c:\WEXAM\准考证号
        /// </summary>
        public static string GetStudentExamPath(Student student)
        {
            // Full and with the system's separator: under Mono, Directory calls and file streams
            // then reach the same folder ("c:/WEXAM/..." under the working directory).
            return Path.GetFullPath(Path.Combine("c:\\WEXAM".Replace('\\', Path.DirectorySeparatorChar), student.Passport ?? string.Empty));
        }

        /// <summary>
        /// 考试栏检查和打开的考生文件夹，与GetStudentExamPath相同
        /// </summary>
        public static string GetBaseStudentExamPath(Student student)
        {
            return GetStudentExamPath(student);
        }

        /// <summary>
        /// 把附件解压到文件夹，已有的文件被覆盖；返回相对于该文件夹的文件名
        /// </summary>
        public static string[] ExtractAttachs(byte[] attach, string folder)
        {
            using (var zip = new ZipArchive(new MemoryStream(attach), ZipArchiveMode.Read))
            {
                // Entries without a name are folders.
                var files = zip.Entries.Where(e => e.Name.Length > 0).ToList();
                foreach (var entry in files)
                {
                    var file = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    entry.ExtractToFile(file, true);
                }
                return files.Select(e => e.FullName).ToArray();
            }
        }

        public static string[] ResolveFiles(byte[] attach, string folder)
        {
            return ExtractAttachs(attach, folder);
        }
    }
}
