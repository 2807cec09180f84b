using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Xunit;
using static Tests.App.ProgramSetup;
using MsExcel = Microsoft.Office.Interop.Excel;
using MsWord = Microsoft.Office.Interop.Word;

namespace Tests.App
{
    /// <summary>
    /// The mock exam from MainFrm: login, the exam window with its bar, hand-in and grading.
    /// </summary>
    [Collection("Program")]
    public class ExamTests
    {
        // A number of this run's own: other runs of these tests may share the output folder.
        static readonly string Passport = "2401" + (DateTime.Now.Ticks % 100000000).ToString("D8");

        [Fact]
        public void MockExamStartsFromTheLogin()
        {
            using (var program = new ProgramSetup())
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                var login = ProgramSetup.Click(main, "BtnVirtualExam").OfType<FrmLogin>().Single();
                Find<TextBox>(login, "txtPassport").Text = "";
                Assert.False(Find<Button>(login, "btnNext1").Enabled);
                var notice = login.Controls.Find("PanelNotice", true)[0].Controls.OfType<Label>().Select(l => l.Text).ToList();
                Assert.Contains("一、选择题", notice);
                Assert.Contains("十、VFP操作题", notice);
                Assert.Equal(100, notice.Where(t => t.EndsWith("分")).Sum(t => float.Parse(t.TrimEnd('分'))));
                string stale = Path.Combine(AttachmentHelper.GetStudentExamPath(new Student { Passport = Passport }), "old.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(stale));
                File.WriteAllText(stale, "");

                var exam = Start(login);
                var bar = Application.OpenForms.OfType<ExamBarFrm>().Single();
                Assert.Equal(ExamMode.Virtual, exam.ExamMode);
                Assert.Equal(Passport, Find<Label>(login, "lblPassportNo").Text);
                Assert.Equal(Passport, exam.Student.Passport);
                Assert.Equal(5400, bar.TimeSpan.TotalSeconds);
                for (var end = DateTime.Now.AddSeconds(5); bar.TimeSpan.TotalSeconds == 5400 && DateTime.Now < end; Application.DoEvents())
                    System.Threading.Thread.Sleep(20);
                Assert.Equal("89:59", Find<Label>(bar, "lblTimer").Text);
                Assert.False(File.Exists(stale));
                var files = exam.Questions.Where(p => p.Key.IsOperationType).SelectMany(p => p.Value).SelectMany(q => q.FileNames).ToList();
                Assert.NotEmpty(files);
                Assert.All(files, f => Assert.True(File.Exists(Path.Combine(exam.StudentExamPath, f)), f));
                // The bar checks and opens the folder that the exam fills.
                Assert.Equal(exam.StudentExamPath, bar.StudentExamPath);
                Assert.Empty(bar.CheckFile(bar.StudentExamPath));
            }
        }

