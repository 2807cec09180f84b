/*
 * Checks a workbook opened through Excel interop against expected states: which categories a
 * chart's first series shows, whether a table or pivot table's style formats its last column,
 * whether a range is exactly one merged area, and whether a defined name points at a given sheet
 * and address. Each check takes a pipe-separated string whose fields 1 to 3 are the sheet name,
 * the value to return on success and the value to return on failure. The sheet name is resolved
 * through GetShtFullName before any sheet is opened. Each check stores its result in the shared
 * RetrnValue field and also returns it, and all but the chart check also leave xlSheet pointing at
 * the sheet.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    partial class clsFunc
    {
        public Object DATA_VSSELECT(string sSql)
        {
            string sShtName = "";
            long lTrueValue = 0;
            string sTurefalse = "";
            long L;
            Excel.Chart objChart;
            string[] ADR;
            string cs1 = "";
            // Appending "|" lets the last field be captured, because each field must end with a
            // pipe. Fields are then read from index 1 onward.
            ADR = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sShtName = ADR[1];
            lTrueValue = Convert.ToInt64(ADR[2]);
            sTurefalse = ADR[3];
            L = Convert.ToInt64(ADR[4]);
            sShtName = GetShtFullName((string)(sShtName));
            if (sShtName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            // A field 4 of zero means the chart is embedded in the worksheet, and field 5 gives
            // its ChartObjects index. Any other value means the named sheet is itself a chart
            // sheet.
            if (L == 0)
            {
                try
                {
                    xlSheet = (Excel._Worksheet)(xlBook.Sheets[sShtName]);
                    long L1 = Convert.ToInt64(ADR[5]);
                    objChart = ((Excel.ChartObject)(xlSheet.ChartObjects(L1))).Chart;
                }
                catch
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
            }
            else
            {
                try
                {
                    objChart = (Excel.Chart)(xlBook.Sheets[sShtName]);
                }
                catch
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
            }
            Excel.Series obj = ((Excel.Series)(objChart.SeriesCollection(1)));
            string cs2 = obj.FormulaLocal;
            // The second argument of the SERIES formula is the category reference. When it is
            // present, the actual category labels are compared; otherwise the series is taken to
            // use Excel's default categories 1, 2, 3 and so on.
            if (tR.RegxGetInfo2Str(cs2, @"^[^,]+,([^,]+?),", 1) != "")
            {
                Array objA = (Array)obj.XValues;
                // Arrays returned by Excel are 1-based, so the loop runs from 1 to Length
                // inclusive. Each entry is followed by a comma, so labels A, B, C build "A,B,C,".
                for (int C1 = 1; C1 < objA.Length + 1; C1++)
                {
                    cs1 = cs1 + objA.GetValue(C1).ToString() + ",";
                }
            }
            else
            {
                Array objA = (Array)obj.Values;
                for (int C1 = 1; C1 < objA.Length + 1; C1++)
                {
                    cs1 = cs1 + Convert.ToString(C1) + ",";
                }
            }
            // Field 6 may separate items with full-width commas. These are normalised and a
            // trailing comma is added, so "A，B，C" becomes "A,B,C," and matches the string built
            // above.
            if (cs1 == tR.RegxRep(ADR[6], "，", ",") + ",")
            {
                RetrnValue = lTrueValue;
                return (lTrueValue);
            }
            else
            {
                RetrnValue = sTurefalse;
                return (sTurefalse);
            }
        }


        public object TABSTYLE(string sSql)
        {
            string sShtName = "";
            long lTrueValue = 0;
            string sTurefalse = "";
            string sRange = "";
            Excel.Range objXRng;
            string[] ADR;
            string sStyleName = "";
            string sType = "";
            string sABC = "";
            // Only the first line of sSql is split into fields. The appended "\r" lets a
            // single-line input still match. The S= option is read from the whole text in a later
            // step, so it can sit on a following line.
            sABC = tR.RegxGetInfo2Str(sSql + "\r", @"([\s\S]+?)[\n\r]", 1);
            ADR = tR.RegxGetInfo2Arr(sABC + "|", @"([\s\S]+?)\|");
            sShtName = ADR[1];
            lTrueValue = Convert.ToInt64(ADR[2]);
            sTurefalse = ADR[3];
            sRange = ADR[4];
            sShtName = GetShtFullName((string)(sShtName));
            if (sShtName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (Excel._Worksheet)(xlBook.Sheets[sShtName]);
            objXRng = (Excel.Range)(xlSheet.get_Range(TransRng(sRange), Type.Missing));
            Excel.TableStyle obj = null;
            // A range outside any ListObject is matched against each pivot table on the sheet. The
            // match needs the pivot's TableRange1 address to equal the given range's address
            // exactly, so a partial or larger range finds no style.
            if (objXRng.ListObject == null)
            {
                bool bFound = false;
                foreach (Excel.PivotTable objPt in (Excel.PivotTables)xlSheet.PivotTables(Type.Missing))
                {
                    if (objPt.TableRange1.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) == objXRng.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing))
                    {
                        obj = (Excel.TableStyle)objPt.TableStyle2;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    RetrnValue = "不存在表样式";
                    return RetrnValue;
                }
            }
            else
            {
                obj = (Excel.TableStyle)objXRng.ListObject.TableStyle;
            }
            // S=1 requires the style's last-column element to carry formatting, and S=0 requires
            // it not to. A missing or different S value skips this test in the first two branches.
            sType = tR.RegxGetInfo2Str(sSql + "\r", @"S=(\d+)", 1);
            // Fewer than six entries means there is no field 5, which is handled the same way as a
            // field 5 of 0. Any other numeric field 5 requires last-column formatting whatever S
            // says. A non-numeric field 5 makes Convert.ToInt64 throw.
            if (ADR.Length < 6)
            {
                if (sStyleName != "" && (string)(obj.NameLocal) != sStyleName)
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
                if (sType == "1")
                {
                    if (!obj.TableStyleElements[Excel.XlTableStyleElementType.xlLastColumn].HasFormat)
                    {
                        RetrnValue = sTurefalse;
                        return RetrnValue;
                    }
                }
                if (sType == "0")
                {
                    if (obj.TableStyleElements[Excel.XlTableStyleElementType.xlLastColumn].HasFormat)
                    {
                        RetrnValue = sTurefalse;
                        return RetrnValue;
                    }
                }
            }
            else if (Convert.ToInt64(ADR[5]) == 0)
            {
                if (sStyleName != "" && (string)(obj.Name) != sStyleName)
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
                if (sType == "1")
                {
                    if (!obj.TableStyleElements[Excel.XlTableStyleElementType.xlLastColumn].HasFormat)
                    {
                        RetrnValue = sTurefalse;
                        return RetrnValue;
                    }
                }
                if (sType == "0")
                {
                    if (obj.TableStyleElements[Excel.XlTableStyleElementType.xlLastColumn].HasFormat)
                    {
                        RetrnValue = sTurefalse;
                        return RetrnValue;
                    }
                }
            }
            else
            {
                if (sStyleName != "" && (string)(obj.Name) != sStyleName)
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
                if (!obj.TableStyleElements[Excel.XlTableStyleElementType.xlLastColumn].HasFormat)
                {
                    RetrnValue = sTurefalse;
                    return RetrnValue;
                }
            }
            RetrnValue = lTrueValue;
         return(lTrueValue);
    }

        public object MERGE(string sSql)
        {
            string sShtName = "";
            Excel.Range objXRng;
            string sRange = "";
            long lTrueValue = 0;
            string sTurefalse = "";
            string ZONE;
            string[] ADR = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sShtName = ADR[1];
            lTrueValue = Convert.ToInt64(ADR[2]);
            sTurefalse = ADR[3];
            sRange = ADR[4];
            sShtName = GetShtFullName((string)(sShtName));
            if (sShtName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }else
            xlSheet = (Excel._Worksheet)(xlBook.Sheets[sShtName]);
            objXRng = (Excel.Range)(xlSheet.get_Range(TransRng(sRange), Type.Missing));
            // MergeCells gives True, False, or a mixed result when merged and unmerged cells are
            // combined. The mixed case turns into an empty string here, so it is treated as a
            // failure as well.
            ZONE = (objXRng.MergeCells).ToString().ToUpper();
            if (ZONE == "FALSE" || ZONE == "")
            {
                RetrnValue = sTurefalse;
                return sTurefalse;
            }
            // The merge area of the top-left cell must equal the requested range exactly. For
            // example, "b2:d3" passes only if the area's address "$B$2:$D$3", with the dollar
            // signs removed, becomes "B2:D3". The comparison uses the raw field 4 text, not the
            // TransRng result.
            ZONE = ((Excel.Range)objXRng.Cells[1, 1]).MergeArea.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).ToString().ToUpper().Replace("$", "");
            if (ZONE != sRange.ToUpper())
            {
                RetrnValue = sTurefalse;
                return sTurefalse;
            }
            RetrnValue = lTrueValue;
         return (lTrueValue);
    }
        public object CELLNAME(string sSql)
        {
            string sShtName = "";
            string wsAddr = "";
            string sABC = "";
            string sCheck = "";
            long lTrueValue = 0;
            string sTurefalse = "";
            long lNameCount;
            string sNameCN = "";
            string sNameRealValue = "";
            // Only the text before the first line break is split into fields. The name to look for
            // comes from an "N=" option that runs to the end of the whole text, so it usually sits
            // on a later line.
            sABC = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);
            string[] ADR = tR.RegxGetInfo2Arr(sABC + "|", @"([\s\S]+?)\|");
            sShtName = ADR[1];
            lTrueValue = Convert.ToInt64(ADR[2]);
            sTurefalse = ADR[3];
            wsAddr = ADR[4];
            sShtName = GetShtFullName((string)(sShtName));
            if (sShtName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (Excel._Worksheet)(xlBook.Sheets[sShtName]);
            Excel.Range rng = (Excel.Range)(xlSheet.get_Range(TransRng(wsAddr), Type.Missing));
            lNameCount = xlBook.Names.Count;
            sCheck = tR.RegxGetInfo2Str(sSql, @"N=([\s\S]+)", 1);
            // Without an N= option, a fixed error message is returned instead of either result
            // value.
            if (sCheck == "")
            {
                RetrnValue = "调用规范错误，请检查！";
                return RetrnValue;
            }
            for (int i = 1; i < lNameCount + 1; i++)
            {
                string xsPart = "";
                sNameCN = ((Excel.Name)(xlBook.Names.Item(i, Type.Missing, Type.Missing))).Name;
                // Sheet-scoped names carry a "Sheet!" prefix, which is dropped so they can be
                // compared by their bare name.
                if (tR.RegxTest(sNameCN, "!"))
                {
                    sNameCN = tR.RegxGetInfo2Str(sNameCN, @"!([\s\S]+)", 1);
                }
                // When several names share the bare name, the loop keeps going until one of them
                // points at the right sheet and address. Only when none do does the method return
                // the failure value.
                if (sNameCN == sCheck)
                {
                    // RefersTo has the form "=Sheet!$A$1:$B$2". The sheet part and the address
                    // part are taken from either side of the "!", and the dollar signs are
                    // stripped from the address. Both parts are then compared case-insensitively
                    // with the resolved sheet name and field 4.
                    xsPart = Convert.ToString(tR.RegxGetInfo2Str(Convert.ToString(((Excel.Name)(xlBook.Names.Item(i, Type.Missing, Type.Missing))).RefersTo), @"=([\s\S]+)!"));
                    sNameRealValue = Convert.ToString(tR.RegxGetInfo2Str(Convert.ToString(((Excel.Name)(xlBook.Names.Item(i, Type.Missing, Type.Missing))).RefersTo), @"!([\s\S]+)"));
                    sNameRealValue = tR.RegxRep(sNameRealValue, @"\$", "");
                    if (xsPart.ToUpper() == sShtName.ToUpper() && sNameRealValue.ToUpper() == wsAddr.ToUpper())
                    {
                        RetrnValue = lTrueValue;
                        return (lTrueValue);
                    }
                }

            }
            RetrnValue = sTurefalse;
            return (sTurefalse);
        }

    }

}
