using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Xunit;
using static Tests.Excel.Candidate;

namespace Tests.Excel
{
    /// <summary>The checks (clsFunc) that answer keys use most, each graded alone: 100 passes, 0 fails.</summary>
    public class CheckTests
    {
        [Fact]
        public void Font_ChecksNameSizeColourUnderlineAndStyle_OfTheRangeOrOfAMergedAreasFirstCell()
        {
            using (var candidate = new Candidate())
            {
                var title = candidate.Range("A1:B1").Font;
                title.Name = "黑体";
                title.Size = 16;
                title.Color = 255;
                title.Underline = XlUnderlineStyle.xlUnderlineStyleSingle;
                title.Italic = true;
                title.Bold = true;
                candidate.Range("A2").Font.Bold = true;
                candidate.Range("A3").Font.Italic = true;
                candidate.Range("A3:B3").Merge();

                Assert.Equal(100, candidate.Check("FONT|Sheet1|1|字体不对", "O=A1:B1", "F=黑体", "S=16", "C=255,0,0", "U=1", "I", "B"));
                Assert.Equal(0, candidate.Check("FONT|Sheet1|1|字体不对", "O=A1:B1", "F!=黑体"));
                Assert.Equal(0, candidate.Check("FONT|Sheet1|1|字体不对", "O=A1:B1", "C=0,0,255"));
                Assert.Equal(100, candidate.Check("FONT|Sheet1|1|字体不对", "O=A1:B1", "S>=16", "S<=16", "S!=12"));
                Assert.Equal(0, candidate.Check("FONT|Sheet1|1|字体不对", "O=A1:B1", "S<16"));
                Assert.Equal(0, candidate.Check("FONT|Sheet1|1|加粗不一致", "O=A2:B2", "B"));
                Assert.Equal("加粗不一致\r", candidate.ShowErr);
                Assert.Equal(100, candidate.Check("FONT|Sheet1|1|字体不对", "O=A3:B3", "I"));
                Assert.Equal(0, candidate.Check("FONT|Sheet1|1|字体不对", "O=A3:B3", "B"));
            }
        }

        [Fact]
        public void Input_ComparesTheShownText_AndInputFormulaAlsoTheFormula()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1").Value = "1 000";
                candidate.Range("C1").Value = 12.5;
                candidate.Range("C1").NumberFormat = "0.00";
                candidate.Range("C2").Value = 180;
                candidate.Range("C2").Formula = "=SUM(A2:B2)";
                candidate.Range("C3").Value = 175;

