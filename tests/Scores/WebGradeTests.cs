using Xunit;

namespace Tests.Scores
{
    /// <summary>
    /// The IE rules: a page saved under the answer folder holds the text, or a favourite exists.
    /// </summary>
    public class WebGradeTests
    {
        [Fact]
        public void IEFileChecksThePageText()
        {
            using (var exam = new ExamFolder())
            {
                exam.Write("page.htm", "<html><body bgcolor=#EEEEEE>\r\n<p>欢迎 光临</p></body></html>").Write("收藏.url", "");
                string message;
                var score = exam.Grade("Wellazo.Exams.Dratetra.Scores.WebGrade", false, @"#B
checkIEfile|exam\page.htm|1|页面未保存|欢迎光临
#E
#B
checkIEfile|EXAM\page.htm|2|背景色错误|bgcolor=#EEEEEE
#E
#B
checkIEfile|exam\page.htm|4|内容错误|再见
#E
#B
checkIElnk|exam\收藏.url|8|收藏夹错误
#E
#B
checkIEfile|exam\absent.htm|16|文件不存在
#E", 31, out message);
                Assert.Equal(1 + 2 + 8, score);
                Assert.Contains("内容错误", message);
                Assert.Contains("文件不存在", message);
                Assert.DoesNotContain("背景色错误", message);
            }
        }
    }
}
