using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Tests.Data;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// Tests that drive the program's forms share ExamLauncher's static state, so they run one at a time;
    /// so do the library's form tests, as Mono's forms misbehave beside forms of another thread.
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
        readonly SeedDatabase database = new SeedDatabase();

        public ExamDbContext Context { get; private set; }

        public PaperSolution Paper { get; private set; }

        /// <summary>
        /// A second context on the same database file sees only what was saved.
        /// </summary>
        public ExamDbContext Reopen()
        {
            return database.Open();
        }

        public ProgramSetup()
        {
            // The program reads its images and the script from its output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Context = database.Open();
            ExamLauncher.ExamContext = Context;
            Paper = SeedDatabase.FirstPaper(Context);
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
                text = MessageBoxText(box);
                box.DialogResult = answer;
            });
            return text;
        }

        /// <summary>
        /// The text of Mono's message box, which draws it itself and keeps it in a field.
        /// </summary>
        public static string MessageBoxText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
        }

        /// <summary>
        /// The control of that name anywhere inside parent.
        /// </summary>
        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)Find(parent, name);
        }

        /// <summary>
        /// A candidate's click on a control that is no button (a number tile, the tree's picture).
        /// </summary>
        public static void ClickOn(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Context.Dispose();
            database.Dispose();
        }
    }
}
