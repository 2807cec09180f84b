/*
 * Runs one exam session in a single form. The constructor fills the ucOperation1 panel with
 * question-type buttons, subscribes to its events and opens an ExamBarFrm beside it. Choosing an
 * operation type lists and shows its questions and enables the menu. The StartExam event hands the
 * current type's questions to a modal ChoiceFrm. Menu commands act on CurrentQuestion, which
 * QuestionChanged keeps current. While ExamStatus is Examing, closing only hides the form, so
 * every real exit sets AfterExam before calling Close.
 */
using Wellazo;
using Wellazo.Collections;
using Wellazo.Diagnostics;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Exams.Dratetra.UserControls;
using Wellazo.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    public partial class GeneralExamForm : Form
    {
        /// <summary>
        /// 当前试题类型
        /// </summary>
        QuestionType CurrentQuestionTypeHandler { get; set; }
        /// <summary>
        /// 当前试题分类按钮
        /// </summary>
        public Button CurrentQuestionTypeButton { get; set; }

        /// <summary>
        /// 考生目录
        /// </summary>
        public String StudentExamPath => AttachmentHelper.GetStudentExamPath(Student);
        /// <summary>
        /// 当前试题
        /// </summary>
        public Question CurrentQuestion { get; private set; }

        /// <summary>
        /// 当前试卷解答
        /// </summary>
        public PaperSolution Solution { get; private set; }

        /// <summary>
        /// Set in the constructor before examBarFrm is built; Virtual hides the menu, shows the
        /// bar's process view and changes what happens after commit.
        /// </summary>
        public ExamMode ExamMode { get; set; }

        public Student Student { get; set; }

        /// <summary>
        /// Examing blocks closing in GeneralExamForm_FormClosing; AfterExam lets Close go through.
        /// </summary>
        public EnumExamStatus ExamStatus { get; set; }

        public GroupDictionary<QuestionType, Question> Questions { get; set; }
        /// <summary>
        /// Companion bar opened by the constructor; its AfterCommit event ends the session and its
        /// TimeSpan is passed on to ChoiceFrm.
        /// </summary>
        ExamBarFrm examBarFrm;

        public GeneralExamForm(PaperSolution papersolution,
            GroupDictionary<QuestionType, Question> questions,
            Student student = null, ExamMode mode = ExamMode.General, int setNo = 0)
        {
            this.ExamStatus = EnumExamStatus.Examing;
            InitializeComponent();
            // Student must be set before StudentExamPath is read at 218 and 225, since that path
            // is derived from it.
            Student = student ?? new Student();
            Solution = papersolution;
            if (papersolution != null)
                this.Text = papersolution.Name;
            ucOperation1.BuildQuestionTypeButtons(Solution, onlyOperation: false);
            // Stays disabled until UcOperation1_QuestionTypeChange enables it for an operation
            // type.
            menuStrip.Enabled = false;
            ucOperation1.QuestionTypeChange += UcOperation1_QuestionTypeChange;
            ucOperation1.QuestionChanged += UcOperation1_QuestionChanged;
            ucOperation1.StartExam += UcOperation1_StartExam;
            ucOperation1.StudentExamPath = AttachmentHelper.GetStudentExamPath(this.Student);
            ucOperation1.ExtractAll = true;
            // Stores the mode and hides the menu only in Virtual mode; this must happen before
            // ExamBarFrm is created, because ExamMode is passed to it.
            this.menuStrip.Visible = (this.ExamMode = mode) != ExamMode.Virtual;
            Questions = questions;
            Questions.GetEnumerator().MoveNext();
            // Questions must hold at least one type, since First throws on an empty sequence and a
            // null questions argument fails here.
            ucOperation1.SetQuestionType(Questions.First().Key);

            // The exam folder is prepared before attachments for operation questions are resolved
            // into it below.
            QuestionHelper.InitExamFolder(StudentExamPath);



            foreach (KeyValuePair<QuestionType, ICollection<Question>> pair in Questions)
            {
                if (pair.Key.IsOperationType)
                {
                    foreach (var q in pair.Value)
                    {
                        // Only operation-type questions get FileNames, resolved from SourceAttach
                        // into the student's exam folder.
                        q.FileNames = AttachmentHelper.ResolveFiles(q.SourceAttach, StudentExamPath);
                    }
                }
            }
            examBarFrm = new ExamBarFrm(this, Solution, questions, Student, ExamMode, setNo);
            examBarFrm.Show();
            // Set after Show; true only in Virtual mode.
            examBarFrm.ShowProcess = this.ExamMode == ExamMode.Virtual;
            examBarFrm.AfterCommit += ExamBarFrm_AfterCommit;

        }


        private void UcOperation1_QuestionChanged(object sender, UserControls.QuestionEventArgs e)
        {
            CurrentQuestion = e.Question;
            // Preview is enabled only when the question's demo file exists on disk.
            this.MenuPreview.Enabled = File.Exists(QuestionHelper.DemoFilename(e.Question));
            this.MenuItemCollected.Text = e.Question.Collected ? "取消收藏(&C)" : "收藏试题(&C)";
        }

        public void InitliazeQuestionBoard()
        {
        }

        public void GetQuestions(PaperSolution solution = null)
        {
        }

        private void UcOperation1_QuestionTypeChange(object sender, QuestionTypeEventArgs e)
        {
            CurrentQuestionTypeHandler = e.QuestionType;
            CurrentQuestionTypeButton = e.Button;
            if (e.QuestionType.IsOperationType)
            {
                // For operation types the panel gets the number list and shows the first question;
                // FirstOrDefault yields null for an empty group.
                ucOperation1.InitQuestionNos(Questions[e.QuestionType]);
                ucOperation1.ShowQuestion(CurrentQuestion = Questions[e.QuestionType].FirstOrDefault());
            }
            this.menuStrip.Enabled = this.CurrentQuestionTypeHandler.IsOperationType;
        }

        private void UcOperation1_StartExam(object sender, QuestionTypeEventArgs e)
        {
            // Runs with this form hidden and resumes after ChoiceFrm closes; Virtual mode then
            // blocks entering that exam again.
            ChoiceFrm frm = new ChoiceFrm(this.Questions[this.CurrentQuestionTypeHandler], this.ExamMode, this.Student);
            frm.TimeSpan = examBarFrm.TimeSpan;
            Hide();
            frm.ShowDialog();
            Show();
            if (this.ExamMode == ExamMode.Virtual)
            {
                ucOperation1.DisableEnterExam();
            }
        }

        private void ExamBarFrm_AfterCommit(object sender, EventArgs e)
        {
            // Must come before Close, or FormClosing would cancel it and only hide the form.
            this.ExamStatus = EnumExamStatus.AfterExam;
            if (this.ExamMode == ExamMode.Virtual)
            {
                // In Virtual mode the session hands over to a login form for the current paper
                // instead of closing.
                this.ShowNext(new FrmLogin(ExamLauncher.GetCurrentPaper()), false, true, true);
            }
            else
            {
                Close();
            }
        }

        private void MenuPreview_Click(object sender, EventArgs e)
        {
            QuestionHelper.PlayDemoFile(CurrentQuestion as Question);
        }

        private void MenuGrade_Click(object sender, EventArgs e)
        {
            // Grades only the current question, wrapped in a one-entry group; an Exit result ends
            // the session, closing the bar too.
            var questions = new GroupDictionary<QuestionType, Question>();
            questions.Add(CurrentQuestion.QuestionType, CurrentQuestion);
            FrmGrade frmGrade = new FrmGrade(questions, Student, 100, ExamMode.General);
            frmGrade.ShowTopDialog();
            if (frmGrade.Result == FrmGradeResult.Exit)
            {
                this.ExamStatus = EnumExamStatus.AfterExam;
                examBarFrm?.Close();
                Close();
            }
        }

        private void MenuNote_Click(object sender, EventArgs e)
        {
            NoteFrm noteFrm = new NoteFrm(CurrentQuestion.Note);
            noteFrm.ShowTopDialog();

            // Persists only when NoteFrm reports an edit to the note.
            if (noteFrm.IsModified)
            {
                ExamLauncher.ExamContext.SaveChanges();
            }
        }

        private void GeneralExamForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void GeneralExamForm_ForeColorChanged(object sender, EventArgs e)
        {

        }

        private void GeneralExamForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ExamStatus == EnumExamStatus.Examing)
            {
                // While the exam is running, a close request is turned into a hide, so the form
                // can be shown again.
                e.Cancel = true;
                this.Hide();
            }
        }

        private void MenuAnalyse_Click(object sender, EventArgs e)
        {
            new FrmAnalyse(CurrentQuestion.Analyse).ShowTopDialog();
        }

        private void MenuAnswer_Click(object sender, EventArgs e)
        {
            // Answer attachments are extracted into an answers subfolder, created if needed, and
            // the folder is then opened; non-operation questions get nothing.
            var answerpath = Path.Combine(StudentExamPath, "answers");
            if (!Directory.Exists(answerpath))
                Directory.CreateDirectory(answerpath);
            if (CurrentQuestion != null && CurrentQuestion.QuestionType.IsOperationType)
            {
               AttachmentHelper.ResolveFiles(CurrentQuestion.AnswerAttach, answerpath);
               Process.Start(answerpath);
            }
        }

        private void MenuItemCollected_Click(object sender, EventArgs e)
        {
            // Flips the flag, updates the label to match and persists the change through the
            // shared ExamContext.
            CurrentQuestion.Collected = !CurrentQuestion.Collected;
            this.MenuItemCollected.Text = CurrentQuestion.Collected ? "取消收藏(&C)" : "收藏试题(&C)";
            ExamLauncher.ExamContext.SaveChanges();
        }

        private void MenuHelp_Click(object sender, EventArgs e)
        {
            // Opens the help page from the docs folder beside the executable with its default
            // handler.
            Process.Start(Path.Combine(Application.StartupPath , "docs\\HELP_NCRE.htm"));
        }
    }
}
