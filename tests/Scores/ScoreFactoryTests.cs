using Xunit;

namespace Tests.Scores
{
    /// <summary>
    /// Each grader as FrmGrade reaches it: ScoreFactory.Create with the question type's ScoreType
    /// and WrapperType as the database holds them, then Score on the candidate's folder.
    /// </summary>
    [Collection("Word grading")]
    public class ScoreFactoryTests
    {
        [Fact]
        public void ExcelGradesTheSavedWorkbookBothWays()
        {
            using (var exam = new ExamFolder())
            {
                var book = new Microsoft.Office.Interop.Excel.Application().Workbooks.Add();
                var sheet = book.Sheets["Sheet1"];
                sheet.Cells[1, 1].Value = 180;
                sheet.Cells[2, 1].Value = 175;
                book.SaveAs(exam["成绩.xlsx"]);
                const string rule = "#File\n成绩.xlsx\n#B\nINPUT|Sheet1|2|总分错误|A1:A2\n180\n175\n#E\n#B\nINPUT|Sheet1|3|姓名错误|B1\n张三\n#E";
                string message;
                Assert.Equal(4, exam.Grade("Wellazo.Exams.Dratetra.Scores.ExcelPingAdapter", false, rule, 10, out message));
                Assert.Equal("姓名错误\r", message);
                Assert.Equal(4, exam.Grade("SolmeZa.ExcelGrading, SolmeZa", true, rule, 10, out message));
                Assert.Equal("姓名错误\r", message);
            }
        }

        [Fact]
        public void WordThroughTheWrapperGradesTheSavedDocument()
        {
            using (var exam = new ExamFolder())
            {
                var doc = new Microsoft.Office.Interop.Word.Application().Documents.Add();
                doc.Content.Text = "计算机考试\r第二段正文";
                doc.Paragraphs[1].Range.Font.Name = "黑体";
                doc.SaveAs(exam["Word1.docx"]);
                string message;
                var score = exam.Grade("PridaDex.WordPing, PridaDex", true, @"#B
TextCharacter|Word1.docx|2|第1段字体不是黑体|1
F=黑体
#E
#B
TextCharacter|Word1.docx|3|第2段字体不是黑体|2
F=黑体
#E", 10, out message);
                Assert.Equal(4, score);
                Assert.Equal("第2段字体不是黑体\r", message);
            }
        }

        [Fact]
        public void PowerPointThroughTheWrapperReportsTheExpiry()
        {
            using (var exam = new ExamFolder())
            {
                string message;
                var score = exam.Grade("MireRel.PPTPing, MireRel", true, "#B\nSetTitle|a.pptx|2|标题错误\n#E", 10, out message);
                Assert.Equal(0, score);
                Assert.Equal("评分组件已过期\r", message);
            }
        }

        [Fact]
        public void AccessAdapterRunsOnItsStandIn()
        {
            using (var exam = new ExamFolder())
            {
                string message;
                var score = exam.Grade("Wellazo.Exams.Dratetra.Scores.AccessPingAdapter", false, "", 10, out message);
                Assert.Equal(0, score);
                Assert.Contains("不可用", message);
            }
        }

        [Fact]
        public void ScriptGradersScoreZeroForAKeyWithNoRule()
        {
            using (var exam = new ExamFolder())
            {
                string message;
                Assert.Equal(0, exam.Grade("Wellazo.Exams.Dratetra.Scores.Windows.WindowsGrade", false, "", 10, out message));
                Assert.Equal(0, exam.Grade("Wellazo.Exams.Dratetra.Scores.WebGrade", false, "checkIEfile|exam\\page.htm|1|页面未保存", 10, out message));
                Assert.Equal(0, exam.Grade("Wellazo.Exams.Dratetra.Scores.Programs.ProgramGrade", false, "CheckProgFill|prog.c|1|第1处错误|1|1", 10, out message));
            }
        }

        [Fact]
        public void AnUnknownGraderGivesNull()
        {
            using (var exam = new ExamFolder())
            {
                Assert.Null(exam.Scorer("Wellazo.Exams.Dratetra.Scores.NoSuchGrade", false));
            }
        }
    }
}
