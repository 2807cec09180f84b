using System;
using System.IO;
using System.Linq;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.Scores;
using Xunit;

namespace Tests.Data
{
    /// <summary>The jobs of the data layer, each on a database made from the shipped script.</summary>
    public class ExamDbContextTests
    {
        [Fact]
        public void FirstPaper_LoadsWithItsPlanTypesAndSubjects_AndEachOperationTypeNamesAGrader()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                // With lazy loading off, only the Includes can have loaded the types and subjects.
                context.Configuration.LazyLoadingEnabled = false;
                var paper = SeedDatabase.FirstPaper(context);

                Assert.Equal("000003", paper.SubjectCode);
                // ExamTimeSpan is in seconds: a stored 5400 divides to 90 minutes.
                Assert.Equal(90, paper.ExamTimeSpan / 60);
                Assert.NotEqual(Guid.Empty, paper.ProductId);
                Assert.NotEmpty(paper.StudentExamNo);
                var plans = paper.SolutionQuestiontypes.OrderBy(p => p.Order).ToList();
                // The plans cover ten distinct question types.
                Assert.Equal(10, plans.Select(p => p.QuestionType).Distinct().Count());
                Assert.All(plans, p => Assert.Equal("一级计算机基础及MS Office应用", p.Subject.Name));
                // Each plan adds Score × Count, and the plans together must make exactly 100
                // points.
                Assert.Equal(100f, plans.Sum(p => p.Score * p.Count));
                // Only the first plan by Order is a choice type; every later one is an operation
                // type with a grader.
                Assert.False(plans[0].QuestionType.IsOperationType);
                foreach (var type in plans.Skip(1).Select(p => p.QuestionType))
                {
                    Assert.True(type.IsOperationType);
                    // The wrapper resolves the type by its assembly-qualified name; ScoreFactory makes the others itself.
                    Assert.NotNull(type.WrapperType ? Type.GetType(type.ScoreType)
                        : (object)Singleton<ScoreFactory>.Instance<ScoreFactory>().Create(type.ScoreType, false, Path.GetTempPath()));
                }
            }
        }

        [Fact]
        public void KnowledgeTree_OneTreePerSubject_WhoseNodesTotalTheChoiceQuestionsBelowThem()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                // The paper has one subject, so there is exactly one tree, keyed by that subject.
                var tree = Assert.Single(Knowledge.KnowledgeTree(context, SeedDatabase.FirstPaper(context)));
                Assert.Equal("一级计算机基础及MS Office应用", tree.Key.Name);
                var root = tree.Value.Root;
                var topics = root.Children.OrderBy(n => n.Value.SourceCode).ToList();

                // The root total is the sum over its topics: 3 + 1 + 0 + 0 = 4.
                Assert.Equal(4, root.Value.TotalCount);
                Assert.Equal(new[] { 3, 1, 0, 0 }, topics.Select(n => n.Value.TotalCount));
                // The first topic's 3 splits as 1 + 2 between its two leaves.
                Assert.Equal(new[] { 1, 2 }, topics[0].Children.OrderBy(n => n.Value.SourceCode).Select(n => n.Value.TotalCount));
                // The tree is three levels deep: root, topics, leaves.
                Assert.All(topics.SelectMany(n => n.Children), n => Assert.Empty(n.Children));

                // One leaf's ExcisedCount rises without a save, and the root's TotalExcisedCount
                // must already show it.
                topics[0].Children.First().Value.ExcisedCount++;
                Assert.Equal(1, root.Value.TotalExcisedCount);
            }
        }

        [Fact]
        public void Extract_TakesEachTypesCountOfQuestionsFromTheSetItNames()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                var paper = SeedDatabase.FirstPaper(context);
                int setNo;
                // setNo reports the question set drawn from; the seed data holds sets 1 and 2.
                var questions = ExtractQuestion.Extract(paper, out setNo);

                Assert.Contains(setNo, new[] { 1, 2 });
                // The keys come back in plan Order, one per question type.
                Assert.Equal(paper.SolutionQuestiontypes.OrderBy(p => p.Order).Select(p => p.QuestionType), questions.Keys);
                foreach (var plan in paper.SolutionQuestiontypes)
                {
                    Assert.Equal(plan.Count, questions[plan.QuestionType].Count);
                    // Every drawn question must belong to the set that setNo names.
                    Assert.All(questions[plan.QuestionType], q => Assert.Contains(q.SetInfos, s => s.No == setNo));
                }
            }
        }

        [Fact]
        public void ParseFrom_GivesFourOptionsInBitOrder_OneOfThemTheAnswer()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                foreach (var question in context.Questions.Where(q => !q.QuestionType.IsOperationType).ToList())
                {
                    var items = ChoiceItem.ParseFrom(question.SourceAttach).Items;
                    // Option Ids are the bit values 1, 2, 4, 8.
                    Assert.Equal(new[] { 1, 2, 4, 8 }, items.Select(i => i.Id));
                    Assert.All(items, i => Assert.StartsWith(@"{\rtf1", i.Content));
                    // Exactly one option's Id, as a string, equals the stored Answer.
                    var right = Assert.Single(items, i => i.Id.ToString() == question.Answer);
                    if (question.Id == 2)
                        Assert.Contains("0111100", right.Content);
                }
            }
        }

        [Fact]
        public void ChangedQuestionNoteAndNewHistory_SurviveSaveChangesAndANewContext()
        {
            // A fixed time with whole seconds lets the read-back compare exactly.
            var when = new DateTime(2024, 5, 6, 7, 8, 9);
            using (var db = new SeedDatabase())
            {
                using (var context = db.Open())
                {
                    var question = context.Questions.Find(2);
                    question.StudentAnswer = "8";
                    question.Collected = question.IsDone = true;
                    question.ErrorTimes = 1;
                    question.ExtractionTimes++;
                    question.GradeScore = 2.5m;
                    question.LastDateTime = when;
                    // Knowledge and Note are related rows; the one SaveChanges below must write
                    // them along with the question.
                    question.Knowledge.ExcisedCount++;
                    question.Note.Content = @"{\rtf1 note}";
                    question.Note.Times++;
                    question.Note.CreateDate = when;
                    context.ExamHistory.Add(new ExamHistory { ExamTimes = 1, LastExamTime = when, VirtualExam = true, SetNo = 2, TotalScore = 100, LastScore = 85 });
                    context.SaveChanges();
                }
                // A new context, so the values are read from the database and not from the first
                // context's tracked entities.
                using (var context = db.Open())
                {
                    var question = context.Questions.Find(2);
                    Assert.Equal("8", question.StudentAnswer);
                    Assert.True(question.Collected && question.IsDone);
                    Assert.Equal(new[] { 1, 1 }, new[] { question.ErrorTimes, question.ExtractionTimes });
                    Assert.Equal(2.5m, question.GradeScore);
                    Assert.Equal(when, question.LastDateTime);
                    Assert.Equal(1, question.Knowledge.ExcisedCount);
                    Assert.Equal(@"{\rtf1 note}", question.Note.Content);
                    Assert.Equal(1, question.Note.Times);
                    Assert.Equal(when, question.Note.CreateDate);
                    var history = Assert.Single(context.ExamHistory);
                    Assert.Equal(new[] { 1, 2, 100, 85 }, new[] { history.ExamTimes, history.SetNo, history.TotalScore, history.LastScore });
                    Assert.True(history.VirtualExam);
                    Assert.Equal(when, history.LastExamTime);
                    // Question 1's note is still empty, so only question 2's note was written.
                    Assert.Null(context.Questions.Find(1).Note.Content);
                }
            }
        }
    }
}
