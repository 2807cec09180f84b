using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using PridaDex;

namespace Tests.Word
{
    /// <summary>
    /// Plays the candidate working in Word: a document made through the Word stand-in and saved in a
    /// folder of its own, which WordPing then grades as the scores' DratetraPingAdapter has it do.
    /// </summary>
    sealed class Candidate : IDisposable
    {
        public const string FileName = "Word1.docx";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "word-" + Guid.NewGuid().ToString("N"));
        public readonly Document Doc = new Application().Documents.Add();
        public string ShowErr;

        /// <summary>A document of the given paragraphs.</summary>
        public Candidate(params string[] paragraphs)
        {
            Directory.CreateDirectory(Folder);
            Doc.Content.Text = string.Join("\r", paragraphs);
        }

        /// <summary>A 200 × 100 pixel picture file (150 × 75 points) in the candidate's folder.</summary>
        public string Picture(string name)
        {
            string path = Path.Combine(Folder, name);
            using (var bitmap = new System.Drawing.Bitmap(200, 100))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        public Paragraph Paragraph(int index)
        {
            return Doc.Paragraphs[index];
        }

        /// <summary>Saves the document and grades it against the answer key; full marks 100.</summary>
        public int Grade(string answerKey)
        {
            Doc.SaveAs(Path.Combine(Folder, FileName));
            var grading = new WordPing { TestPath = Folder, AnsCont = answerKey, GetTotalScore = 100 };
            int score = grading.Ping();
            ShowErr = grading.ShowErr;
            return score;
        }

        /// <summary>Grades one rule (its lines joined as #B ... #E): 100 if it passes, else 0.</summary>
        public int Check(params string[] lines)
        {
            return Grade(Item(lines));
        }

        public static string Item(params string[] lines)
        {
            return "#B\n" + string.Join("\n", lines) + "\n#E\n";
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
