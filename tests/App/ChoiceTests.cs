using System;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Xunit;
using static Tests.App.ProgramSetup;

namespace Tests.App
{
    /// <summary>
    /// The choice questions window, opened the ways the program opens it.
    /// </summary>
    [Collection("Program")]
    public class ChoiceTests
    {
        /// <summary>
        /// Clicks the option of the question that is right (or a wrong one); options are the bit values 1, 2, 4, 8.
        /// </summary>
        internal static void Answer(ChoiceFrm choice, bool right)
        {
            int option = Array.IndexOf(new[] { "1", "2", "4", "8" }, choice.Questions[choice.Current].Answer) + 1;
            ((RadioButton)choice.Controls.Find("rbChoice" + (right ? option : option % 4 + 1), true)[0]).PerformClick();
        }

        /// <summary>
        /// Opens the choice questions of the exam from "开始作答", acts on them, closes the window and the exam.
        /// </summary>
        static void OnExamChoices(ProgramSetup program, Action<GeneralExamForm, ChoiceFrm> action)
        {
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                var opened = ProgramSetup.Click(main, "BtnOperation");
                var exam = opened.OfType<GeneralExamForm>().Single();
                // The paper's first question type is the choice type, so "开始作答" shows at once.
                ProgramSetup.WhenShown<ChoiceFrm>(() => ProgramSetup.Click(exam, "BtnStartExam"), choice =>
                {
                    try
                    {
                        action(exam, choice);
                    }
                    finally
                    {
                        choice.Close();
                    }
                });
                opened.OfType<ExamBarFrm>().Single().Close();
                exam.ExamStatus = EnumExamStatus.AfterExam;
                exam.Close();
            }
        }

        [Fact]
        public void ExamChoicesAreAnsweredMarkedNotedCollectedAndSaved()
        {
            using (var program = new ProgramSetup())
            {
                Question first = null, second = null;
                OnExamChoices(program, (exam, choice) =>
                {
                    Assert.Equal(exam.Student.Passport, Find(choice, "lblPassport").Text);
                    first = choice.Questions[0];
                    second = choice.Questions[1];
                    Answer(choice, true);
                    Assert.Equal("2/2", Find(choice, "lblQuestionNo").Text);
                    Answer(choice, false);
                    Assert.True(Find(choice, "panelAnalyse").Visible);

                    ClickOn(Find(choice, "lblQuestNo"));
                    Assert.True(second.IsMarked);
                    ProgramSetup.Click(choice, "BtnPrev");
                    Assert.Equal("1/2", Find(choice, "lblQuestionNo").Text);
                    Assert.False(Find(choice, "panelAnalyse").Visible);
                    ProgramSetup.Click(choice, "BtnAnswer");
                    Assert.True(Find(choice, "panelAnalyse").Visible);
                    ProgramSetup.Click(choice, "BtnNext");
                    Assert.Equal("2/2", Find(choice, "lblQuestionNo").Text);

                    var process = ProgramSetup.Click(choice, "BtnProcess").OfType<FrmProcess>().Single();
                    Assert.Equal("2/2", ((ListView)Find(process, "lvProcess")).Items[0].SubItems[1].Text);
                    process.Close();

                    ProgramSetup.WhenShown<NoteFrm>(() => ProgramSetup.Click(choice, "BtnNote"), note =>
                    {
                        Find(note, "richTextContent").Text = "ENIAC";
                        note.Close();
                    });
                    ProgramSetup.Click(choice, "BtnCollection");
                    Assert.Equal("取消收藏", Find(choice, "BtnCollection").Text);
                });

                using (var saved = program.Reopen())
                {
                    var savedFirst = saved.Questions.Find(first.Id);
                    var savedSecond = saved.Questions.Find(second.Id);
                    Assert.Equal(new[] { 1, 1 }, new[] { savedFirst.ExtractionTimes, savedSecond.ExtractionTimes });
                    Assert.Equal(new[] { 0, 1 }, new[] { savedFirst.ErrorTimes, savedSecond.ErrorTimes });
                    Assert.Contains("ENIAC", savedSecond.Note.Content);
                    Assert.True(savedSecond.Collected);
                }
            }
        }

        [Fact]
        public void KnowledgePracticeOffersTheNextBatchAfterTen()
        {
            using (var program = new ProgramSetup())
            {
                // Eight more choice questions under "计算机的发展与应用" make eleven under "计算机基础知识".
                var model = program.Context.Questions.Find(1);
                for (int i = 0; i < 8; i++)
                    program.Context.Questions.Add(new Question { QuestionTypeId = 1, SubjectId = 1, KnowledgeId = 2, Note = new Note(), Title = model.Title, Analyse = model.Analyse, Answer = model.Answer, SourceAttach = model.SourceAttach, Score = model.Score });
                program.Context.SaveChanges();
                var node = ExamLauncher.GetKnowledgeTrees().Values.First().Root.Children.First(n => n.Value.Name == "计算机基础知识");

                string before = null, ask = null, after = null;
                var choice = ProgramSetup.WhenShown<ChoiceFrm>(() => new ExciseModeFrm { Node = node }.ShowDialog(), frm =>
                {
                    before = Find(frm, "lblQuestionNo").Text;
                    ClickOn(Find(frm, "flQuestionNos").Controls[9]);
                    ask = ProgramSetup.AnswerMessageBox(() => ProgramSetup.Click(frm, "BtnNext"), DialogResult.Yes);
                    after = Find(frm, "lblQuestionNo").Text;
                    frm.Close();
                });
                Assert.Equal(ExamMode.Exam, choice.ExamMode);
                Assert.Equal(new[] { "1/10", "是否换一批试题？", "1/1" }, new[] { before, ask, after });
            }
        }

        [Fact]
        public void AWrongThenARightAnswerCountsOneErrorThenNone()
        {
            using (var program = new ProgramSetup())
            {
                Question question = null;
                int errors = 0;
                OnExamChoices(program, (exam, choice) =>
                {
                    question = choice.Questions[0];
                    Answer(choice, false);
                    errors = question.Knowledge.ErrorCount;
                    Answer(choice, true);
                });
                Assert.Equal(1, errors);
                using (var saved = program.Reopen())
                {
                    var savedQuestion = saved.Questions.Find(question.Id);
                    Assert.Equal(new[] { 2, -1 }, new[] { savedQuestion.ExtractionTimes, savedQuestion.ErrorTimes });
                    Assert.Equal(new[] { 1, 0 }, new[] { savedQuestion.Knowledge.ExcisedCount, savedQuestion.Knowledge.ErrorCount });
                }
            }
        }

        [Fact]
        public void ACollectedQuestionIsUncollectedFromTheCollection()
        {
            using (var program = new ProgramSetup())
            {
                Question question = null;
                OnExamChoices(program, (exam, choice) =>
                {
                    question = choice.Questions[0];
                    ProgramSetup.Click(choice, "BtnCollection");
                });
                using (var saved = program.Reopen())
                    Assert.True(saved.Questions.Find(question.Id).Collected);

                using (var main = new MainFrm(program.Context))
                {
                    main.Show();
                    ProgramSetup.WhenShown<ChoiceFrm>(() => ProgramSetup.Click(main, "BtnCollected"), choice =>
                    {
                        Assert.Same(question, choice.Questions.Single());
                        ProgramSetup.Click(choice, "BtnCollection");
                        Assert.Equal("收  藏", Find(choice, "BtnCollection").Text);
                        choice.Close();
                    });
                }
                using (var saved = program.Reopen())
                    Assert.False(saved.Questions.Find(question.Id).Collected);
            }
        }
    }
}
