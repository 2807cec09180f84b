using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Interop.Word;
using PridaDex;
using Xunit;

namespace Tests.Word
{
    /// <summary>The answer-key grammar that every Word check rests on (DratetraWordHelper).</summary>
    [Collection("Word grading")]
    public class AnswerKeyTests
    {
        [Fact]
        public void Parser_ReadsHeaderPositionalAndKeywordAttributes_AndMaxGroups()
        {
            var lines = new List<string> { "#B", "TextCharacter|a.docx|2|字体错误|1|x", "F=黑体", "#E", "#MAX", "#B",
                "ParaFormat|a.docx|3|缩进错误|2|1|2字符", "#E", "#B", "ParaFormat|b.docx|5|缩进错误|2|1|21磅", "#E", "#ENDMAX" };

            var rules = DratetraWordHelper.GetAppointersByAppointerText(lines, @"D:\exam\");

            Assert.Equal(2, rules.Count);
            Assert.Equal("TextCharacter", rules[0].Name);
            Assert.Equal(@"D:\exam\a.docx", rules[0].FileName);
            Assert.Equal(2, rules[0].Weight);
            Assert.Equal("字体错误", rules[0].ErrorInfo);
            Assert.Equal(new[] { "1", "x" }, rules[0].Attributes);
            Assert.Equal(new[] { "F=黑体" }, rules[0].AdditionalAttributes);
            Assert.Equal("MAX_APPOINTERS", rules[1].Name);
            Assert.Equal(new[] { @"D:\exam\a.docx", @"D:\exam\b.docx" }, rules[1].SubAppointers.ConvertAll(r => (string)r.FileName));
            Assert.Equal(3, rules[1].Weight);
        }

        [Fact]
        public void Parser_UnbalancedMarker_GivesNoRulesAndItsLine()
        {
            var rules = DratetraWordHelper.GetAppointersByAppointerText(new List<string> { "#B", "X|a.docx|1|e", "#ENDMAX" }, "");

            Assert.Empty(rules);
            Assert.Equal("不合法的约定结束标记：#ENDMAX, 行数3", DratetraWordHelper.LastError);
        }

        [Theory]
        [InlineData("0", 5, new[] { 0 }, false)]
        [InlineData("1,3,7-9", 10, new[] { 1, 3, 7, 8, 9 }, false)]
        [InlineData(">7", 10, new[] { 8, 9, 10 }, false)]
        [InlineData("<=3", 10, new[] { 1, 2, 3 }, false)]
        [InlineData("<>4", 5, new[] { 1, 2, 3, 5 }, false)]
        [InlineData("=3", 10, new[] { 3 }, false)]
        [InlineData("2,12", 10, new[] { 2, 12 }, true)]
        public void ParagraphSelector_ExpandsListsRangesAndComparisons(string selector, int total, int[] expected, bool invalid)
        {
            bool isInvalid = false;
            Assert.Equal(expected, DratetraWordHelper.GetNumByString(selector, total, ref isInvalid));
            Assert.Equal(invalid, isInvalid);
        }

        [Fact]
        public void NumberTests_TakeTheFirstOperatorOfTheList()
        {
            Assert.True(DratetraWordHelper.CompareNumber(12, "<=12"));
            Assert.False(DratetraWordHelper.CompareNumber(13, "<=12"));
            Assert.True(DratetraWordHelper.CompareNumber(13, "<>12"));
            Assert.True(DratetraWordHelper.CompareNumber(12, "=12"));
            Assert.False(DratetraWordHelper.CompareNumber((byte)200, ">200"));
        }

        [Fact]
        public void ColourTests_CompareEachPart_AndReadWordsAutomaticColourAsBlack()
        {
            Assert.True(DratetraWordHelper.CompareColor(Color.FromArgb(255, 0, 0), "=255,0,0"));
            Assert.False(DratetraWordHelper.CompareColor(Color.FromArgb(255, 0, 1), "=255,0,0"));
            Assert.True(DratetraWordHelper.CompareColor(Color.FromArgb(210, 0, 0), "=>=200,0,0"));
            Assert.True(DratetraWordHelper.CompareColor(Color.FromArgb(255, 0, 1), "<>255,0,0"));
            Assert.True(DratetraWordHelper.CompareColor(Color.FromArgb(1, 2, 3), "255,0,0"));
            Assert.True(DratetraWordHelper.CompareColor(WdColor.wdColorAutomatic, "=0,0,0", true, WdColorIndex.wdAuto));
            Assert.True(DratetraWordHelper.CompareColor((WdColor)0, "=255,0,0", true, WdColorIndex.wdRed));
        }
    }
}
