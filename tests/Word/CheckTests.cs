using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;
using static Tests.Word.Candidate;

namespace Tests.Word
{
    /// <summary>The check families that answer keys use most, each graded alone: 100 passes, 0 fails.</summary>
    [Collection("Word grading")]
    public class CheckTests
    {
        [Fact]
        public void TextCharacter_ChecksTheFontOfParagraphsOrOfTheCharactersOfAText()
        {
            using (var candidate = new Candidate("计算机等级考试", "正文"))
            {
                var whole = candidate.Doc.Content.Font;
                whole.Bold = -1;
                whole.Color = (WdColor)255;
                var level = candidate.Paragraph(1).Range.Characters;
                level[4].Font.Name = "隶书";
                level[5].Font.Name = "隶书";
                candidate.Paragraph(2).Range.Font.Size = 12;

                Assert.Equal(100, candidate.Check("TextCharacter|" + FileName + "|1|全文格式错误|0", "B=1", "C=255,0,0"));
                Assert.Equal(100, candidate.Check("TextCharacter|" + FileName + "|1|字体错误|等级", "F=隶书", "B=1"));
                Assert.Equal(0, candidate.Check("TextCharacter|" + FileName + "|1|字体错误|考试", "F=隶书"));
                Assert.Equal(0, candidate.Check("TextCharacter|" + FileName + "|1|字体错误|1", "F=隶书"));
                Assert.Equal(100, candidate.Check("TextCharacter|" + FileName + "|1|字号错误|2", "S小四"));
            }
        }

        [Fact]
        public void FindWordStr_CountsTheTextInTheParagraphsItsRangeNames()
        {
            using (var candidate = new Candidate("标题", "计算机等级考试"))
            {
                Assert.Equal(100, candidate.Check("FindWordStr|" + FileName + "|1|查找错误|2|0|等级|1"));
                Assert.Equal(0, candidate.Check("FindWordStr|" + FileName + "|1|查找错误|1|0|等级|1"));
                Assert.Equal(100, candidate.Check("FindWordStr|" + FileName + "|1|查找错误|0|0|等级#考试|2#1"));
            }
        }

        [Fact]
        public void ParaFormat_ChecksIndentSpacingAndLineSpacing_InPointsCharactersOrLines()
        {
            using (var candidate = new Candidate("标题", "正文"))
            {
                var format = candidate.Paragraph(2).Format;
                format.CharacterUnitFirstLineIndent = 2;
                format.LineUnitBefore = 0.5f;
                format.LineSpacingRule = WdLineSpacing.wdLineSpace1pt5;
                candidate.Paragraph(1).Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

                Assert.Equal(100, candidate.Check("ParaFormat|" + FileName + "|1|首行缩进错误|2|1|2字符"));
                Assert.Equal(100, candidate.Check("ParaFormat|" + FileName + "|1|段前错误|2|3|0.5行"));
                Assert.Equal(0, candidate.Check("ParaFormat|" + FileName + "|1|行距错误|1,2|2|1"));
                Assert.Equal(100, candidate.Check("ParaFormat|" + FileName + "|1|行距错误|2|2|1.5"));
                Assert.Equal(0, candidate.Check("ParaFormat|" + FileName + "|1|行距错误|2|2|2"));
                Assert.Equal(0, candidate.Check("ParaFormat|" + FileName + "|1|首行缩进错误|0|1|2字符"));
                Assert.Equal(100, candidate.Check("ParaFormat|" + FileName + "|1|样式错误|0|8|正文"));
            }
        }

        [Fact]
        public void PageSetup_ChecksMarginsInCentimetresAndByPresetName()
        {
            using (var candidate = new Candidate("正文"))
            {
                var page = candidate.Doc.Sections[1].PageSetup;
                page.TopMargin = page.BottomMargin = 70.87f;

                Assert.Equal(100, candidate.Check("PageSetup|" + FileName + "|1|页边距错误|0|1", "T2.5厘米", "B2.5CM"));
                Assert.Equal(0, candidate.Check("PageSetup|" + FileName + "|1|页边距错误|0|1", "L2.5厘米"));

                page.TopMargin = page.BottomMargin = page.LeftMargin = page.RightMargin = 36;
                Assert.Equal(100, candidate.Check("PageSetup|" + FileName + "|1|页边距类型错误|1|7|窄"));
                Assert.Equal(0, candidate.Check("PageSetup|" + FileName + "|1|页边距类型错误|1|7|宽"));
            }
        }

        [Fact]
        public void PageHeadFoot_ChecksHeaderTextFontAndAlignment_AndLeavesThePageNumberOutOfTheFooterText()
        {
            using (var candidate = new Candidate("正文"))
            {
                var header = candidate.Doc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                header.Text = "计算机等级考试";
                header.Font.NameFarEast = "黑体";
                header.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                candidate.Doc.Sections[1].Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Add(WdPageNumberAlignment.wdAlignPageNumberCenter);

                Assert.Equal(100, candidate.Check("PageHeadFoot|" + FileName + "|1|页眉错误|1|1|等级考试|1", "FN=黑体"));
                Assert.Equal(100, candidate.Check("PageHeadFoot|" + FileName + "|1|页脚错误|2|0||1"));
                Assert.Equal(0, candidate.Check("PageHeadFoot|" + FileName + "|1|页眉错误|1|0|等级考试"));
                Assert.Equal(0, candidate.Check("PageHeadFoot|" + FileName + "|1|页眉错误|1|1|等级考试|2"));
            }
        }