                Assert.Equal(100, candidate.Check("INPUT|Sheet1|1|数据不对|A1:C1", "1*000|@|12.50"));
                Assert.Equal(0, candidate.Check("INPUT|Sheet1|1|数据不对|A1:C1", "1*000|@|12.5"));
                Assert.Equal(100, candidate.Check("INPUTFORMULA|Sheet1|1|公式不对|C2|SUM", "180"));
                Assert.Equal(0, candidate.Check("INPUTFORMULA|Sheet1|1|公式不对|C2|AVERAGE", "180"));
                Assert.Equal(0, candidate.Check("INPUTFORMULA|Sheet1|1|公式不对|C3", "175"));
            }
        }

        [Fact]
        public void Format_ChecksTheAlignmentCodes_AndALetterBeforeTheCodeMeansMustDiffer()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1:B2").HorizontalAlignment = XlHAlign.xlHAlignCenter;
                candidate.Range("A1:B2").VerticalAlignment = XlVAlign.xlVAlignCenter;

                Assert.Equal(100, candidate.Check("FORMAT|Sheet1|1|对齐不对|A1:B2|2"));
                Assert.Equal(100, candidate.Check("FORMAT|Sheet1|1|对齐不对|A1:B2|2|2"));
                Assert.Equal(0, candidate.Check("FORMAT|Sheet1|1|对齐不对|A1:B2|1"));
                Assert.Equal(0, candidate.Check("FORMAT|Sheet1|1|对齐不对|A1:B2|N2"));
                Assert.Equal(0, candidate.Check("FORMAT|Sheet1|1|对齐不对|A1:B2|2|1"));
            }
        }

        [Fact]
        public void Border_ChecksTheLineStyleAndColourOfOneEdge()
        {
            using (var candidate = new Candidate())
            {
                var bottom = candidate.Range("A1:B2").Borders[XlBordersIndex.xlEdgeBottom];
                bottom.LineStyle = XlLineStyle.xlContinuous;
                bottom.Color = 255;

                Assert.Equal(100, candidate.Check("BORDER|Sheet1|1|边框不对|A1:B2|2", "L=2", "C=255,0,0"));
                Assert.Equal(0, candidate.Check("BORDER|Sheet1|1|边框不对|A1:B2|2", "L!=2"));
                Assert.Equal(0, candidate.Check("BORDER|Sheet1|1|边框不对|A1:B2|2", "C=0,0,255"));
                Assert.Equal(0, candidate.Check("BORDER|Sheet1|1|边框不对|A1:B2|1", "L=2"));
            }
        }

        [Fact]
        public void CellShading_ChecksTheFillColourAndPattern()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1:B2").Interior.Color = 65535;
                candidate.Range("C1").Interior.Pattern = XlPattern.xlPatternGray25;

                Assert.Equal(100, candidate.Check("CELLSHADING|Sheet1|1|底纹不对", "O=A1:B2", "C=255,255,0"));
                Assert.Equal(0, candidate.Check("CELLSHADING|Sheet1|1|底纹不对", "O=A1:B2", "C!=255,255,0"));
                Assert.Equal(0, candidate.Check("CELLSHADING|Sheet1|1|底纹不对", "O=A1:C1", "C=255,255,0"));
                Assert.Equal(100, candidate.Check("CELLSHADING|Sheet1|1|底纹不对", "O=C1", "N=3"));
                Assert.Equal(0, candidate.Check("CELLSHADING|Sheet1|1|底纹不对", "O=C1", "N=0"));
            }
        }

        [Fact]
        public void CellShadingAndBorder_MixedColoursFailTheColourRule_AndGradingGoesOn()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1:B1").Interior.Color = 65535;
                candidate.Range("A2").Borders[XlBordersIndex.xlEdgeBottom].Color = 255;
                candidate.Range("B2").Borders[XlBordersIndex.xlEdgeBottom].Color = 16711680;
                candidate.Range("A3").Value = "甲";
                string passing = Item("INPUT|Sheet1|2|数据不对|A3", "甲");

                Assert.Equal(100 * 2 / 3, candidate.Grade(Section(FileName, Item("CELLSHADING|Sheet1|1|底纹不对", "O=A1:C1", "C=255,255,0"), passing)));
                Assert.Equal("底纹不对\r", candidate.ShowErr);
                Assert.Equal(100 * 2 / 3, candidate.Grade(Section(FileName, Item("BORDER|Sheet1|1|边框不对|A1:B2|2", "C=255,0,0"), passing)));
                Assert.Equal("边框不对\r", candidate.ShowErr);
            }
        }

        [Fact]
        public void SheetColor_ZeroWantsNoTabColour_AndANegatedZeroWantsOne()
        {
            using (var candidate = new Candidate())
            {
                Assert.Equal(100, candidate.Check("SHEETCOLOR|Sheet1|1|标签颜色不对|0"));
                Assert.Equal(0, candidate.Check("SHEETCOLOR|Sheet1|1|标签颜色不对|!=0"));
                candidate.Sheet.Tab.Color = 255;
                Assert.Equal(0, candidate.Check("SHEETCOLOR|Sheet1|1|标签颜色不对|0"));
                Assert.Equal(100, candidate.Check("SHEETCOLOR|Sheet1|1|标签颜色不对|!=0"));
            }
        }

        [Fact]
        public void SheetNames_MatchWithWildcards_AndAMissingSheetIsReported()
        {
            using (var candidate = new Candidate())
            {
                candidate.Sheet.Name = "成绩表";
                candidate.Range("A1").Value = "甲";

                Assert.Equal(100, candidate.Check("NAME|成绩*|1|工作表名不对|1"));
                Assert.Equal(0, candidate.Check("NAME|成绩*|1|工作表名不对|2"));
                Assert.Equal(100, candidate.Check("INPUT|成绩?|1|数据不对|A1", "甲"));
                Assert.Equal(0, candidate.Check("INPUT|Sheet1|1|数据不对|A1", "甲"));
                Assert.Equal("标签不存在\r", candidate.ShowErr);

                candidate.Sheet.Name = "1月(上)";
                Assert.Equal(100, candidate.Check("NAME|1月(上)|1|工作表名不对|1"));
                Assert.Equal(0, candidate.Check("NAME|1月.上.|1|工作表名不对|1"));
                Assert.Equal(100, candidate.Check("INPUT|1月(?)|1|数据不对|A1", "甲"));
            }
        }

        [Fact]
        public void Charts_GalleryChecksTheChartType_AndChartDataTitleItsTitles()
        {
            using (var candidate = new Candidate())
            {
                Assert.Equal(0, candidate.Check("GALLERY|Sheet1|1|没有图表|0|1|A1"));
                var chart = ((ChartObjects)candidate.Sheet.ChartObjects()).Add(10, 10, 300, 200).Chart;
                chart.HasTitle = true;
                chart.ChartTitle.Text = "销售图";
                chart.Axes(XlAxisType.xlValue).HasTitle = true;
                chart.Axes(XlAxisType.xlValue).AxisTitle.Text = "金额";

                Assert.Equal(100, candidate.Check("GALLERY|Sheet1|1|图表类型不对|0|1|A1"));
                Assert.Equal(0, candidate.Check("GALLERY|Sheet1|1|图表类型不对|0|1|D1"));
                Assert.Equal(100, candidate.Check("CHARDATATITLE|Sheet1|1|标题不对|0|1|0|销售图"));
                Assert.Equal(100, candidate.Check("CHARDATATITLE|Sheet1|1|标题不对|0|图表 1|2|金额"));
                Assert.Equal(0, candidate.Check("CHARDATATITLE|Sheet1|1|标题不对|0|1|1|月份"));
                Assert.Equal(0, candidate.Check("CHARDATATITLE|Sheet1|1|标题不对|0|2|0|销售图"));
            }
        }

        [Fact]
        public void ChartFormats_ReadTheColourLineOfChartAreaAndTheFillTypeLineOfFill()
        {
            using (var candidate = new Candidate())
            {
                var chart = ((ChartObjects)candidate.Sheet.ChartObjects()).Add(10, 10, 300, 200).Chart;
                chart.ChartArea.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = 255;
                chart.PlotArea.Format.Fill.Type = MsoFillType.msoFillGradient;
                chart.ChartArea.Format.TextFrame2.TextRange.Font.Size = 10;

                Assert.Equal(100, candidate.Check("CHARTAREA|Sheet1|1|图表文字不对|0|1", "C=255,0,0", "BC=0,0,0"));
                Assert.Equal(0, candidate.Check("CHARTAREA|Sheet1|1|图表文字不对|0|1", "C=0,0,255"));
                Assert.Equal(100, candidate.Check("CHARTAREA|Sheet1|1|图表文字不对|0|1", "S=10"));
                Assert.Equal(0, candidate.Check("CHARTAREA|Sheet1|1|图表文字不对|0|1", "S=20"));
                Assert.Equal(100, candidate.Check("FILL|Sheet1|1|填充不对", "GI=1", "GIW=7", "T=3"));
                Assert.Equal(0, candidate.Check("FILL|Sheet1|1|填充不对", "GI=1", "GIW=7", "T=1"));
            }
        }

        [Fact]
        public void ChecksThatStopEarly_ReportTheirOwnFailure_NotThePreviousChecksResult()
        {
            using (var candidate = new Candidate())
            {
                candidate.Range("A1").Value = "地区";
                candidate.Range("B1").Value = "月份";
                var pivot = candidate.Book.PivotCaches().Create(XlPivotTableSourceType.xlDatabase, "Sheet1!A1:C5")
                    .CreatePivotTable(candidate.Range("E1"), "透视表");
                pivot.PivotFields("地区").Orientation = XlPivotFieldOrientation.xlColumnField;
                string passing = Item("INPUT|Sheet1|2|表头不对|A1", "地区");

                Assert.Equal(100 * 2 / 5, candidate.Grade(Section(FileName, passing, Item("TABSTYLE|Sheet1|3|表样式不对|A1:C5"))));
                Assert.Equal("不存在表样式\r", candidate.ShowErr);
                Assert.Equal(100 * 2 / 5, candidate.Grade(Section(FileName, passing, Item("PIVOTTABLES|Sheet1|3|列标签不对|COL|月份"))));
                Assert.Equal("列标签不对\r", candidate.ShowErr);
                Assert.Equal(100, candidate.Grade(Section(FileName, passing, Item("PIVOTTABLES|Sheet1|3|列标签不对|COL|地区"))));
            }
        }
    }
}
