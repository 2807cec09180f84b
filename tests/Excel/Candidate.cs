using System;
using System.IO;
using Microsoft.Office.Interop.Excel;
using SolmeZa;

namespace Tests.Excel
{
    /// <summary>
    /// Plays the candidate working in Excel: a workbook made through the Excel stand-in and saved in a
    /// folder of its own, which ExcelGrading then grades as the scores' ExcelPingAdapter has it do.
    /// </summary>
    sealed class Candidate : IDisposable
    {
        public const string FileName = "成绩表.xlsx";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N"));
        public readonly Workbook Book = new Application().Workbooks.Add();
        public string ShowErr;

        public Candidate()
        {
            Directory.CreateDirectory(Folder);
        }

        public _Worksheet Sheet
        {
            get { return Book.Sheets[1]; }
        }

        public Range Range(string address)
        {
            return Sheet.get_Range(address);
        }

        public void Save(string name = FileName)
        {
            Book.SaveAs(Path.Combine(Folder, name));
        }

        /// <summary>Saves the workbook and grades it against the answer key; full marks 100.</summary>
        public int Grade(string answerKey)
        {
            Save();
            var grading = new ExcelGrading { TestPath = Folder, GetTotalScore = 100, AnsCont = answerKey };
            int score = grading.Ping();
            ShowErr = grading.ShowErr;
            return score;
        }

        /// <summary>Grades one check (its lines joined as #B ... #E) in the file's section: 100 if it passes, else 0.</summary>
        public int Check(params string[] lines)
        {
            return Grade(Section(FileName, Item(lines)));
        }

        public static string Item(params string[] lines)
        {
            return "#B\r\n" + string.Join("\r\n", lines) + "\r\n#E\r\n";
        }

        public static string Section(string file, params string[] items)
        {
            return "#File\r\n" + file + "\r\n" + string.Concat(items);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
