/*
 * Collects helpers for exam questions. Query and GetIcon build QuestionImages resource keys from a
 * question type's OldCode, Difficulty and a suffix. The demo methods find and open a per-question
 * video, and InitExamFolder empties a folder and creates it again. The remaining helpers convert
 * answers between letters and bit flags and list choice items in a RichTextBox. The only shared
 * state is the default-path table, which the static constructor fills before any member runs.
 */
namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Exams.DataAccess;
    using Wellazo.Windows.Text;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public static class QuestionHelper
    {
        /// <summary>
        /// Opens the same "QuestionImages" resource set in the same assembly as
        /// QuestionImages.ResourceManager.
        /// </summary>
        public static ResourceManager ResourceManager = new ResourceManager("QuestionImages", typeof(QuestionImages).Assembly);
        /// <summary>
        /// Keyed by QuestionType.OldCode. ExeDefaultPath hands out the stored list itself, so
        /// changing a returned list changes what later callers get.
        /// </summary>
        private static IDictionary<string, IList<string>> exeDefaultPaths = new Dictionary<string, IList<string>>();

        static QuestionHelper()
        {
            exeDefaultPaths["14"] = new List<string> { @"c:\program files (x86)\Microsoft Visual Studio\vfp98", @"c:\program files\Microsoft Visual Studio\vfp98" };
            exeDefaultPaths["21"] = new List<string> { @"c:\program files (x86)\Microsoft Visual Studio\vb98", @"c:\program files\Microsoft Visual Studio\vb98" };
            exeDefaultPaths["45"] = new List<string> { @"C:\" };
        }

        /// <summary>
        /// Looks under StartupPath\videos\&lt;subject name&gt;\ and prefers &lt;SourceNo&gt;.swf if
        /// that file exists. Otherwise it returns the .mp4 path without checking it, so callers
        /// must test for the file themselves.
        /// </summary>
        public static string DemoFilename(Question q)
        {
            string str = Path.Combine(Application.StartupPath, "videos", q.Subject.Name, q.SourceNo + ".swf");
            if (File.Exists(str))
            {
                return str;
            }
            return Path.Combine(Application.StartupPath, "videos", q.Subject.Name, q.SourceNo + ".mp4");
        }

        /// <summary>
        /// An unknown code gets a new empty list, never null.
        /// </summary>
        public static IList<string> ExeDefaultPath(QuestionType qt)
        {
            if (exeDefaultPaths.ContainsKey(qt.OldCode))
            {
                return exeDefaultPaths[qt.OldCode];
            }
            return new List<string>();
        }

        /// <summary>
        /// Does nothing when the file is missing. Process.Start opens the file with the shell's
        /// associated program, and a Win32Exception (for example, no associated player) shows a
        /// hint chosen by the file extension.
        /// </summary>
        public static void PlayDemoFile(Question q)
        {
            string str = DemoFilename(q);
            if (File.Exists(str))
            {
                try
                {
                    Process.Start(str);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    if (str.ToUpper().LastIndexOf(".SWF") > 0)
                    {
                        MessageBox.Show("请安装支持SWF文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("请安装支持MP4文件的播放器（例如：QQ影音）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Key examples: a DifferentBySubjet type with code 18 gives "18", or "18_" with over.
        /// Codes 25, 28, 21, 14 and 45 at difficulty 2 give "25_2". Other types at difficulty 3
        /// give "p3". No culture is passed, so the current UI culture is used. A key with no
        /// resource gives null.
        /// </summary>
        public static System.Drawing.Bitmap Query(QuestionType qt, bool over = false)
        {
            if (qt.DifferentBySubjet)
            {
                return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject(qt.OldCode + (over ? "_" : ""));
            }
            if (((qt.OldCode == "25") || (qt.OldCode == "28")) || (qt.OldCode == "21") || (qt.OldCode == "14") || (qt.OldCode == "45"))
            {
                return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject("25_" + qt.Difficulty + (over ? "_" : ""));
            }
            return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject("p" + qt.Difficulty + (over ? "_" : ""));
        }

        /// <summary>
        /// Works depth first: subfolders, then files, then the folder itself. Attributes are
        /// cleared first because a read-only item can't be deleted. An error in a subfolder is
        /// reported there, so the parent goes on, but its own Delete then fails on the leftover
        /// content and shows a second message.
        /// </summary>
        public static void DeleteFileByDirectory(DirectoryInfo info)
        {
            try
            {
                foreach (DirectoryInfo info2 in info.GetDirectories())
                {
                    DeleteFileByDirectory(info2);
                }
                foreach (FileInfo info3 in info.GetFiles())
                {
                    info3.Attributes &= ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                    info3.Delete();
                }
                info.Attributes &= ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                info.Delete();
            }
            catch (UnauthorizedAccessException exception)
            {
                MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (IOException exception2)
            {
                MessageBox.Show(exception2.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// If deleting fails, CreateDirectory leaves the existing folder as it is, so old content
        /// may remain.
        /// </summary>
        public static void InitExamFolder(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DeleteFileByDirectory(new DirectoryInfo(path));
                }
                Directory.CreateDirectory(path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// Case-insensitive: 'a' gives 1, 'B' gives 2, 'c' gives 4.
        /// </summary>
        public static int CharAnswerToInt(char c)
        {
            return (((int)1) << (Char.ToLower(c) - 97));
        }

        /// <summary>
        /// Only single flags 1 to 64 map back to 'A' to 'G'. Zero or combined flags such as 3 give
        /// a space.
        /// </summary>
        public static char IntAnswerToChar(int a)
        {
            int[] numArray = new int[7] { 1, 2, 4, 8, 16, 0x20, 0x40 };
            int index = 0;
            while (index < numArray.Length)
            {
                if (a != numArray[index])
                {
                    index++;
                    continue;
                }
                return (char)(0x41 + index);
            }
            return ' ';
        }

        /// <summary>
        /// Operation-type questions get nothing. Item n is lettered from 'A' and turns blue only
        /// when Answer equals 1 &lt;&lt; n, so "4" highlights C and a combined answer highlights no
        /// item. A non-numeric Answer makes int.Parse throw.
        /// </summary>
        public static void BuildChoiceItemRichTextBox(Question q, RichTextBox rich, RichTextBox richTemp)
        {
            if (!q.QuestionType.IsOperationType)
            {
                ChoiceItem item = ChoiceItem.ParseFrom(q.SourceAttach);
                char ch = 'A';
                int num = 0;
                foreach (ChoiceItem.Item item2 in item.Items)
                {
                    System.Drawing.Color color = (int.Parse(q.Answer) == (((int)1) << num++)) ? System.Drawing.Color.Blue : System.Drawing.Color.Black;
                    RichTextHelper.AppendString(RichTextHelper.AppendRtf(RichTextHelper.AppendString(rich, string.Format("{0}、", ch++), color, richTemp), item2.Content, richTemp, color), "\r\n", color, richTemp);
                }
            }
        }

        /// <summary>
        /// Uses the same keys as Query with "_s" added; for example, code 14 at difficulty 1 gives
        /// "25_1_s".
        /// </summary>
        public static System.Drawing.Bitmap GetIcon(this QuestionType qt, IconMode mode)
        {
            if (qt.DifferentBySubjet)
            {
                return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject(qt.OldCode + "_s");
            }
            if (((qt.OldCode == "25") || (qt.OldCode == "28")) || (qt.OldCode == "21") || (qt.OldCode == "14") || (qt.OldCode == "45"))
            {
                return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject("25_" + qt.Difficulty + "_s");
            }
            return (System.Drawing.Bitmap)QuestionImages.ResourceManager.GetObject("p" + qt.Difficulty + "_s");
        }
    }
}
