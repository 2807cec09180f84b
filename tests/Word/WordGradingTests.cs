using System.IO;
using Xunit;
using static Tests.Word.Candidate;

namespace Tests.Word
{
    /// <summary>WordPing.Ping as the scores' DratetraPingAdapter drives it: AnsCont, TestPath, GetTotalScore, Ping, ShowErr.</summary>
    [Collection("Word grading")]
    public class WordGradingTests
    {
        /// <summary>
        /// The job: a document made and saved through the stand-in, an answer key of a rule that
        /// passes (weight 2) and one that fails (weight 3) → 100 × 2 / 5, and the failed rule's text.
        /// </summary>
        [Fact]
        public void Ping_ScoresPassedWeightAndReportsTheFailedRule()
        {
            using (var candidate = new Candidate("计算机考试", "第二段正文"))
            {
                candidate.Paragraph(1).Range.Font.Name = "黑体";
                candidate.Paragraph(2).Range.Font.Size = 12;

                int score = candidate.Grade(
                    Item("TextCharacter|" + FileName + "|2|第1段字体不是黑体|1", "F=黑体") +
                    Item("TextCharacter|" + FileName + "|3|第2段字号不是三号|2", "S=三号"));

                Assert.Equal(40, score);
                Assert.Equal("第2段字号不是三号\r", candidate.ShowErr);
            }
        }

        [Fact]
        public void MaxGroup_PassesWhenOneAlternativePasses_AndWeighsItsFirstRule()
        {
            using (var candidate = new Candidate("标题", "正文"))
            {
                candidate.Paragraph(2).FirstLineIndent = 21;
                string group = "#MAX\n" +
                    Item("ParaFormat|" + FileName + "|3|首行缩进错误|2|1|2字符") +
                    Item("ParaFormat|" + FileName + "|9|首行缩进错误|2|1|21磅") + "#ENDMAX\n";

                Assert.Equal(75, candidate.Grade(group + Item("ParaFormat|" + FileName + "|1|段前错误|1|3|6磅")));
                Assert.Equal("段前错误\r", candidate.ShowErr);
            }
        }

        [Fact]
        public void MalformedKey_ScoresZeroWithTheParserError_AndDoesNotFailTheNextKey()
        {
            using (var candidate = new Candidate("正文"))
            {
                Assert.Equal(0, candidate.Grade("#B\n#B\nTextCharacter|" + FileName + "|1|错|1\n#E\n"));
                Assert.Equal("不合法的约定开始标记：#B, 行数2", candidate.ShowErr);

                Assert.Equal(100, candidate.Check("TextCharacter|" + FileName + "|1|字体错误|1", "F=宋体"));
            }
        }

        [Fact]
        public void MissingFolderOrDocument_FailsWithItsMessage()
        {
            var grading = new PridaDex.WordPing { TestPath = Path.Combine(Path.GetTempPath(), "no-such-folder"), AnsCont = "", GetTotalScore = 100 };
            Assert.Equal(0, grading.Ping());
            Assert.StartsWith("被评分文件所在的文件夹不存在", grading.ShowErr);

            using (var candidate = new Candidate("正文"))
            {
                Assert.Equal(50, candidate.Grade(Item("TextCharacter|" + FileName + "|1|字体错误|1", "F=宋体") + Item("TextCharacter|Word2.docx|1|未找到Word2|1", "F=宋体")));
                Assert.Equal("未找到Word2\r", candidate.ShowErr);
            }
        }
    }
}
