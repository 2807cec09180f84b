/*
 * Each method reads a pipe-delimited instruction string, opens the named worksheet of the shared
 * workbook, compares one Excel setting with expected values, and returns a success value or a
 * failure value taken from the same string. AUTOFILTER checks the operator and criteria of one
 * autofilter column. AXESSTYLE checks the major gridline and minor tick mark state of a chart's
 * primary value or category axis. Both need this.xlBook to be open already, overwrite
 * this.xlSheet, and store their answer in RetrnValue before returning it.
 */
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace SolmeZa
{
    partial class clsFunc
    {
        //筛选行数
        public object AUTOFILTER(string sSql)
        {
            // 字段名 行数 值 值为数字前端为1 值为文字前面为0
            //XYZ|strthen|6|3|2|strsecondthen|1|2|0

            //第一个参数为 字段名 字段值
            //第二个参数为 当为and查询的时候为几层 为or查询为0
            //H|and and a= 1| 2|1|0|lit 16 字母1为数值 字母0为文本
            string sfilter_colnm = "";//字段名
            long ii_filterrowcount = 0;
            string ii_fail_done = "";
            String[] arrSql;
            string lrtop_val = "";
            string s_and_val2 = "";
            string s_and_val3 = "";
            string s_and_val4 = "";
            string s_and_val5 = "";
            string s_and_endnum = "";

            // The trailing pipe lets the last field end with a delimiter like the others. Fields
            // are read from index 1 onward: 1 is the sheet, 2 is the success value, 3 is the
            // failure value, 4 is the column letter, and 5 onward are the expected criteria.
            arrSql = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sfilter_colnm = arrSql[1];
            sfilter_colnm = GetShtFullName(sfilter_colnm);

            // An empty name from GetShtFullName means no sheet matched, so the method returns a
            // message string instead of either score value.
            if (sfilter_colnm == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }

            // The shared xlSheet field is replaced here, so later code in this class sees this
            // sheet.
            this.xlSheet = this.xlBook.Sheets[sfilter_colnm];

            //如果没有开启自动筛选 
            if (this.xlSheet.AutoFilterMode == false)
            {
                RetrnValue = "没有开启自动筛选";
                return RetrnValue;
            }

            //获取筛选区域的首列
            string lrcol_left = this.xlSheet.AutoFilter.Range.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).ToString().Substring(1, 1).ToUpper();
            long iiletter_left = chr(lrcol_left);

            // These conversions run outside the try block, so a non-numeric field 2 throws to the
            // caller instead of returning the failure value.
            ii_filterrowcount = Convert.ToInt64(arrSql[2]);
            ii_fail_done = arrSql[3];
            lrtop_val = arrSql[4].ToUpper();
            // This is the 1-based index into AutoFilter.Filters: the target letter's chr value
            // minus the left letter's, plus one. When both letters are equal it is 1, the first
            // filtered column.
            int top_row_cnt = Convert.ToInt32(chr(lrtop_val) - iiletter_left + 1);

            // Any exception inside, such as reading a criterion that the filter does not have,
            // returns the failure value.
            try
            {
                Excel.XlAutoFilterOperator xxx;
                xxx = this.xlSheet.AutoFilter.Filters[top_row_cnt].Operator;
                switch (xxx)
                {
                    case Excel.XlAutoFilterOperator.xlAnd:

                        // With more than six fields, field 5 and field 7 are the two criteria and
                        // field 6 is an operator flag. Under xlAnd a flag of "1" fails at once, so
                        // the flag must agree with the sheet's operator.
                        if (arrSql.Length > 6)
                        {
                            s_and_val2 = arrSql[5];
                            s_and_val4 = arrSql[7].ToUpper();

                            if (arrSql[6] == "1")
                            {
                                RetrnValue = ii_fail_done;
                                return RetrnValue;
                            }
                        }
                        else
                        {
                            // With fewer fields, field 5 holds one expression split around "and".
                            // For example, ">=10 and <=20" gives ">=10" and "<=20". Text without
                            // "and" fails.
                            s_and_endnum = tR.RegxGetInfo2Str(arrSql[5], @"(and)", 1);
                            if (s_and_endnum == "")
                            {
                                RetrnValue = ii_fail_done;
                                return RetrnValue;
                            }
                            s_and_val2 = tR.RegxGetInfo2Str(arrSql[5], @"([\s\S]+?)(and)", 1).Replace(s_and_endnum, "").Trim();
                            s_and_val4 = tR.RegxGetInfo2Str(arrSql[5], @"(and)([\s\S]+$)", 1).Replace(s_and_endnum, "").Trim();
                        }

                        // Both criteria must match the expected text exactly, as strings. A
                        // mismatch in either one returns the failure value.
                        if ((xlSheet.AutoFilter.Filters[top_row_cnt].Criteria1).ToString() != s_and_val2)
                        {
                            RetrnValue = ii_fail_done;
                            return RetrnValue;
                        }
                        if ((xlSheet.AutoFilter.Filters[top_row_cnt].Criteria2).ToString() != s_and_val4)
                        {
                            RetrnValue = ii_fail_done;
                            return RetrnValue;
                        }

                        break;
                    case Excel.XlAutoFilterOperator.xlOr:
                        if (arrSql.Length > 6)
                        {
                            s_and_val2 = arrSql[5];
                            s_and_val4 = arrSql[7].ToUpper();

                            // This mirrors the xlAnd branch, except that here a flag of "0" fails
                            // and the expression is split around "or".
                            if (arrSql[6] == "0")
                            {
                                RetrnValue = ii_fail_done;
                                return RetrnValue;
                            }
                        }
                        else
                        {
                            s_and_endnum = tR.RegxGetInfo2Str(arrSql[5], @"(or)", 1);
                            if (s_and_endnum == "")
                            {
                                RetrnValue = ii_fail_done;
                                return RetrnValue;
                            }
                            s_and_val2 = tR.RegxGetInfo2Str(arrSql[5], @"([\s\S]+?)(or)", 1).Replace(s_and_endnum, "").Trim();
                            s_and_val4 = tR.RegxGetInfo2Str(arrSql[5], @"(or)([\s\S]+$)", 1).Replace(s_and_endnum, "").Trim();
                        }
                        if ((xlSheet.AutoFilter.Filters[top_row_cnt].Criteria1).ToString() != s_and_val2)
                        {
                            RetrnValue = ii_fail_done;
                            return RetrnValue;
                        }
                        if ((xlSheet.AutoFilter.Filters[top_row_cnt].Criteria2).ToString() != s_and_val4)
                        {
                            RetrnValue = ii_fail_done;
                            return RetrnValue;
                        }

                        break;
                    case Excel.XlAutoFilterOperator.xlFilterValues:

                        Array xx;
                        // With a value-list filter, Criteria1 is an array. The loop runs from 1 to
                        // Length because Excel returns it 1-based. Each value is appended after
                        // "or", so "=x" and "=y" give "or=xor=y".
                        xx = (Array)xlSheet.AutoFilter.Filters[top_row_cnt].Criteria1;
                        for (int i = 1; i < xx.Length + 1; i++)
                        {
                            s_and_val5 = string.Concat(s_and_val5, "or", xx.GetValue(i));
                        }
                        // The expected list is lowercased, stripped of spaces and prefixed with
                        // "or". For example, "=x or =y" becomes "or=xor=y".
                        s_and_val3 = ("or" + arrSql[5].Trim().ToLower().Replace(" ", ""));
                        string[] aaa;
                        // The pattern matches "or=" followed by characters other than 'o' and 'r'.
                        // Each match is deleted from the actual string.
                        aaa = tR.RegxGetInfo2Arr(s_and_val3, @"(or=[^or]+)");
                        for (int i = 0; i < aaa.Length; i++)
                        {
                            s_and_val5 = s_and_val5.Replace(aaa[i], "");
                        }
                        // Any text left means a selected value was not in the expected list. Extra
                        // expected values do not cause a failure.
                        if (s_and_val5 != "")
                        {
                            RetrnValue = ii_fail_done;
                            return RetrnValue;
                        }
                        break;
                }

                // Any operator other than the three cases above is not checked and reaches this
                // success return.
                RetrnValue = ii_filterrowcount;
                return RetrnValue;
            }
            catch (Exception)
            {
                RetrnValue = ii_fail_done;
                return RetrnValue;
            }
        }





        //轴线选项状态
        public object AXESSTYLE(string sSql)
        {
            //E|4346077|1|专用设备于研发设备支出|M=0C=10|
            //E|3999512|0||S=1Y=1M=0C=1|
            //第一个参数为 字段名 字段值
            //第二个参数为 图表名
            //           为数字前端为1 值为文字前面为0
            //第五个参数为 图表名 为数字前端为1 值为文字前面为0
            //第三个 0---按照 图表名 查找    1---按照 图表编号 查找
            //第四个 图表编号对应的值
            //第六个参数 为得到的参数

            string sPara_colnm = "";//字段名
            long iiPara_val = 0;
            int iChtType = 0;
            int iiType = 0;
            string sCht_nm = "";
            string sval_para = "";
            string[] arrSql;
            string sValVerticle = "";
            string sValHorizontal = "";
            Excel.ChartObject charx = null;
            Excel.Chart charto = null;
            // The pipe fields come only from the text before the first line break. The M= and C=
            // flags below are searched in the whole string, and an empty flag means that check is
            // skipped.
            string sGetPara = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);
            string sFindVerticleLineType = tR.RegxGetInfo2Str(sSql, @"M=([01])", 1);
            string sFindHorizontalLineType = tR.RegxGetInfo2Str(sSql, @"C=([01])", 1);

            arrSql = tR.RegxGetInfo2Arr(sGetPara + "|", @"([\s\S]+?)\|");

            sPara_colnm = arrSql[1];
            sPara_colnm = GetShtFullName(sPara_colnm);

            if (sPara_colnm == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            this.xlSheet = this.xlBook.Sheets[sPara_colnm];

            // Field 2 is the success value, 3 the failure value, 4 the lookup mode, 5 the chart
            // name or index, and 6 the axis selector. These conversions are outside any try block,
            // so bad numbers throw.
            iiPara_val = Convert.ToInt64(arrSql[2]);
            sval_para = arrSql[3];
            iChtType = Convert.ToInt32(arrSql[4]);
            sCht_nm = arrSql[5];
            iiType = Convert.ToInt32(arrSql[6]);

            // Mode 0 looks for a chart embedded on the sheet, and a numeric name is used as its
            // index. Any other mode takes a workbook sheet, and the cast fails if that sheet is
            // not a chart.
            if (iChtType == 0)
            {
                try
                {
                    if (isNumeric(sCht_nm))
                    {
                        charx = (Excel.ChartObject)this.xlSheet.ChartObjects(Convert.ToInt32(sCht_nm));
                    }
                    else
                    {
                        charx = (Excel.ChartObject)this.xlSheet.ChartObjects(sCht_nm);
                    }

                }
                catch (Exception)
                {
                    RetrnValue = sval_para;
                    return RetrnValue;
                }

            }
            else
            {
                try
                {
                    if (isNumeric(sCht_nm))
                    {
                        charto = (Excel.Chart)this.xlBook.Sheets[Convert.ToInt32(sCht_nm)];
                    }
                    else
                    {
                        charto = (Excel.Chart)this.xlBook.Sheets[sCht_nm];
                    }
                }

                catch (Exception)
                {
                    RetrnValue = sval_para;
                    return RetrnValue;
                }
            }
            // Both lookup paths end in charto, so the axis checks below use one chart reference.
            if (charx != null) charto = charx.Chart;
            //输入的是数字
            if (iiType == 1)
            {
                //垂线
                if (sFindVerticleLineType != "")
                {
                    // This variable holds the major gridline state. It is "1" only when gridlines
                    // exist and their line is visible (msoTrue), and it is compared with the M=
                    // flag.
                    sValHorizontal = "0";
                    if (((Excel.Axis)charto.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary)).HasMajorGridlines && ((Excel.Axis)charto.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary)).MajorGridlines.Format.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        sValHorizontal = "1";
                    }
                    if (sFindVerticleLineType != sValHorizontal)
                    {
                        RetrnValue = sval_para;
                        return RetrnValue;
                    }
                }


                //横线
                if (sFindHorizontalLineType != "")
                {
                    // This variable holds the minor tick state. It is "0" for xlTickMarkNone and
                    // "1" for every other tick mark, and it is compared with the C= flag.
                    sValVerticle = "1";
                    if (((Excel.Axis)charto.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary)).MinorTickMark == Excel.XlTickMark.xlTickMarkNone)
                    {
                        sValVerticle = "0";
                    }
                    if (sFindHorizontalLineType != sValVerticle)
                    {
                        RetrnValue = sval_para;
                        return RetrnValue;
                    }
                }
            }
            //输入的是文本
            if (iiType == 2)
            {
                //垂线
                if (sFindVerticleLineType != "")
                {
                    // This branch repeats the value-axis checks on the category axis.
                    sValHorizontal = "0";
                    if (((Excel.Axis)charto.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary)).HasMajorGridlines && ((Excel.Axis)charto.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary)).MajorGridlines.Format.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        sValHorizontal = "1";
                    }
                    if (sFindVerticleLineType != sValHorizontal)
                    {
                        RetrnValue = sval_para;
                        return RetrnValue;
                    }
                }


                //横线
                if (sFindHorizontalLineType != "")
                {
                    sValVerticle = "1";
                    if (((Excel.Axis)charto.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary)).MinorTickMark == Excel.XlTickMark.xlTickMarkNone)
                    {
                        sValVerticle = "0";
                    }
                    if (sFindHorizontalLineType != sValVerticle)
                    {
                        RetrnValue = sval_para;
                        return RetrnValue;
                    }
                }
            }
            // The success value is returned only when every requested flag matched.
            RetrnValue = iiPara_val;
            return RetrnValue;
        }
    }


}
