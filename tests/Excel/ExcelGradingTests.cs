using Microsoft.Office.Interop.Excel;
using Xunit;
using static Tests.Excel.Candidate;

namespace Tests.Excel
{
    /// <summary>ExcelGrading.Ping: the answer key's #File sections, #B items and #MAX alternatives.</summary>
    public class ExcelGradingTests
    {
        [Fact]
        public void Ping_GivesTheWeightedScoreAndShowErrNamesTheFailedRule()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1").Value = "成绩表";
                candidate.Range("A1").Font.Name = "黑体";
                candidate.Range("A1").Font.Size = 16;
                candidate.Range("C2").Value = 180;
                candidate.Range("C3").Value = 170;

                // Weights 2 and 3: the font passes, C3 holds 170 not 175, so 100 * 2 / 5 = 40.
                int score = candidate.Grade(Section(FileName,
                    Item("FONT|Sheet1|2|标题字体不对", "O=A1", "F=黑体", "S=16"),
                    Item("INPUT|Sheet1|3|总分错误|C2:C3", "180", "175")));

                Assert.Equal(100 * 2 / 5, score);
                // Only the failed item's message is kept, ending in CR.
                Assert.Equal("总分错误\r", candidate.ShowErr);
            }
        }

        [Fact]
        public void FileSections_EachGradeTheirOwnWorkbook_AndAMissingWorkbookLosesItsWeights()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1").Value = "甲";
                candidate.Save();
                candidate.Range("A1").Value = "乙";
                candidate.Save("汇总.xlsx");
                // A1 goes back to 甲 after the second save.
                candidate.Range("A1").Value = "甲";

                int score = candidate.Grade(
                    Section(FileName, Item("INPUT|Sheet1|2|成绩表不对|A1", "甲")) +
                    Section("汇总.xlsx", Item("INPUT|Sheet1|2|汇总不对|A1", "乙")) +
                    Section("缺失.xlsx", Item("INPUT|Sheet1|4|缺失|A1", "丙")));

                // 缺失.xlsx does not exist: its weight 4 counts in the total but scores nothing, so
                // 100 * (2 + 2) / 8 = 50, with no message.
                Assert.Equal(100 * 4 / 8, score);
                Assert.Equal("", candidate.ShowErr);
            }
        }

        [Fact]
        public void Max_TheFirstAlternativeThatPassesScoresTheItemOnce_ElseOnlyTheLastMessageIsKept()
        {
            // The alternatives between #MAX and #ENDMAX count as one item of weight 3, next to the
            // title's weight 1.
            string key = Section(FileName, "#MAX\r\n" +
                Item("INPUTFORMULA|Sheet1|3|总分公式错误|C2:C3|SUM", "180", "175") +
                Item("INPUT|Sheet1|3|总分错误|C2:C3", "180", "175") + "#ENDMAX\r\n",
                Item("INPUT|Sheet1|1|标题不对|A1", "成绩表"));
            using (var candidate = new Candidate())
            {
                candidate.Range("A1").Value = "成绩表";
                candidate.Range("C2").Value = 180;
                candidate.Range("C3").Value = 175;

                // C2:C3 hold no formula, so INPUTFORMULA fails but the INPUT alternative passes,
                // giving the full 100.
                Assert.Equal(100, candidate.Grade(key));

                candidate.Range("C3").Value = 170;
                // Both alternatives fail, leaving the title's 1 of 4 = 25, and ShowErr holds only
                // the last alternative's message.
                Assert.Equal(100 * 1 / 4, candidate.Grade(key));
                Assert.Equal("总分错误\r", candidate.ShowErr);
            }
        }
    }
}
