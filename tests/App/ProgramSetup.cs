using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Tests that drive the program's forms share ExamLauncher's static state, so they run one at a time.
    /// </summary>
    [CollectionDefinition("Program", DisableParallelization = true)]
    public class ProgramCollection
    {
    }

    /// <summary>
    /// What ExamLauncher.PrepareStartup sets up once the host has passed the licence check, on a
    /// database made from the shipped script.
    /// </summary>
    sealed class ProgramSetup : IDisposable
    {
        readonly string db = Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N") + ".db");

        public ExamDbContext Context { get; private set; }

        public PaperSolution Paper { get; private set; }

        public ProgramSetup()
        {
            // The program reads its images and the script from its output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Context = ExamDbContext.Open(db, "Exam.sql");
            ExamLauncher.ExamContext = Context;
            Paper = Context.Solutions
                .Include(o => o.SolutionQuestiontypes.Select(p => p.QuestionType))
                .Include(o => o.SolutionQuestiontypes.Select(p => p.Subject))
                .First();
            ExamLauncher.SetCurrentPaper(Paper);
            Singleton<GlobalVar>.Instance().SubjectId = Paper.SubjectCode;
            Singleton<GlobalVar>.Instance().ProductId = Paper.ProductId;
            ExamLauncher.SetKnowledgeTrees(Knowledge.KnowledgeTree(Context, Paper));
            ExamLauncher.SetCountBySolutionType(Context.Set<SolutionQuestionType>().ToDictionary(s => s, s => s.TotalCount));
            ExamLauncher.SetScoreByQuestionType(Paper.SolutionQuestiontypes.Where(s => s.QuestionType.IsOperationType).ToDictionary(s => s.QuestionType, s => s.Score));
            ExamLauncher.KnowledgeLoadedSignal.Set();
        }

        /// <summary>
        /// Clicks a button of the form and returns the forms that opened.
        /// </summary>
        public static Form[] Click(Control form, string button)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            return Application.OpenForms.Cast<Form>().Except(before).ToArray();
        }

        /// <summary>
        /// Runs action on the first form of type T that opens while open runs (a modal dialog
        /// included: a timer acts from inside its loop). The action should close it.
        /// </summary>
        public static T WhenShown<T>(Action open, Action<T> action) where T : Form
        {
            T shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                shown = Application.OpenForms.OfType<T>().LastOrDefault();
                if (shown == null) return;
                timer.Stop();
                action(shown);
            };
            timer.Start();
            open();
            timer.Dispose();
            return shown;
        }

        /// <summary>
        /// Answers the first message box that open shows and returns its text.
        /// </summary>
        public static string AnswerMessageBox(Action open, DialogResult answer)
        {
            string text = null;
            WhenShown<Form>(open, box =>
            {
                // Mono's message box draws its text itself and keeps it in a field.
                text = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                box.DialogResult = answer;
            });
            return text;
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Context.Dispose();
            SQLiteConnection.ClearAllPools();
            File.Delete(db);
        }
    }
}
