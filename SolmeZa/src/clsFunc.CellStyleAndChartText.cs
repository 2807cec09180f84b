/*
 * Checks parts of an Excel workbook against expected values taken from a pipe-separated command
 * string, and returns either a score or an error text. Each method splits the command's first line
 * on '|' and resolves field 1 to a sheet through GetShtFullName, storing that sheet in the shared
 * xlSheet field. It reads field 2 as the value to return on success and field 3 as the text to
 * return on failure. CELLSTYLE tests a cell's style name, while the chart methods first locate an
 * embedded chart or a chart sheet and then compare a title, the chart area's font and colours, or
 * one data label. Each result is written to the shared RetrnValue field and also returned.
 */
using System;
using Microsoft.Office.Interop.Excel;
using excel = Microsoft.Office.Interop;
using Microsoft.Office.Core;

namespace SolmeZa
{
    partial class clsFunc
    {
        /// <summary>
        /// Checks that the style name of a range matches the tag given after "T=". The location in
        /// field 4 is passed through TransRng before the range is looked up.
        /// </summary>
        public object CELLSTYLE(string sSql)
        {
            string S = "";
            long VBAplanPoint = 0;
            string ErrorInfo = "";
            string[] tSql;
            Range xlR;
            // The head is the text before the first line break, so the pipe-separated fields must
            // all sit on the first line.
            string tHead = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);
            // Everything after "T=" up to the end of the input, line breaks included, is taken as
            // the tag.
            string tTag = tR.RegxGetInfo2Str(sSql, "T=([\\s\\S]+)", 1);
            // The pattern captures each field that ends in '|', so a '|' is appended to let the
            // last field match too. Fields are then read by position, with the sheet at index 1.
            tSql = tR.RegxGetInfo2Arr(tHead + "|", "([\\s\\S]+?)\\|");
            S = tSql[1];
            // GetShtFullName yields an empty string when no sheet is found, which ends the check
            // before any sheet lookup.
            S = GetShtFullName(S);
            if (S == "")
            {
                this.RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[S];
            // The success value must be an integer string; Convert.ToInt64 raises an exception
            // otherwise.
            VBAplanPoint = Convert.ToInt64(tSql[2]);
            ErrorInfo = tSql[3];
            string tLoc = tSql[4];
            xlR = xlSheet.get_Range(TransRng(tLoc));
            // Any exception while reading or casting the style is treated as a mismatch and
            // returns the error text instead of propagating.
            try
            {
                if (((Style)xlR.Style).Name != tTag)
                {
                    RetrnValue = ErrorInfo;
                    return RetrnValue;
                }
            }
            catch (Exception er)
            {
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            // Success returns the score as a long boxed in object, so callers receive either a
            // long or a string.
            RetrnValue = VBAplanPoint;
            return RetrnValue;
        }

        /// <summary>
        /// Checks the text of the chart title or of a primary axis title. Field 4 picks embedded
        /// chart or chart sheet, field 5 the chart's index or name, field 6 which title, and field
        /// 7 the expected text.
        /// </summary>
        public object CHARDATATITLE(string sSql)
        {
            string S = "";
            long VBAplanPoint = 0;
            string ErrorInfo = "";
            string[] tSql;
            tSql = tR.RegxGetInfo2Arr(sSql+"|", "([\\s\\S]+?)\\|");
            S = tSql[1];
            S = GetShtFullName(S);
            if (S == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[S];
            VBAplanPoint = Convert.ToInt64(tSql[2]);
            ErrorInfo = tSql[3];
            string tLoc = tSql[4];
            string tPos = tSql[5];
            string tChartTitle = tSql[6];
            string tTML = tSql[7];
            String tTL = "";
            ChartObject tCO = null;
            Chart tCS = null;
            try
            {
                // "0" selects an embedded chart on the resolved sheet, found by index when the
                // position is numeric and by name otherwise. Any other value selects a chart sheet
                // of the workbook by index or name; in that case the sheet from field 1 only gates
                // the lookup.
                if (tLoc == "0")
                {
                    if (isNumeric(tPos))
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(Convert.ToInt32(tPos));
                    }
                    else
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(tPos);
                    }
                }
                else
                {
                    if (isNumeric(tPos))
                    {
                        tCS = (Chart)xlBook.Sheets[Convert.ToInt32(tPos)];
                    }
                    else
                    {
                        tCS = (Chart)xlBook.Sheets[tPos];
                    }
                }
            }
            catch (Exception er)
            {
                // A missing chart, or a workbook sheet that cannot be cast to Chart, ends here
                // with the error text.
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            // Only one of tCO and tCS is set by the lookup, so this picks the chart from whichever
            // path ran.
            Chart tC = tCO != null ? (Chart)tCO.Chart : tCS;
            // "0" reads the chart title, "1" the primary category axis title and "2" the primary
            // value axis title. Each first checks HasTitle, so a missing title gives the error
            // text.
            switch (tChartTitle)
            {
                case "0":
                    if(!tC.HasTitle)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                    tTL = tC.ChartTitle.Text;
                    break;
                case "1":
                    if (!((_Chart)tC).Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary).HasTitle)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                    tTL = ((_Chart)tC).Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary).AxisTitle.Text;
                    break;
                case "2":
                    if (!((_Chart)tC).Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).HasTitle)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                    tTL = ((_Chart)tC).Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).AxisTitle.Text;
                    break;
            }
            // For a selector other than 0, 1 or 2, tTL stays empty, so the check passes only when
            // the expected text is empty too.
            if (tTL != tTML)
            {
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            RetrnValue = VBAplanPoint;
            return RetrnValue;
        }

        /// <summary>
        /// Checks chart-area font settings, the plot-area back colour and the chart style. The
        /// fields sit on the first line, and the options follow on later lines as KEY=value.
        /// </summary>
        public object CHARTAREA(string sSql)
        {
            string S = "";
            long VBAplanPoint = 0;
            string ErrorInfo = "";
            string[] tSql;
            // A "\r" is appended to each search so that an option on the last line still has the
            // line break its pattern needs. An absent option yields an empty string and is
            // skipped.
            string tHead = tR.RegxGetInfo2Str(sSql + "\r", @"([\s\S]+?)[\n\r]+", 1);
            string tF = tR.RegxGetInfo2Str(sSql + "\r", @"F=([\s\S]+?)[\n\r]+", 1);
            string tS = tR.RegxGetInfo2Str(sSql + "\r", @"S=([\s\S]+?)[\n\r]+", 1);
            // C= is anchored to a line start with (?m) because otherwise it would also match
            // inside "BC=".
            string tC = tR.RegxGetInfo2Str(sSql + "\r", @"(?m)^C=([\s\S]+?)[\n\r]+", 1);
            string tB = tR.RegxGetInfo2Str(sSql + "\r", @"B=([\s\S]+?)[\n\r]+", 1);
            string tU = tR.RegxGetInfo2Str(sSql + "\r", @"U=([\s\S]+?)[\n\r]+", 1);
            string tI = tR.RegxGetInfo2Str(sSql + "\r", @"I=([\s\S]+?)[\n\r]+", 1);
            string tBC = tR.RegxGetInfo2Str(sSql + "\r", @"BC=([\s\S]+?)[\n\r]+", 1);
            string tCT = tR.RegxGetInfo2Str(sSql + "\r", @"CT=([\s\S]+?)[\n\r]+", 1);
            tSql = tR.RegxGetInfo2Arr(tHead + "|", "([\\s\\S]+?)\\|");
            S = tSql[1];
            S = GetShtFullName(S);
            if (S == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[S];
            VBAplanPoint = Convert.ToInt64(tSql[2]);
            ErrorInfo = tSql[3];
            string tLoc = tSql[4];
            string tPos = tSql[5];
            ChartObject tCO = null;
            Chart tCS = null;
            try
            {
                if (tLoc == "0")
                {
                    if (isNumeric(tPos))
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(Convert.ToInt32(tPos));
                    }
                    else
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(tPos);
                    }
                }
                else
                {
                    if (isNumeric(tPos))
                    {
                        tCS = (Chart)xlBook.Sheets[Convert.ToInt32(tPos)];
                    }
                    else
                    {
                        tCS = (Chart)xlBook.Sheets[tPos];
                    }
                }
            }
            catch (Exception er)
            {
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            Chart tCC = tCO != null ? (Chart)tCO.Chart : tCS;
            try
            {
                // Each option that is present is compared in turn, and the first mismatch returns
                // the error text. All checks read the chart area's text font except BC and CT.
                if (tF != "")
                {
                    // The East Asian font name is compared, not the Latin font name.
                    if (tCC.ChartArea.Format.TextFrame2.TextRange.Font.NameFarEast != tF)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tS != "")
                {

                    System.String tSize = tCC.ChartArea.Format.TextFrame2.TextRange.Font.Size.ToString();
                    // Removes ".0" from both sides so that a whole size such as "12.0" matches
                    // "12". Only a trailing ".0" is removed, so other text such as "10" is kept.
                    tS = tR.RegxRep(tS, @"\.0$", "");
                    tSize = tR.RegxRep(tSize, @"\.0$", "");
                    if (tSize != tS)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tC != "")
                {
                    // Colours are compared as strings produced by cl2RGBstr, so the expected value
                    // must use the same format.
                    int tCor = tCC.ChartArea.Format.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                    if (cl2RGBstr(tCor) != tC)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tB != "")
                {
                    // "1" expects msoTrue and any other non-empty value expects msoFalse, so a
                    // mixed bold state fails either way.
                    MsoTriState tbool = MsoTriState.msoFalse;
                    if (tB == "1")
                    {
                        tbool = MsoTriState.msoTrue;
                    }
                    if (tCC.ChartArea.Format.TextFrame2.TextRange.Font.Bold != tbool)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tI != "")
                {
                    MsoTriState tbool = MsoTriState.msoFalse;
                    if (tI == "1")
                    {
                        tbool = MsoTriState.msoTrue;
                    }
                    if (tCC.ChartArea.Format.TextFrame2.TextRange.Font.Italic != tbool)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tU != "")
                {
                    MsoTriState tbool = MsoTriState.msoFalse;
                    if (tU == "1")
                    {
                        tbool = MsoTriState.msoTrue;
                    }
                    // Any underline style other than msoNoUnderline counts as underlined, so U=1
                    // passes for single, double or other styles.
                    MsoTriState tunder = MsoTriState.msoTrue;
                    if (tCC.ChartArea.Format.TextFrame2.TextRange.Font.UnderlineStyle == MsoTextUnderlineType.msoNoUnderline)
                    {
                        tunder = MsoTriState.msoFalse;
                    }
                    if (tunder != tbool)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tBC != "")
                {
                    // This colour is the plot area's fill back colour, not the chart area's.
                    int tbcor = tCC.PlotArea.Format.Fill.BackColor.RGB;
                    if (cl2RGBstr(tbcor) != tBC)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
                if (tCT != "")
                {
                    // The first run of digits in the ChartStyle text is compared; for example, a
                    // style of 201 gives "201", so CT=201 passes.
                    String tct = tCC.ChartStyle.ToString();
                    tct = tR.RegxGetInfo2Str(tct, @"\d+", 0);
                    if (tct != tCT)
                    {
                        RetrnValue = ErrorInfo;
                        return RetrnValue;
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure while reading these chart properties is treated as a mismatch.
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            RetrnValue = VBAplanPoint;
            return RetrnValue;
        }

        /// <summary>
        /// Checks the data label of one point in the chart's first series. Field 6 selects what to
        /// test, field 7 is the point number, and field 8 is the expected text or leader-line flag.
        /// </summary>
        public object DATALABEL(string sSql)
        {
            string S = "";
            long VBAplanPoint = 0;
            string ErrorInfo = "";
            string[] tSql;
            string tLab = "";
            tSql = tR.RegxGetInfo2Arr(sSql + "|", "([\\s\\S]+?)\\|");
            S = tSql[1];
            S = GetShtFullName(S);
            if (S == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[S];
            VBAplanPoint = Convert.ToInt64(tSql[2]);
            ErrorInfo = tSql[3];
            string tLoc = tSql[4];
            string tPos = tSql[5];
            string tSeries = tSql[6];
            int tPoint = Convert.ToInt32(tSql[7]);
            string tDL = tSql[8];
            ChartObject tCO = null;
            Chart tCS = null;
            try
            {
                if (tLoc == "0")
                {
                    if (isNumeric(tPos))
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(Convert.ToInt32(tPos));
                    }
                    else
                    {
                        tCO = (ChartObject)xlSheet.ChartObjects(tPos);
                    }
                }
                else
                {
                    if (isNumeric(tPos))
                    {
                        tCS = (Chart)xlBook.Sheets[Convert.ToInt32(tPos)];
                    }
                    else
                    {
                        tCS = (Chart)xlBook.Sheets[tPos];
                    }
                }
            }
            catch (Exception er)
            {
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            Chart tC = tCO != null ? (Chart)tCO.Chart : tCS;
            try
            {
                // Only series 1 is inspected; the point number chooses which label is read.
                Series tSer = ((_Chart)tC).SeriesCollection(1);
                DataLabel tDo = tSer.DataLabels(tPoint);
                // Line breaks are turned into commas before splitting, so tRow holds the shown
                // label parts in display order whichever separator the label uses.
                string[] tRow = tDo.Text.Replace("\n", ",").Split(',');
                // tAttrList records the shown parts in the order series, category, value,
                // percentage. The following steps collapse repeated commas and trim the ends; for
                // example, with category and value shown, ",类别,值,," becomes "类别,值,".
                String tAttrList = "";
                if (tDo.ShowSeriesName)
                {
                    tAttrList += "系列";
                }
                tAttrList += ",";
                if (tDo.ShowCategoryName)
                {
                    tAttrList += "类别";
                }
                tAttrList += ",";
                if (tDo.ShowValue)
                {
                    tAttrList += "值";
                }
                tAttrList += ",";
                if (tDo.ShowPercentage)
                {
                    tAttrList += "百分比";
                }
                tAttrList += ",";
                tAttrList = tR.RegxRep(tAttrList, @"[,]+", ",");
                tAttrList = tR.RegxGetInfo2Str("," + tAttrList + ",", @"^,+([\s\S]+?),+$", 1) + ",";
                // Selector "1" tests the series name, "2" the value, "3" the percentage, "4" the
                // category name and "5" the leader lines. Any other selector passes without a
                // check.
                switch (tSeries)
                {
                    case "1":
                        if (!tDo.ShowSeriesName)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        // The series name is the first part when shown, so the text before the
                        // first comma is taken.
                        tLab = tR.RegxGetInfo2Str(tDo.Text + ",", @"([\s\S]+?),", 1);
                        if (tLab != tDL)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        break;
                    case "2":
                        if (!tDo.ShowValue)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        // The prefix of tAttrList up to and including the value part has all part
                        // names removed, leaving one comma per shown part. Its length minus one is
                        // the index in tRow; with "类别,值," the prefix becomes ",," and tRow[1] is
                        // compared.
                        tLab = tR.RegxGetInfo2Str(tAttrList, @"([\s\S]{0,}值,)", 1);
                        tLab = tR.RegxRep(tLab, @"(系列|值|百分比|类别)", "");
                        tLab = tRow[tLab.Length - 1];
                        if (tLab != tDL)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        break;
                    case "3":
                       if (!tDo.ShowPercentage)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        // Same indexing as for the value, counted up to the percentage part.
                        tLab = tR.RegxGetInfo2Str(tAttrList, @"([\s\S]{0,}百分比,)", 1);
                        tLab = tR.RegxRep(tLab, @"(系列|值|百分比|类别)", "");
                        tLab = tRow[tLab.Length - 1];
                        if (tLab != tDL)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        break;
                    case "4":
                        if (!tDo.ShowCategoryName)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        // Same indexing as for the value, counted up to the category part.
                        tLab = tR.RegxGetInfo2Str(tAttrList, @"([\s\S]{0,}类别,)", 1);
                        tLab = tR.RegxRep(tLab, @"(系列|值|百分比|类别)", "");
                        tLab = tRow[tLab.Length - 1];
                        if (tLab != tDL)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        break;
                    case "5":
                        // Leader lines are read from the series, not from the label, and reported
                        // as "1" or "0" for comparison.
                        string tLrP = "0";
                        if (tSer.HasLeaderLines)
                        {
                            tLrP = "1";
                        }
                        if (tDL != tLrP)
                        {
                            RetrnValue = ErrorInfo;
                            return RetrnValue;
                        }
                        break;
                }
            }
            catch (Exception er)
            {
                // A point number out of range, a chart without labels or a too-short tRow all end
                // here with the error text.
                RetrnValue = ErrorInfo;
                return RetrnValue;
            }
            RetrnValue = VBAplanPoint;
            return RetrnValue;
        }
    }
}