        [Fact]
        public void Watermark_None_PassesOnlyWithoutAShapeInTheHeader()
        {
            using (var candidate = new Candidate("正文"))
            {
                Assert.Equal(100, candidate.Check("Watermark|" + FileName + "|1|水印错误|0"));

                candidate.Doc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Shapes.AddPicture(candidate.Picture("mark.png"));
                Assert.Equal(0, candidate.Check("Watermark|" + FileName + "|1|水印错误|0"));
            }
        }

        [Fact]
        public void PagenumberStyle_ChecksTheNumberStyleOfTheFootersPageNumbers()
        {
            using (var candidate = new Candidate("正文"))
            {
                var pageNumbers = candidate.Doc.Sections[1].Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers;
                pageNumbers.Add(WdPageNumberAlignment.wdAlignPageNumberCenter);
                pageNumbers.NumberStyle = WdPageNumberStyle.wdPageNumberStyleUppercaseRoman;

                Assert.Equal(100, candidate.Check("PagenumberStyle|" + FileName + "|1|页码样式错误|1"));
                Assert.Equal(0, candidate.Check("PagenumberStyle|" + FileName + "|1|页码样式错误|0"));
            }
        }

        [Fact]
        public void ItemBulletNumber_CodeZeroPassesParagraphsOutsideAnyList()
        {
            using (var candidate = new Candidate("标题", "正文"))
            {
                Assert.Equal(100, candidate.Check("ItemBulletNumber|" + FileName + "|1|项目符号错误|0|1|0"));

                candidate.Paragraph(2).Range.ListFormat.ListType = WdListType.wdListBullet;
                Assert.Equal(0, candidate.Check("ItemBulletNumber|" + FileName + "|1|项目符号错误|0|1|0"));
            }
        }

        [Fact]
        public void Tables_CheckTheContentsAgainstTheTemplate_AndRowHeights()
        {
            using (var candidate = new Candidate("成绩表"))
            {
                var table = candidate.Doc.Tables.Add(candidate.Doc.Content, 2, 2);
                string[] cells = { "姓名", "成绩", "张三", "90" };
                for (int i = 0; i < 4; i++)
                {
                    table.Cell(i / 2 + 1, i % 2 + 1).Range.Text = cells[i];
                    table.Cell(i / 2 + 1, i % 2 + 1).Height = 20;
                }

                Assert.Equal(100, candidate.Check("InputTable|" + FileName + "|1|表格内容错误|1", "姓名|成绩", "张三|*"));
                Assert.Equal(0, candidate.Check("InputTable|" + FileName + "|1|表格内容错误|1", "姓名|成绩", "李四|90"));
                Assert.Equal(100, candidate.Check("InputTable|" + FileName + "|1|表格内容错误|1", "姓名|成绩"));
                Assert.Equal(100, candidate.Check("TableRowCol|" + FileName + "|1|行高错误|1|0|1|=20磅"));
                table.Cell(2, 2).Height = 18;
                Assert.Equal(100, candidate.Check("TableRowCol|" + FileName + "|1|行高错误|1|0|1|=20磅"));
                table.Cell(2, 1).Height = 18;
                Assert.Equal(0, candidate.Check("TableRowCol|" + FileName + "|1|行高错误|1|0|1|=20磅"));
            }
        }

        [Fact]
        public void InsertPhoto_FindsThePictureByItsFileName_AndChecksSizeAndWrapping()
        {
            using (var candidate = new Candidate("正文"))
            {
                candidate.Doc.InlineShapes.AddPicture(candidate.Picture("pic1.png"));

                Assert.Equal(100, candidate.Check("InsertPhoto|" + FileName + "|1|图片错误", "N=pic1.png", "W>100", "R=1"));
                Assert.Equal(0, candidate.Check("InsertPhoto|" + FileName + "|1|图片错误", "N=pic1.png", "R=2"));
                Assert.Equal(0, candidate.Check("InsertPhoto|" + FileName + "|1|图片错误", "N=pic2.png"));

                candidate.Doc.InlineShapes[1].ConvertToShape().WrapFormat.Type = WdWrapType.wdWrapSquare;
                Assert.Equal(100, candidate.Check("InsertPhoto|" + FileName + "|1|图片错误", "N=pic1.png", "A=0", "R=2", "H=75"));
                Assert.Equal(0, candidate.Check("InsertPhoto|" + FileName + "|1|图片错误", "N=pic1.png", "A=1"));
                Assert.Single(Directory.GetFiles(candidate.Folder, "*.docx"));
            }
        }

        [Fact]
        public void ClipArt_ChecksAnyPicturesWrappingSizeAndBorder()
        {
            using (var candidate = new Candidate("正文"))
            {
                var picture = candidate.Doc.Shapes.AddPicture(candidate.Picture("clip.png"), Width: 144);
                picture.WrapFormat.Type = WdWrapType.wdWrapTight;
                picture.Line.Visible = MsoTriState.msoTrue;
                picture.Line.Weight = 1.5f;
                picture.Line.ForeColor.RGB = 255;

                Assert.Equal(100, candidate.Check("InsertChoPic|" + FileName + "|1|剪贴画错误", "A=1", "R=3", "W=144", "H=75"));
                Assert.Equal(0, candidate.Check("InsertChoPic|" + FileName + "|1|剪贴画错误", "A=0"));
                Assert.Equal(100, candidate.Check("ChoPicFrame|" + FileName + "|1|边框错误", "B=1", "BW=1.5磅", "BC=255,0,0"));
                Assert.Equal(0, candidate.Check("ChoPicFrame|" + FileName + "|1|边框错误", "B=0"));
            }
        }
    }
}
