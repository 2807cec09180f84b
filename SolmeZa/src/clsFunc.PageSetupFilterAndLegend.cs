/*
 * Scores an open Excel workbook against instruction strings. Each public method splits its
 * instruction on '|', takes fields 1 to 3 as the sheet label, the success score and the failure
 * value, and resolves the label through GetShtFullName. It then checks one thing: page
 * orientation, paper size or fit-to-pages, which rows are hidden or shown, whether a chart has a
 * legend, or a chart's major unit. All methods share the class fields xlBook, xlSheet, tR and
 * RetrnValue, so xlBook must already be open. Each method points xlSheet at the labelled sheet,
 * then stores its result in RetrnValue and also returns it: the score as a long, or the failure
 * text as a string.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    //按需求逐一函数
    partial class clsFunc
    {
        //预算分配-页面设置 sSql 页面设置|标签|成功的分值|失败的分数|保留|检查项(2方向3纸张8缩放)|预期方向(0纵1横)\r[Type=A4/A3/B4/B5/D 型纸/信封 #11/信封 #10/信纸/信封 MONARCH/EXECUTIVE/法律专用纸/TABLOID]\r[PW=页宽][PH=页高]
        public object PAGESETUP(string sSql)
        {
            string SheetName = "";
            long RetrnValueTrue = 0;
            string RetrnValueFald = "";
            string sYS = "";
            string[] sArr;
            // Only the first line (the text before the first CR/LF run) is split here, and the
            // added "|" lets the lazy pattern capture the last field too. For example,
            // "页面设置|Sheet1|5|0|0|2|1\r..." gives sArr[1]="Sheet1", sArr[2]="5", sArr[5]="2" and
            // sArr[6]="1".
            sArr = tR.RegxGetInfo2Arr(tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1) + "|", @"([\s\S]+?)\|");//提取参数
            // When the first field comes back empty, the whole sSql is split instead.
            if (sArr[0] == "")
            {
                sArr = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            }
            SheetName = sArr[1];
            // The score must be an integer or Convert throws, while the failure value is kept as
            // text and returned exactly as given.
            RetrnValueTrue = Convert.ToInt64(sArr[2]);
            RetrnValueFald = sArr[3];
            // sYS is everything after the first line break, and the Type=, PW and PH parameters
            // are read only from it.
            sYS = tR.RegxGetInfo2Str(sSql, @"[\n\r]+([\s\S]+)", 1);           
            SheetName = GetShtFullName(SheetName);
            // An empty name means the label did not resolve to a sheet, so a fixed not-found
            // message is returned instead of either score.
            if (SheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            // This sets the shared xlSheet field, and every PageSetup read below goes through it.
            xlSheet = (_Worksheet)xlBook.Sheets[SheetName];
            Int64 iISTest = Convert.ToInt64(sArr[4]);
            // iType picks the check: 2 is orientation, 3 is paper size and 8 is fit-to-pages. Any
            // other value skips them all and reaches the success return at the end.
            Int64 iType = Convert.ToInt64(sArr[5]);
            if (iType == 2)//预期方向(0纵1横)
            {
                // "0" means portrait, and any other value, "1" included, means landscape.
                string sOri = sArr[6];
                XlPageOrientation iO1;
                if (sOri == "0")
                {
                    iO1 = XlPageOrientation.xlPortrait;
                }
                else
                {
                    iO1 = XlPageOrientation.xlLandscape;
                }
                if (xlSheet.PageSetup.Orientation == iO1)
                {
                    RetrnValue = RetrnValueTrue;
                    return RetrnValue;
                }
                else
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
            }
            if (iType == 3)//[Type=A4/A3/B4/B5/D 型纸/信封 #11/信封 #10/信纸/信封 MONARCH/EXECUTIVE/法律专用纸/TABLOID]
            {
                // Takes the text after "Type=" up to the end of sYS and uppercases it, so "a4"
                // matches "A4". The Chinese names are unaffected by the case change.
                string iISc = tR.RegxGetInfo2Str(sYS, @"Type=([\s\S]+)", 1).ToUpper();
                // A name that matches no case leaves A4 in place, so an unknown name is compared
                // against A4.
                XlPaperSize iT1 = XlPaperSize.xlPaperA4;//A4                 
                switch (iISc)
                {
                    case "A4":
                        iT1 = XlPaperSize.xlPaperA4;
                        break;
                    case "A3":
                        iT1 = XlPaperSize.xlPaperA3;
                        break;
                    case "B4":
                        iT1 = XlPaperSize.xlPaperB4;
                        break;
                    case "B5":
                        iT1 = XlPaperSize.xlPaperB5;
                        break;
                    case "D 型纸":
                        iT1 = XlPaperSize.xlPaperDsheet;
                        break;
                    case "信封 #11":
                        iT1 = XlPaperSize.xlPaperEnvelope11;
                        break;
                    case "信封 #10":
                        iT1 = XlPaperSize.xlPaperEnvelope10;
                        break;
                    case "信纸":
                        iT1 = XlPaperSize.xlPaperLetter;
                        break;
                    case "信封 MONARCH":
                        iT1 = XlPaperSize.xlPaperEnvelopeMonarch;
                        break;
                    case "EXECUTIVE":
                        iT1 = XlPaperSize.xlPaperExecutive;
                        break;
                    case "法律专用纸":
                        iT1 = XlPaperSize.xlPaperLegal;
                        break;
                    case "TABLOID":
                        iT1 = XlPaperSize.xlPaperTabloid;
                        break;                    
                }
                if (xlSheet.PageSetup.PaperSize == iT1)
                {
                    RetrnValue = RetrnValueTrue;
                    return RetrnValue;
                }
                else
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
            }
            if (iType == 8)//[PW=页宽][PH=页高]
            {
                // "\n\r" is appended so that a PW or PH entry on the last line still has a
                // terminator for the lazy patterns. For example, sYS "PW<=1\rPH=2" gives sW "<=",
                // sRW "1", sH "=" and sRH "2".
                string sW = tR.RegxGetInfo2Str(sYS + "\n\r", @"PW([><!=]+)[\s\S]+?[\n\r]", 1);
                string sRW = tR.RegxGetInfo2Str(sYS + "\n\r", @"PW[><!=]+([\s\S]+?)[\n\r]", 1);
                string sH = tR.RegxGetInfo2Str(sYS + "\n\r", @"PH([><!=]+)[\s\S]+?[\n\r]", 1);
                string sRH = tR.RegxGetInfo2Str(sYS + "\n\r", @"PH[><!=]+([\s\S]+?)[\n\r]", 1);


                // The page count is read as text. If a width value is given and the text is not
                // numeric, the check fails.
                string GetInfo = xlSheet.PageSetup.FitToPagesWide.ToString();
                Int64 GetInfoI;
                if (sRW != "")
                {
                    if (isNumeric(GetInfo))
                    {
                        GetInfoI = Convert.ToInt64(GetInfo);
                    }
                    else
                    {
                        RetrnValue = RetrnValueFald;
                        return RetrnValue;
                    }
                    // Each case tests "expected op actual", with the parameter on the left. So
                    // PW>=2 against FitToPagesWide 1 passes, because 2<1 is false. "<>" behaves
                    // like "!=", and an operator not listed (such as "==") causes no failure.
                    switch (sW)//[><!=]
                    {
                        case "=":
                            if (Convert.ToInt64(sRW) != GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case ">=":
                            if (Convert.ToInt64(sRW) < GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<=":
                            if (Convert.ToInt64(sRW) > GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "!=":
                            if (Convert.ToInt64(sRW) == GetInfoI)
                            {
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case ">":
                            if (Convert.ToInt64(sRW) <= GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<":
                            if (Convert.ToInt64(sRW) >= GetInfoI)
                            {
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<>":
                            if (Convert.ToInt64(sRW) == GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;

                    }
                }
                // Height uses the same steps as width, but it is gated by the operator sH, not by
                // the value.
                GetInfo = xlSheet.PageSetup.FitToPagesTall.ToString();
                if (sH != "")
                {
                    if (isNumeric(GetInfo))
                    {
                        GetInfoI = Convert.ToInt64(GetInfo);
                    }
                    else
                    {
                        RetrnValue = RetrnValueFald;
                        return RetrnValue;
                    }
                    switch (sH)//[><!=]
                    {
                        case "=":
                            if (Convert.ToInt64(sRH) != GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case ">=":
                            if (Convert.ToInt64(sRH) < GetInfoI)
                            {
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<=":
                            if (Convert.ToInt64(sRH) > GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "!=":
                            if (Convert.ToInt64(sRH) == GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case ">":
                            if (Convert.ToInt64(sRH) <= GetInfoI)
                            {
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<":
                            if (Convert.ToInt64(sRH) >= GetInfoI)
                            {
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;
                        case "<>":
                            if (Convert.ToInt64(sRH) == GetInfoI)
                            { 
                                RetrnValue = RetrnValueFald; 
                                return RetrnValue; 
                            }
                            break;

                    }
                }
            }
            // Reached when every fit-to-pages condition holds, or when iType is not 2, 3 or 8.
            RetrnValue = RetrnValueTrue;
            return RetrnValue;
        }

        //预算分配-隐藏行筛选情况 sSql 隐藏行筛选情况|标签|成功的分值|失败的分数\r[O=数据区域][H=1,2,3(隐藏的行)][S=6,7(显示的行)]
        public object FILTER(string sSql)
        {
            string SheetName = "";
            long RetrnValueTrue = 0;
            string RetrnValueFald = "";
            string[] sArr;
            // Only the first line is split on '|'. The O=, H= and S= tags are searched in the
            // whole sSql.
            string sLink = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);
            sArr = tR.RegxGetInfo2Arr(sLink + "|", @"([\s\S]+?)\|");
            SheetName = sArr[1];
            SheetName = GetShtFullName(SheetName);
            if (SheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[SheetName];
            RetrnValueTrue = Convert.ToInt64(sArr[2]);
            RetrnValueFald = sArr[3];
            // "\r" is appended so that a tag on the last line is still terminated. The H and S
            // lists are kept as raw text.
            string sOR = tR.RegxGetInfo2Str(sSql + "\r", @"O=([\s\S]+?)[\n\r]+", 1);
            string sH = tR.RegxGetInfo2Str(sSql + "\r", @"H=([\s\S]+?)[\n\r]+", 1);
            string sHF = tR.RegxGetInfo2Str(sSql + "\r", @"S=([\s\S]+?)[\n\r]+", 1);
            Range rgText = (Range)xlSheet.get_Range(TransRng(sOR), Type.Missing);
            // iBase is the first row of the range, taken from the digits before the colon of its
            // A1 address. For example, "$B$3:$F$12" gives 3.
            int iBase = Convert.ToInt32(tR.RegxGetInfo2Str((string)rgText.get_Address(Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing), @"(\d+):", 1));

            string FilterText = "";
            string FilterFald = "";
            // Row i of the range is sheet row i+iBase-1, so with iBase 3, i=1 is row 3. Visible
            // rows go into FilterFald and hidden rows into FilterText.
            for (int i = 1; i < rgText.Rows.Count + 1; i++)
            {
                if ((bool)((Range)rgText.Rows.get__Default(i, Type.Missing)).Hidden == false)
                {
                    FilterFald += (i + iBase - 1).ToString() + ",";
                }
                else
                {
                    FilterText += (i + iBase - 1).ToString() + ",";
                }
            }
            // Removes the trailing comma, so "3,5," becomes "3,5".
            if (FilterFald.Length > 0)
            {
                FilterFald = FilterFald.Substring(0, FilterFald.Length - 1);
            }
            if (FilterText.Length > 0)
            {
                FilterText = FilterText.Substring(0, FilterText.Length - 1);
            }

            // The match is an exact string comparison, so H= must list the hidden rows in
            // ascending order, comma-separated, with no spaces. With rows 4 and 5 hidden, "4,5"
            // passes but "5,4" or "4, 5" fails. An empty H= skips this check.
            if (sH != "")
            {
                if (FilterText != sH)
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
            }

            // S= is compared against the visible rows in the same exact way, and an empty S= skips
            // it.
            if (sHF != "")
            {
                if (FilterFald != sHF)
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
            }

            RetrnValue = RetrnValueTrue;
            return RetrnValue;

        }

        //预算分配-图表是否有图例
        public object HASLEGEND(string sSql)
        {
            string SheetName = "";
            long RetrnValueTrue = 0;
            string RetrnValueFald = "";
            string[] sArr;
            // The whole sSql is split on '|', with no line handling. The fields are [4] lookup
            // kind, [5] chart key, [6] legend expectation, and the optional [7] position and [8]
            // name.
            sArr = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            SheetName = sArr[1];
            SheetName = GetShtFullName(SheetName);
            if (SheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[SheetName];
            RetrnValueTrue = Convert.ToInt64(sArr[2]);
            RetrnValueFald = sArr[3];
            string sCXT = sArr[4];//"0":"图表名称" "1":"工作表名称" "2":"图表对象脚标"
            string sCT = sArr[5];
            string sLT = sArr[6];
            string sLN = "";
            string sLP = "";
            // When the optional fields are absent, sLP and sLN stay empty and their checks are
            // skipped.
            if (sArr.Length > 7 )
            {
                sLP = sArr[7];//位置（XlLegendPosition 的数值）
            }
            if (sArr.Length > 8)
            {
                sLN = sArr[8];//图例文本（图例名称）
            }
            ChartObject oCht;
            Microsoft.Office.Interop.Excel.Chart oChart = null;
            try
            {
                // "0" looks up an embedded chart on the labelled sheet through ChartObjects. Any
                // other value casts an item of the workbook's Sheets collection to a chart sheet
                // and ignores the labelled sheet. A numeric key is used as a 1-based index, and
                // any other key as a name.
                switch (sCXT)
                {
                    case "0":
                        if (isNumeric(sCT))
                        {
                            oCht = (ChartObject)(xlSheet.ChartObjects(Convert.ToInt32(sCT)));
                        }
                        else
                        {
                            oCht = (ChartObject)(xlSheet.ChartObjects(sCT));
                        }
                        break;
                    default:
                        oCht = null;
                        if (isNumeric(sCT))
                        {
                            oChart = (Microsoft.Office.Interop.Excel.Chart)(xlBook.Sheets[Convert.ToInt32(sCT)]);
                        }
                        else
                        {
                            oChart = (Microsoft.Office.Interop.Excel.Chart)(xlBook.Sheets[sCT]);
                        }

                        break;
                }
            }
            catch (Exception)
            {
                // A missing chart, or a sheet that cannot be cast to Chart, gives the failure
                // value.
                RetrnValue = RetrnValueFald;
                return RetrnValue;
            }
            // Only the embedded route sets oCht, so its Chart replaces the null oChart.
            if (oCht != null)
            {
                oChart = oCht.Chart;
            }

            // sLT "0" requires a legend and "1" requires none. Any other value accepts either
            // state, but still runs the name and position checks when a legend exists. HasLegend
            // is read outside the try, so errors here are not caught.
            if (oChart.HasLegend == true)//有图例
            {
                if (sLT == "1")
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
                if (sLN != "")
                {
                    // The expected name is compared with the Name of the first series
                    // (SeriesCollection is 1-based), not with any legend text.
                    if (((Series)oChart.SeriesCollection(1)).Name != sLN)
                    {
                        RetrnValue = RetrnValueFald;
                        return RetrnValue;
                    }
                }
                if (sLP != "")
                {
                    // The legend position enum is turned into its integer value as text, so sLP
                    // must be that number.
                    if (Convert.ToInt32(oChart.Legend.Position).ToString() != sLP)
                    {
                        RetrnValue = RetrnValueFald;
                        return RetrnValue;
                    }
                }               
            }
            else
            {
                if (sLT == "0")
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
            }

            RetrnValue = RetrnValueTrue;
            return RetrnValue;
        }

        //预算分配-图表主要单位 sSql 图表主要单位|标签|成功的分值|失败的分数\r[CXT=0是图表脚本1是工作表脚本][CT=脚本值][T=数值](只有在查询图表时用到该条件，不用时，为空)
        public object MAJORUNIT(string sSql)
        {
            string SheetName = "";
            long RetrnValueTrue = 0;
            string RetrnValueFald = "";
            string[] sArr;
            // The field layout matches HASLEGEND up to [6], which here holds the expected major
            // unit.
            sArr = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            SheetName = sArr[1];
            SheetName = GetShtFullName(SheetName);
            if (SheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = (_Worksheet)xlBook.Sheets[SheetName];
            RetrnValueTrue = Convert.ToInt64(sArr[2]);
            RetrnValueFald = sArr[3];
            string sCXT = sArr[4];//"0":"图表名称" "1":"工作表名称" "2":"图表对象脚标"
            string sCT = sArr[5];
            string sLT = sArr[6];           

            ChartObject oCht;
            Microsoft.Office.Interop.Excel.Chart oChart = null;
            try
            {
                // The chart is looked up in the same way as in HASLEGEND: "0" means an embedded
                // chart on the labelled sheet, and any other value means a chart sheet.
                switch (sCXT)
                {
                    case "0":
                        if (isNumeric(sCT))
                        {
                            oCht = (ChartObject)(xlSheet.ChartObjects(Convert.ToInt32(sCT)));
                        }
                        else
                        {
                            oCht = (ChartObject)(xlSheet.ChartObjects(sCT));
                        }
                        break;
                    default:
                        oCht = null;
                        if (isNumeric(sCT))
                        {
                            oChart = (Microsoft.Office.Interop.Excel.Chart)(xlBook.Sheets[Convert.ToInt32(sCT)]);
                        }
                        else
                        {
                            oChart = (Microsoft.Office.Interop.Excel.Chart)(xlBook.Sheets[sCT]);
                        }

                        break;
                }
            }
            catch (Exception)
            {
                RetrnValue = RetrnValueFald;
                return RetrnValue;
            }
            if (oCht != null)
            {
                oChart = oCht.Chart;
            }

            try
            {
                // MajorUnit is a double, formatted with ToString in the current culture and
                // compared exactly. A unit of 20 prints "20", so "20.0" fails. A chart without a
                // primary value axis throws, and the catch below turns that into the failure
                // value.
                if (((Axis)(oChart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary)))
                                        .MajorUnit.ToString() != sLT)
                {
                    RetrnValue = RetrnValueFald;
                    return RetrnValue;
                }
 
            }
            catch (Exception)
            {
                RetrnValue = RetrnValueFald;
                return RetrnValue;
            }
            // Reached only when the formatted major unit equals sLT exactly.
            RetrnValue = RetrnValueTrue;
            return RetrnValue;
        }

    }
}
