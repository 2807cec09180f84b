using System;
using System.IO;
using System.Text;
using Wellazo.DesignPatterns;
using Wellazo.Exams.Dratetra.Scores;

namespace Tests.Scores
{
    /// <summary>
    /// A candidate's answer folder, graded the way FrmGrade grades a question.
    /// </summary>
    public sealed class ExamFolder : IDisposable
    {
        /// <summary>
        /// Each instance gets its own temp root, so tests never share files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "scores-" + Guid.NewGuid().ToString("N"));

        public ExamFolder(params string[] folders)
        {
            Directory.CreateDirectory(Root);
            foreach (var f in folders)
            {
                Directory.CreateDirectory(this[f]);
            }
        }

        public string this[string name]
        {
            get { return Path.Combine(Root, name); }
        }

        /// <summary>
        /// Files are written in gb2312 unless an encoding is given.
        /// </summary>
        public ExamFolder Write(string name, string text, string encoding = "gb2312")
        {
            File.WriteAllText(this[name], text, Encoding.GetEncoding(encoding));
            return this;
        }

        public IScore Scorer(string type, bool wrapper)
        {
            // An unknown grader type makes Create return null.
            return Singleton<ScoreFactory>.Instance<ScoreFactory>().Create(type, wrapper, Root);
        }

        public decimal Grade(string type, bool wrapper, string rule, decimal total, out string message)
        {
            // Existing CRLFs are first collapsed to LF so the second replace doesn't double them.
            // Every rule line then ends in CRLF.
            return Scorer(type, wrapper).Score(rule.Replace("\r\n", "\n").Replace("\n", "\r\n"), total, out message);
        }

        public void Dispose()
        {
            foreach (var f in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
            {
                // Directory.Delete fails on read-only files, which the attribute test creates.
                File.SetAttributes(f, FileAttributes.Normal);
            }
            Directory.Delete(Root, true);
        }
    }
}