        [Fact]
        public void HandInGradesEveryQuestionAndWritesTheHistory()
        {
            using (var program = new ProgramSetup())
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                var login = ProgramSetup.Click(main, "BtnVirtualExam").OfType<FrmLogin>().Single();
                var exam = Start(login);
                var bar = Application.OpenForms.OfType<ExamBarFrm>().Single();
                DoTheWork(exam);
                var questions = exam.Questions.SelectMany(p => p.Value).ToList();
                var ids = questions.Select(q => q.Id).ToList();
                Func<ExamDbContext> again = program.Reopen;
                string openFile = null, ask = null, score = null, total = null;
                decimal saved = 0;
                var rows = new List<object>();
                // A file the candidate still holds open (Word holds its document so) is listed first.
                using (new FileStream(Path.Combine(exam.StudentExamPath, "draft.txt"), FileMode.Create, FileAccess.Write, FileShare.None))
                    Answer(() => ProgramSetup.Click(bar, "BtnCommit"), new Dictionary<string, Func<Form, bool>>
                    {
                        ["FrmNoticeCloe"] = f => { openFile = (string)Find<ListBox>(f, "lbFiles").Items[0]; return Click(f, "BtnOK"); },
                        ["FrmProcess"] = f => Click(f, "BtnCommit"),
                        ["MessageBoxForm"] = f => { ask = MessageBoxText(f); f.DialogResult = DialogResult.Yes; return true; },
                        ["FrmGrade"] = f =>
                        {
                            if (Find<Label>(f, "lblGradeProcess").Visible) return false;
                            rows.AddRange(Find<DataGridView>(f, "dgQuestion").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
                            score = Find<Label>(f, "lblScore").Text;
                            total = Find<Label>(f, "lblTotalScore").Text;
                            using (var db = again())
                                saved = db.Questions.Where(q => ids.Contains(q.Id)).ToList().Sum(q => q.GradeScore);
                            return Click(f, "BtnExit");
                        },
                    });
                Assert.Equal("draft.txt", openFile);
                Assert.Equal("是否想知道成绩?", ask);
                Assert.Equal(questions.Select(q => (object)q.GradeScore).Select(Convert.ToInt32), rows.Select(Convert.ToInt32));
                foreach (var q in questions)
                {
                    // PowerPoint (its grader's own expiry), Access, VB and VFP can't grade here.
                    bool runsHere = !new[] { "13", "25", "21", "14" }.Contains(q.QuestionType.OldCode);
                    Assert.True(runsHere ? q.GradeScore == q.Score : q.GradeScore == 0 && (q.ErrorMessage.Contains("不可用") || q.ErrorMessage.Contains("过期")), q.QuestionType.Name + ": " + q.ErrorMessage);
                }
                Assert.Equal("75", score);
                Assert.Equal("100", total);
                Assert.Equal(75, saved);
                using (var db = again())
                {
                    var history = db.ExamHistory.Single();
                    Assert.True(history.VirtualExam);
                    Assert.Equal(75, history.LastScore);
                }
                Assert.True(bar.IsDisposed);
                Assert.Single(Application.OpenForms.OfType<FrmLogin>(), f => f.Visible && f != login);
            }
        }

        [Fact]
        public void TimeUpHandsIn()
        {
            using (var program = new ProgramSetup())
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                Start(ProgramSetup.Click(main, "BtnVirtualExam").OfType<FrmLogin>().Single());
                var bar = Application.OpenForms.OfType<ExamBarFrm>().Single();
                bar.TimeSpan = TimeSpan.FromSeconds(1);
                string ask = null;
                Answer(() =>
                {
                    for (var end = DateTime.Now.AddSeconds(5); !bar.IsDisposed && DateTime.Now < end; Application.DoEvents())
                        System.Threading.Thread.Sleep(20);
                }, new Dictionary<string, Func<Form, bool>>
                {
                    ["FrmProcess"] = f => Click(f, "BtnCommit"),
                    ["MessageBoxForm"] = f => { ask = MessageBoxText(f); f.DialogResult = DialogResult.No; return true; },
                });
                Assert.Equal("是否想知道成绩?", ask);
                Assert.True(bar.IsDisposed);
                Assert.Empty(program.Context.ExamHistory);
                Assert.Single(Application.OpenForms.OfType<FrmLogin>(), f => f.Visible);
            }
        }

