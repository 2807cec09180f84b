/*
 * Scores chart formatting in an open Excel workbook by comparing chart properties with expected
 * values and returning either a score or a failure value. Each check method receives one spec
 * string, resolves the sheet through GetShtFullName, and stores it in the shared xlSheet field. It
 * then finds one or more charts and compares a value-axis scale or a fill property with the
 * expected text. A check returns the numeric score (a long) only when every comparison matches; a
 * missing sheet returns a fixed message, and any mismatch or COM error returns the spec's
 * file-name field. The same result is also stored in the shared RetrnValue field. isNumeric,
 * ChgNumToABC and TransRng are small text helpers used to pick chart keys and build column or
 * range text.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    partial class clsFunc
    {
        #region //曲线type=76
        /// <summary>
        /// Checks the maximum of the primary value axis. The spec is '|'-separated: field 1 is the
        /// sheet, 2 is the score, 3 is the failure value, 4 selects embedded chart ("0") or chart
        /// sheet, 5 is the chart index or name, and 6 is the expected maximum as text.
        /// </summary>
        public object MAXIMUMSCALE(string sSql)
        {
            string SHT = "";
            long RET = 0;
            string Filename = "";
            // A '|' is appended so the last field is also terminated and gets captured by the lazy
            // pattern.
            string[] aSql = tR.RegxGetInfo2Arr(sSql + "|", "([\\s\\S]+?)\\|");
            SHT = aSql[1]; SHT = GetShtFullName(SHT);
            // An unresolved sheet stops the check here, before any chart lookup, and returns the
            // message rather than the file-name value.
            if (SHT == "") { RetrnValue = "标签不存在"; return RetrnValue; }
            xlSheet = xlBook.Sheets[SHT];
            // The score field is parsed before any chart lookup, so a non-numeric score throws
            // here rather than returning Filename.
            RET = Convert.ToInt64(aSql[2]);
            Filename = aSql[3];
            ChartObject foundChartObject = null;
            Chart thisChart = null;
            string tSTR1 = aSql[4];
            string tSTR2 = aSql[5];
            string tSTR3 = aSql[6];
            try
            {
                // "0" looks in the sheet's embedded ChartObjects; any other value treats field 5
                // as a whole chart sheet in the workbook.
                if (tSTR1 == "0")
                {
                    if (isNumeric(tSTR2))
                    {
                        // A numeric key is used as Excel's 1-based position. A value such as "1.5"
                        // passes isNumeric, but Convert.ToInt32 throws on it, and the catch below
                        // reports failure.
                        foundChartObject = xlSheet.ChartObjects(Convert.ToInt32(tSTR2));
                    }
                    else
                    {
                        foundChartObject = xlSheet.ChartObjects(tSTR2);
                    }
                }
                else
                {
                    // Assigning a worksheet that is not a chart to a Chart fails the cast, which
                    // lands in the catch and returns Filename.
                    if (isNumeric(tSTR2))
                    {
                        thisChart = xlBook.Sheets[Convert.ToInt32(tSTR2)];
                    }
                    else
                    {
                        thisChart = xlBook.Sheets[tSTR2];
                    }
                }
            }
            catch (Exception)
            {
                // A chart that cannot be found counts as a failed check, not as an error for the
                // caller.
                RetrnValue = Filename;
                return RetrnValue;
            }
            // Both lookup paths end in thisChart. An embedded ChartObject is unwrapped to its
            // Chart here.
            if (foundChartObject != null) thisChart = foundChartObject.Chart;
            try
            {
                // The double is compared as text. A maximum of 100 gives "100", so the expected
                // field must be written "100", not "100.0". A chart with no value axis throws and
                // also fails.
                if (thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).MaximumScale.ToString() != tSTR3)
                {
                    RetrnValue = Filename;
                    return RetrnValue;
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            // The score is returned only when the chart was found and the value matched.
            RetrnValue = RET;
            return RetrnValue;
        }

        #endregion

        #region //曲线type=77
        /// <summary>
        /// Same spec layout and lookup as MAXIMUMSCALE, but it compares the primary value axis's
        /// MinimumScale.
        /// </summary>
        public object MINIMUMSCALE(string sSql)
        {
            string SHT = "";
            long RET = 0;
            string Filename = "";
            string[] aSql = tR.RegxGetInfo2Arr(sSql + "|", "([\\s\\S]+?)\\|");
            SHT = aSql[1]; SHT = GetShtFullName(SHT);
            if (SHT == "") { RetrnValue = "标签不存在"; return RetrnValue; }
            xlSheet = xlBook.Sheets[SHT];
            RET = Convert.ToInt64(aSql[2]);
            Filename = aSql[3];
            ChartObject foundChartObject = null;
            Chart thisChart = null;
            string tSTR1 = aSql[4];
            string tSTR2 = aSql[5];
            string tSTR3 = aSql[6];
            try
            {
                if (tSTR1 == "0")
                {
                    if (isNumeric(tSTR2))
                    {
                        foundChartObject = xlSheet.ChartObjects(Convert.ToInt32(tSTR2));
                    }
                    else
                    {
                        foundChartObject = xlSheet.ChartObjects(tSTR2);
                    }
                }
                else
                {
                    if (isNumeric(tSTR2))
                    {
                        thisChart = xlBook.Sheets[Convert.ToInt32(tSTR2)];
                    }
                    else
                    {
                        thisChart = xlBook.Sheets[tSTR2];
                    }
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            if (foundChartObject != null) thisChart = foundChartObject.Chart;
            try
            {
                // Text comparison again: a minimum of 0 must be expected as "0".
                if (thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).MinimumScale.ToString() != tSTR3)
                {
                    RetrnValue = Filename;
                    return RetrnValue;
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            RetrnValue = RET;
            return RetrnValue;
        }

        #endregion

        #region //曲线type=78
        //https://docs.microsoft.com/zh-cn/office/vba/api/microsoft.office.interop.excel.excel.axis.format
        public object CROSSSCALE(string sSql)
        {
            // Same spec layout and lookup as MAXIMUMSCALE, but it compares the value at which the
            // primary value axis is crossed (CrossesAt).
            string SHT = "";
            long RET = 0;
            string Filename = "";
            string[] aSql = tR.RegxGetInfo2Arr(sSql + "|", "([\\s\\S]+?)\\|");
            SHT = aSql[1]; SHT = GetShtFullName(SHT);
            if (SHT == "") { RetrnValue = "标签不存在"; return RetrnValue; }
            xlSheet = xlBook.Sheets[SHT];
            RET = Convert.ToInt64(aSql[2]);
            Filename = aSql[3];
            ChartObject foundChartObject = null;
            Chart thisChart = null;
            string tSTR1 = aSql[4];
            string tSTR2 = aSql[5];
            string tSTR3 = aSql[6];
            try
            {
                if (tSTR1 == "0")
                {
                    if (isNumeric(tSTR2))
                    {
                        foundChartObject = xlSheet.ChartObjects(Convert.ToInt32(tSTR2));
                    }
                    else
                    {
                        foundChartObject = xlSheet.ChartObjects(tSTR2);
                    }
                }
                else
                {
                    if (isNumeric(tSTR2))
                    {
                        thisChart = xlBook.Sheets[Convert.ToInt32(tSTR2)];
                    }
                    else
                    {
                        thisChart = xlBook.Sheets[tSTR2];
                    }
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            if (foundChartObject != null) thisChart = foundChartObject.Chart;
            try
            {
                // CrossesAt is compared as text, so formatting must match exactly, as in the other
                // scale checks.
                if (thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).CrossesAt.ToString() != tSTR3)
                {
                    RetrnValue = Filename;
                    return RetrnValue;
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            RetrnValue = RET;
            return RetrnValue;
        }

        #endregion

        #region //曲线type=80
        //https://docs.microsoft.com/zh-cn/office/vba/api/microsoft.office.interop.excel.excel.axis.format

        public object FILL(string sSql)
        {
            // Checks the fill of one chart element across one or more embedded charts. The spec is
            // multi-line: the first line is '|'-separated (sheet, score, failure value). The
            // following KEY=value lines give the charts (GN= by name, GI= by index, each possibly
            // repeated), the element (GIW=), and the expected fill values; a key left empty is not
            // checked.
            FillFormat afillFormat = null;

            string SHT = "";
            long RET = 0;
            string Filename = "";
            string[] S1, S2;
            // Takes only the first line of the spec, up to its line break, as the header.
            SHT = tR.RegxGetInfo2Str(sSql, "([\\s\\S]+?)[\\n\\r]+", 1);
            S1 = tR.RegxGetInfo2Arr(SHT + "|", "([\\s\\S]+?)\\|");
            SHT = S1[1]; SHT = GetShtFullName(SHT);
            if (SHT == "") { RetrnValue = "标签不存在"; return RetrnValue; }
            xlSheet = xlBook.Sheets[SHT];
            RET = Convert.ToInt64(S1[2]);
            //----------------------------
            Filename = S1[3];
            // A "\r" is appended so that a KEY=value on the last line still ends with a line break
            // and matches.
            string[] aSql = tR.RegxGetInfo2Arr(sSql + "\r", "GN=([\\s\\S]+?)[\\n\\r]+");
            string[] cSql = tR.RegxGetInfo2Arr(sSql + "\r", "GI=([\\s\\S]+?)[\\n\\r]+");
            string dSql = tR.RegxGetInfo2Str(sSql + "\r", "GIW=([\\s\\S]+?)[\\n\\r]+", 1);
            // T= is anchored to a line start with (?m)^. Without the anchor it would also match
            // the "T=" inside "PT=" or "GT=" lines.
            string sGVT = tR.RegxGetInfo2Str(sSql + "\r", "(?m)^T=([\\s\\S]+?)[\\n\\r]+", 1);
            string sFCI = tR.RegxGetInfo2Str(sSql + "\r", "FCI=([\\s\\S]+?)[\\n\\r]+", 1);
            string sBCI = tR.RegxGetInfo2Str(sSql + "\r", "BCI=([\\s\\S]+?)[\\n\\r]+", 1);
            string sGC = tR.RegxGetInfo2Str(sSql + "\r", "GC=([\\s\\S]+?)[\\n\\r]+", 1);
            string sGS = tR.RegxGetInfo2Str(sSql + "\r", "GS=([\\s\\S]+?)[\\n\\r]+", 1);
            string sPGT = tR.RegxGetInfo2Str(sSql + "\r", "PGT=([\\s\\S]+?)[\\n\\r]+", 1);
            string sPT = tR.RegxGetInfo2Str(sSql + "\r", "PT=([\\s\\S]+?)[\\n\\r]+", 1);
            string sTN = tR.RegxGetInfo2Str(sSql + "\r", "TN=([\\s\\S]+?)[\\n\\r]+", 1);
            string sP = tR.RegxGetInfo2Str(sSql + "\r", "P=([\\s\\S]+?)[\\n\\r]+", 1);

            // nC is the total number of charts to check. An empty first entry is treated as no
            // matches for that key, so sC gets GN names first, then GI names.
            int nC = 0;
            if (aSql[0] != "") { nC = aSql.Length; }
            if (cSql[0] != "") { nC += cSql.Length; }
            string[] sC = new string[nC];

            //---------------------------
            if (aSql[0] != "")
            {
                for (int i = 0; i < aSql.Length; i++)
                {
                    sC[i] = aSql[i];
                }
            }
            //---------------------------
            if (cSql[0] != "")
            {
                try
                {
                    // y offsets the GI names past any GN names. For example, two GN names and one
                    // GI index put the GI chart in sC[2].
                    int y = (aSql[0] != "") ? aSql.Length : 0;
                    for (int i = 0; i < cSql.Length; i++)
                    {
                        // Indexes are turned into names so that the loop below can look up every
                        // chart the same way. A bad index fails the whole check.
                        sC[i + y] = xlSheet.ChartObjects(Convert.ToInt32(cSql[i])).Name;
                    }
                }
                catch (Exception)
                {
                    RetrnValue = Filename;
                    return RetrnValue;
                }
            }
            //----------------------
            Chart thisChart;
            try
            {
                // Every listed chart must pass every requested check; the first mismatch returns
                // Filename. With no charts listed, the loop is skipped and the score is returned.
                for (int i = 0; i < nC; i++)
                {
                    thisChart = xlSheet.ChartObjects(sC[i]).Chart;

                    // GIW values 1 to 12 pick a fixed chart element. Elements such as Walls or
                    // Floor exist only on 3-D charts, so asking for them elsewhere throws and
                    // fails the check.
                    switch (dSql)
                    {
                        case "1":
                            afillFormat = thisChart.Walls.Format.Fill;
                            break;
                        case "2":
                            afillFormat = thisChart.BackWall.Format.Fill;
                            break;
                        case "3":
                            afillFormat = thisChart.SideWall.Format.Fill;
                            break;
                        case "4":
                            afillFormat = thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).Format.Fill;
                            break;
                        case "5":
                            afillFormat = thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).AxisTitle.Format.Fill;
                            break;
                        case "6":
                            afillFormat = thisChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary).MajorGridlines.Format.Fill;
                            break;
                        case "7":
                            afillFormat = thisChart.PlotArea.Format.Fill;
                            break;
                        case "8":
                            afillFormat = thisChart.Floor.Format.Fill;
                            break;
                        case "9":
                            afillFormat = thisChart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary).Format.Fill;
                            break;
                        case "10":
                            afillFormat = thisChart.ChartTitle.Format.Fill;
                            break;
                        case "11":
                            afillFormat = thisChart.ChartArea.Format.Fill;
                            break;
                        case "12":
                            afillFormat = thisChart.Legend.Format.Fill;
                            break;
                        default:
                            // Any other GIW value is passed to SeriesCollection as the series key.
                            afillFormat = thisChart.SeriesCollection(dSql).Format.Fill;
                            break;
                    }

                    // Fill type is compared as its integer enum value in text form.
                    if (sGVT != "")
                    {
                        if (Convert.ToInt32(afillFormat.Type).ToString() != sGVT)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    // Colours are compared as strings produced by cl2RGBstr from the fill's RGB
                    // value.
                    if (sFCI != "")
                    {
                        cl2RGBstr(afillFormat.ForeColor.RGB);
                        if (cl2RGBstr(afillFormat.ForeColor.RGB) != sFCI)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    if (sBCI != "")
                    {
                        cl2RGBstr(afillFormat.BackColor.RGB);
                        if (cl2RGBstr(afillFormat.BackColor.RGB) != sBCI)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    // Gradient style and variant are joined as "style,variant". For example, style
                    // 3 with variant 2 gives "3,2", which maps to type "1" and style "8" in the
                    // checker's own numbering.
                    string Str = Convert.ToInt32(afillFormat.GradientStyle).ToString()
                        + "," + Convert.ToInt32(afillFormat.GradientVariant).ToString();
                    string sGradientType = "";
                    string sGradientStyle = "";
                    // Pairs not listed leave both codes empty, so any non-empty GC or GS
                    // expectation then fails. Style 5 maps to the same codes for all four
                    // variants.
                    switch (Str)
                    {
                        case "1,1":
                            sGradientType = "1";
                            sGradientStyle = "2";
                            break;
                        case "1,2":
                            sGradientType = "1";
                            sGradientStyle = "7";
                            break;
                        case "2,1":
                            sGradientType = "1";
                            sGradientStyle = "4";
                            break;
                        case "2,2":
                            sGradientType = "1";
                            sGradientStyle = "5";
                            break;
                        case "3,1":
                            sGradientType = "1";
                            sGradientStyle = "1";
                            break;
                        case "3,2":
                            sGradientType = "1";
                            sGradientStyle = "8";
                            break;
                        case "4,1":
                            sGradientType = "1";
                            sGradientStyle = "3";
                            break;
                        case "4,2":
                            sGradientType = "1";
                            sGradientStyle = "6";
                            break;
                        case "5,1":
                            sGradientType = "2";
                            sGradientStyle = "-1";
                            break;
                        case "5,2":
                            sGradientType = "2";
                            sGradientStyle = "-1";
                            break;
                        case "5,3":
                            sGradientType = "2";
                            sGradientStyle = "-1";
                            break;
                        case "5,4":
                            sGradientType = "2";
                            sGradientStyle = "-1";
                            break;
                        case "7,1":
                            sGradientType = "4";
                            sGradientStyle = "-1";
                            break;

                    }
                    if (sGC != "" && sGC != sGradientType)
                    {
                        RetrnValue = Filename;
                        return RetrnValue;
                    }
                    if (sGS != "" && sGS != sGradientStyle)
                    {
                        RetrnValue = Filename;
                        return RetrnValue;
                    }

                    // Preset gradient, preset texture and pattern are each compared as integer
                    // enum text, like the fill type.
                    if (sPGT != "")
                    {
                        if (Convert.ToInt32(afillFormat.PresetGradientType).ToString() != sPGT)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    if (sPT != "")
                    {
                        if (Convert.ToInt32(afillFormat.PresetTexture).ToString() != sPT)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    if (sTN != "")
                    {
                        // The texture name is compared as an exact, case-sensitive string.
                        if (afillFormat.TextureName != sTN)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }

                    if (sP != "")
                    {
                        long aa = Convert.ToInt32(afillFormat.Pattern);
                        if (Convert.ToInt32(afillFormat.Pattern).ToString() != sP)
                        {
                            RetrnValue = Filename;
                            return RetrnValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                RetrnValue = Filename;
                return RetrnValue;
            }
            // Reached only when every chart passed every non-empty check.
            RetrnValue = RET;
            return RetrnValue;
        }

        #endregion

        /// <summary>
        /// Accepts an optional leading '+' or '-', any characters that Char.IsNumber accepts, and
        /// at most one '.', after trimming. It needs at least one digit, so "", "+" and "." return
        /// false.
        /// </summary>
        public bool isNumeric(string inString)
        {
            inString = inString.Trim();
            bool isNum = false;
            bool isdot = false;
            for (int i = 0; i < inString.Length; i++)
            {
                // Char.IsNumber also accepts non-ASCII numeric characters, so a true result does
                // not promise that Convert.ToInt32 can parse the text.
                if (Char.IsNumber(inString[i]))
                {
                    isNum = true;
                }
                else if (inString[i].ToString() == ".")
                {
                    if (isdot == true)
                    {
                        return false;
                    }
                    isdot = true;
                }
                else
                {
                    // A sign is allowed only at position 0. Any other non-digit, non-dot character
                    // there, or anywhere later, rejects the string.
                    if (i == 0)
                    {
                        if (inString[i].ToString() != "+")
                        {
                            if (inString[i].ToString() != "-")
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // The check runs after position 21 is read, so strings longer than 21 characters
                // are rejected.
                if (i > 20)
                {
                    return false;
                }
            }
            // Reaching here means every character was allowed; the result still depends on having
            // seen a digit.
            return isNum;
        }

        /// <summary>
        /// Converts a 1-based column number to Excel letters: 1 gives "A", 26 gives "Z", 27 gives
        /// "AA", and 703 gives "AAA".
        /// </summary>
        public string ChgNumToABC(int var)
        {
            string dCol;
            int dCells;
            int dGroup;

            dCol = "";
            dCells = 0;

            // A remainder of 0 means the last letter is Z. One group of 26 is borrowed: for 52,
            // var becomes 26 and dCells becomes 26, so the group is 1 and the result is "AZ".
            dCells = var % 26;
            if (dCells == 0)
            {
                var = var - 26;
                dCells = 26;
            }
            dGroup = var / 26;
            if (dGroup != 0)
            {
                dCol = ChgNumToABC(dGroup);
            }
            // Higher letters come from the recursive call on the group count; 65 is 'A', so dCells
            // 1 maps to 'A'.
            return dCol + ((char)(dCells + 65 - 1)).ToString();
        }

        /// <summary>
        /// Expands each bare word token in a comma list into a single-item range: "A,B2,C" becomes
        /// "A:A,B2:B2,C:C". Tokens that already hold a ':' do not match \w+ and are kept as they
        /// are.
        /// </summary>
        public string TransRng(string sSrc)
        {
            string sRng;
            // Every comma is doubled and the string is wrapped in commas. Each pattern match
            // consumes its surrounding commas, so neighbouring tokens each need their own. "A,B2"
            // becomes ",A,,B2,".
            sRng = "," + sSrc.Replace(",", ",,") + ",";
            // After replacement, ",A,,B2," becomes ",A:A,,B2:B2,", and the doubled commas are then
            // collapsed back.
            sRng = tR.RegxRep(sRng, ",(\\w+),", ",$1:$1,");
            sRng = sRng.Replace(",,", ",");
            // Removes the leading and trailing commas added earlier, leaving "A:A,B2:B2".
            return sRng.Substring(1, sRng.Length - 2);
        }
    }
}
