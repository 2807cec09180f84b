using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Exams.Dratetra.UserControls;
using Xunit;
using static Tests.App.ProgramSetup;

namespace Tests.App
{
    /// <summary>
    /// Operation practice (MainFrm "操作题练习"): GeneralExamForm in General mode, its question view and its menus.
    /// </summary>
    [Collection("Program")]
    public class PracticeTests
    {
        // A student folder of this run's own: other runs of these tests may share the output folder.
        static readonly string Passport = "2402" + (DateTime.Now.Ticks % 100000000).ToString("D8");

        [Fact]
        public void OperationQuestionShowsItsFolderAndMaterialsAndItsTilesSwitchQuestions()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                var op = Find(exam, "ucOperation1");
                var types = Find(op, "flowPanelQuestionType").Controls.OfType<Button>().ToList();
                Assert.Equal(program.Paper.SolutionQuestiontypes.Count, types.Count);

                types[1].PerformClick();
                Assert.Equal("基本操作题", exam.CurrentQuestion.QuestionType.Name);
                Assert.Contains(exam.StudentExamPath, Find(op, "richTitle").Text);
                var rows = Find(op, "PanelFiles").Controls.OfType<UCAttachment>().ToList();
                Assert.Equal(exam.CurrentQuestion.FileNames.OrderBy(n => n), rows.Select(r => r.FileName).OrderBy(n => n));
                Assert.All(rows, r => Assert.True(File.Exists(r.FilePath)));

                // The second tile shows the other question, and the menus follow it.
                var tiles = Find(op, "PanelQuestionNo").Controls.OfType<UCQuestionNo>().ToList();
                Assert.Equal(new[] { 1, 2 }, tiles.Select(t => t.No));
                ClickOn(tiles[1]);
                Assert.Same(other, exam.CurrentQuestion);
                Assert.Equal(other.FileNames.Length, Find(op, "PanelFiles").Controls.Count);