        [Fact]
        public void TimeUpAsksAgainAfterACancel()
        {
            using (var program = new ProgramSetup())
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                Start(ProgramSetup.Click(main, "BtnVirtualExam").OfType<FrmLogin>().Single());
                var bar = Application.OpenForms.OfType<ExamBarFrm>().Single();
                bar.TimeSpan = TimeSpan.FromSeconds(1);
                int committed = 0, asked = 0;
                Answer(() =>
                {
                    for (var end = DateTime.Now.AddSeconds(8); !bar.IsDisposed && DateTime.Now < end; Application.DoEvents())
                        System.Threading.Thread.Sleep(20);
                }, new Dictionary<string, Func<Form, bool>>
                {
                    ["FrmProcess"] = f => Click(f, "BtnCommit") && ++committed == 2,
                    // Cancel the first time, No the second.
                    ["MessageBoxForm"] = f => { f.DialogResult = ++asked == 1 ? DialogResult.Cancel : DialogResult.No; return asked == 2; },
                });
                Assert.True(bar.IsDisposed);
            }
        }

        /// <summary>Confirms the candidate number, reads the notice and starts the exam.</summary>
        static GeneralExamForm Start(FrmLogin login)
        {
            Find<TextBox>(login, "txtPassport").Text = Passport;
            ProgramSetup.Click(login, "btnNext1");
            ProgramSetup.Click(login, "btnNext2");
            Find<CheckBox>(login, "chkReaded").Checked = true;
            return ProgramSetup.Click(login, "btnStartExam").OfType<GeneralExamForm>().Single();
        }

        /// <summary>
        /// Plays the candidate: right choice answers, the Windows work, Word and Excel through the
        /// stand-ins, and the IE page and program files as the answer files have them.
        /// </summary>
        static void DoTheWork(GeneralExamForm exam)
        {
            Func<string, string> path = name => Path.GetFullPath(Path.Combine(exam.StudentExamPath, name));
            foreach (var q in exam.Questions.SelectMany(p => p.Value))
            {
                switch (q.Id)
                {
                    case 1: case 2: case 3: case 4:
                        q.StudentAnswer = q.Answer;
                        q.IsDone = true;
                        break;
                    case 5:
                        Directory.CreateDirectory(path("KEEN/KANG"));
                        File.Copy(path("COFF/JIN/SUN.C"), path("COFF/SUN.C"));
                        File.Move(path("FIN/OLD.TXT"), path("FIN/NEW.TXT"));
                        File.Delete(path("KEEN/NEWS.TXT"));
                        break;
                    case 6:
                        File.Move(path("DAILY/DOC.TXT"), path("GOLD/DOC.TXT"));
                        File.SetAttributes(path("GOLD/BOOK.TXT"), FileAttributes.ReadOnly);
                        Directory.Delete(path("TEMP"), true);
                        break;
                    case 7: case 8:
                        var doc = new MsWord.Application().Documents.Open(path("WORD" + (q.Id - 6) + ".docx"));
                        if (q.Id == 7)
                        {
                            doc.Paragraphs[1].Range.Font.Name = "黑体";
                            doc.Paragraphs[2].CharacterUnitFirstLineIndent = 2;
                        }
                        else
                        {
                            doc.Sections[1].PageSetup.TopMargin = doc.Sections[1].PageSetup.BottomMargin = 70.87f;
                            doc.Paragraphs[2].LineSpacingRule = MsWord.WdLineSpacing.wdLineSpace1pt5;
                        }
                        doc.Save();
                        doc.Close();
                        break;
                    case 9: case 10:
                        var book = new MsExcel.Application().Workbooks.Open(path("EXCEL" + (q.Id - 8) + ".xlsx"));
                        MsExcel._Worksheet sheet = book.Sheets[1];
                        if (q.Id == 9)
                        {
                            for (int row = 3; row <= 5; row++)
                            {
                                sheet.get_Range("D" + row).Value = sheet.get_Range("B" + row).Value + sheet.get_Range("C" + row).Value;
                                sheet.get_Range("D" + row).Formula = string.Format("=SUM(B{0}:C{0})", row);
                            }
                            sheet.get_Range("A1").Font.Name = "黑体";
                            sheet.get_Range("A1").Font.Size = 16;
                        }
                        else
                        {
                            sheet.Name = "销售统计";
                            sheet.get_Range("A1:C1").Interior.Color = 65535;
                        }
                        book.Save();
                        book.Close();
                        break;
                    case 13: case 14: case 15: case 16:
                        AttachmentHelper.ExtractAttachs(q.AnswerAttach, exam.StudentExamPath);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs open and acts on the dialogs it shows, newest first: a timer hands the form to the
        /// action named by its type until that action returns true. Every action must have run.
        /// </summary>
        static void Answer(Action open, Dictionary<string, Func<Form, bool>> actions)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                Func<Form, bool> act;
                if (form != null && actions.TryGetValue(form.GetType().Name, out act) && act(form))
                    actions.Remove(form.GetType().Name);
            };
            timer.Start();
            open();
            timer.Dispose();
            Assert.Empty(actions.Keys);
        }

        static bool Click(Form form, string button)
        {
            ProgramSetup.Click(form, button);
            return true;
        }

    }
}