                // Nothing here opens a folder, a document or Word. Mono's shell start throws for the folder
                // (in the program Mono's message loop writes it to the console); the others show the
                // program's own messages.
                Assert.Throws<Win32Exception>(() => ((Button)Find(op, "BtnOpenExamFolder")).PerformClick());
                Assert.Equal("未找到打开该文件的关联程序", ProgramSetup.AnswerMessageBox(
                    ((Button)Find(Find(op, "PanelFiles").Controls[0], "btnOpen")).PerformClick, DialogResult.OK));
                types[2].PerformClick();
                var word = Find(op, "flPanelStart").Controls.OfType<Button>().Single(b => b.Text == "启动Word 2010");
                Assert.Equal("未找到winword.exe,请安装相关软件到默认路径。", ProgramSetup.AnswerMessageBox(word.PerformClick, DialogResult.OK));
            }
        }

        [Fact]
        public void MenuGradeScoresTheShownQuestionAndBackReturnsToIt()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                ((Button)Find(exam, "flowPanelQuestionType").Controls[6]).PerformClick();
                var question = exam.CurrentQuestion;
                Assert.Equal("程序设计题", question.QuestionType.Name);
                // The candidate's corrected program.
                AttachmentHelper.ExtractAttachs(question.AnswerAttach, exam.StudentExamPath);

                string score = null, title = null;
                var grade = ProgramSetup.WhenShown<FrmGrade>(Menu(exam, "MenuGrade").PerformClick, frm =>
                {
                    var watch = Stopwatch.StartNew();
                    while (Find(frm, "lblGradeProcess").Visible && watch.ElapsedMilliseconds < 20000)
                        Application.DoEvents();
                    score = Find(frm, "lblScore").Text;
                    title = Find(frm, "rtfTitle").Text;
                    ((Button)Find(frm, "BtnBack")).PerformClick();
                    // A dialog whose buttons can't be clicked fails the test instead of waiting.
                    if (frm.Visible) frm.DialogResult = DialogResult.Abort;
                });
                Assert.Equal(FrmGradeResult.Back, grade.Result);
                Assert.Equal(((int)question.Score).ToString(), score);
                Assert.Equal(new RichTextBox { Rtf = question.Title.Replace("[%USER%]", exam.StudentExamPath) }.Text, title);
                Assert.Equal(question.Score, program.Context.Entry(question).GetDatabaseValues().GetValue<decimal>("GradeScore"));
                Assert.Equal(EnumExamStatus.Examing, exam.ExamStatus);
            }
        }

        [Fact]
        public void MenuGradeEndsWhenTheTypeHasNoScorer()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                ((Button)Find(exam, "flowPanelQuestionType").Controls[6]).PerformClick();
                // A type whose grader is not set.
                exam.CurrentQuestion.QuestionType.ScoreType = null;
                bool grading = true;
                ProgramSetup.WhenShown<FrmGrade>(Menu(exam, "MenuGrade").PerformClick, frm =>
                {
                    var watch = Stopwatch.StartNew();
                    while ((grading = Find(frm, "lblGradeProcess").Visible) && watch.ElapsedMilliseconds < 20000)
                        Application.DoEvents();
                    ((Button)Find(frm, "BtnBack")).PerformClick();
                    if (frm.Visible) frm.DialogResult = DialogResult.Abort;
                });
                Assert.False(grading);
            }
        }

        [Fact]
        public void FullMarksOnATypeScoredQuestionEndTheMisses()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                ((Button)Find(exam, "flowPanelQuestionType").Controls[6]).PerformClick();
                var question = exam.CurrentQuestion;
                // Score 0: the question takes its type's score.
                question.Score = 0;
                question.ErrorTimes = 2;
                AttachmentHelper.ExtractAttachs(question.AnswerAttach, exam.StudentExamPath);
                ProgramSetup.WhenShown<FrmGrade>(Menu(exam, "MenuGrade").PerformClick, frm =>
                {
                    var watch = Stopwatch.StartNew();
                    while (Find(frm, "lblGradeProcess").Visible && watch.ElapsedMilliseconds < 20000)
                        Application.DoEvents();
                    ((Button)Find(frm, "BtnBack")).PerformClick();
                    if (frm.Visible) frm.DialogResult = DialogResult.Abort;
                });
                Assert.Equal(10, question.GradeScore);
                Assert.Equal(-2, question.ErrorTimes);
            }
        }

        [Fact]
        public void MenusActOnTheShownQuestion()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                var op = Find(exam, "ucOperation1");
                ((Button)Find(op, "flowPanelQuestionType").Controls[1]).PerformClick();
                var tile = Find(op, "PanelQuestionNo").Controls.OfType<UCQuestionNo>().Single(t => t.Question.Id == 5);
                ClickOn(tile);
                var question = exam.CurrentQuestion;

                // Mono's RTF writer garbles Chinese text, so the note is written in ASCII.
                ProgramSetup.WhenShown<NoteFrm>(Menu(exam, "MenuNote").PerformClick, note =>
                {
                    Find(note, "richTextContent").Text = "MD KEEN first";
                    note.Close();
                });
                Assert.Contains("MD KEEN first", new RichTextBox { Rtf = (string)program.Context.Entry(question.Note).GetDatabaseValues()["Content"] }.Text);

                string analyse = null;
                ProgramSetup.WhenShown<FrmAnalyse>(Menu(exam, "MenuAnalyse").PerformClick, frm =>
                {
                    analyse = Find(frm, "richAnalyse").Text;
                    frm.Close();
                });
                Assert.Equal(new RichTextBox { Rtf = question.Analyse }.Text, analyse);

                // The demo of question 5 ships in the program's folder (under the test host StartupPath is the
                // host's, so the menu stays disabled here; in the program it shows "请安装支持MP4文件的播放器…").
                var demo = QuestionHelper.DemoFilename(question).Substring(Application.StartupPath.Length + 1);
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, demo)));

                // The answer files are unpacked; nothing here can show a folder.
                Assert.Throws<Win32Exception>(() => Menu(exam, "MenuAnswer").PerformClick());
                Assert.True(File.Exists(Path.Combine(exam.StudentExamPath, "answers", "FIN", "NEW.TXT")));

                var bar = Application.OpenForms.OfType<ExamBarFrm>().Single();
                var hide = (Button)Find(bar, "BtnHide");
                hide.PerformClick();
                Assert.False(exam.Visible);
                Assert.Equal("显示试题", hide.Text);
                hide.PerformClick();
                Assert.True(exam.Visible);
                Assert.Equal("隐藏试题", hide.Text);
                Assert.False(Find(bar, "BtnProces").Visible);

                // Both help buttons ask the shell for the help page; nothing here opens it.
                Assert.Throws<Win32Exception>(() => Menu(exam, "MenuHelp").PerformClick());
                Assert.Throws<Win32Exception>(() => ((Button)Find(bar, "BtnHelp")).PerformClick());

                // Keep on top: SetWindowPos does nothing under Mono, and the call doesn't fail.
                ((CheckBox)Find(op, "chkOnTop")).Checked = true;
            }
        }

        [Fact]
        public void CollectThenUncollectIsSaved()
        {
            using (var program = new ProgramSetup())
            {
                Question other;
                var exam = OpenPractice(program, out other);
                ((Button)Find(exam, "flowPanelQuestionType").Controls[1]).PerformClick();
                var question = exam.CurrentQuestion;
                var collect = Menu(exam, "MenuItemCollected");
                collect.PerformClick();
                Assert.Equal("取消收藏(&C)", collect.Text);
                Assert.True(program.Context.Entry(question).GetDatabaseValues().GetValue<bool>("Collected"));
                collect.PerformClick();
                Assert.Equal("收藏试题(&C)", collect.Text);
                Assert.False(program.Context.Entry(question).GetDatabaseValues().GetValue<bool>("Collected"));
            }
        }

        static ToolStripItem Menu(Form exam, string name)
        {
            return ((MenuStrip)Find(exam, "menuStrip")).Items.Find(name, true)[0];
        }

        static GeneralExamForm OpenPractice(ProgramSetup program, out Question other)
        {
            // MainFrm opens one question per type; a second Windows question gives that type two tiles.
            int setNo;
            var questions = ExtractQuestion.Extract(program.Paper, out setNo);
            var windows = questions.Keys.First(t => t.IsOperationType);
            other = windows.Questions.First(q => !questions[windows].Contains(q));
            other.QuestionNo = 2;
            questions.Add(windows, other);
            var exam = new GeneralExamForm(program.Paper, questions, new Student { Passport = Passport }, ExamMode.General, setNo);
            exam.Show();
            return exam;
        }

    }
}
