/*
 * Checks whether the first pivot table on a named worksheet has the expected page, row, column or
 * data fields. The pipe-separated request is split into a sheet name, a result code, a mismatch
 * value, a mode and an expected field list, with an optional summary function for DATA mode. The
 * method resolves the sheet, reads the field collection that the mode selects, and joins or
 * matches the field names against the list. It returns the result code when they agree and the
 * mismatch value when they don't. Each return also sets the shared RetrnValue, and the xlSheet
 * field is left pointing at the inspected sheet.
 */
using System;
using System.Linq;

namespace SolmeZa
{
    partial class clsFunc
    {
        /// <summary>
        /// 透视表函数
        /// </summary>
        public object PIVOTTABLES(string sSql)
        {
            string sNAME = "";
            Microsoft.Office.Interop.Excel.PivotTable xlPivotTable;
            Int64 Crlno = 0;
            string rtrnvlue = "";
            string[] sqll;
            string sPScolname = "";//形式列名
            string sPSrowname = ""; //形式行名
            string sPSItem = "";  //筛选项
            Int64 merfunction = 0; //汇总计算常数数值
            Int64 sHangname = 0;  //行标签个数

            // The trailing "|" lets the pattern also match the last segment, which has no
            // separator after it. Index 0 is never read; the fields used start at index 1.
            sqll = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sNAME = sqll[1];
            // An empty result means the sheet could not be resolved, so the method returns before
            // indexing xlBook.Sheets.
            sNAME = GetShtFullName(sNAME);
            if (sNAME == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = xlBook.Sheets[sNAME];
            Crlno = Convert.ToInt64(sqll[2]);
            rtrnvlue = sqll[3];
            // The mode is upper-cased, so "row" and "ROW" select the same case.
            sPScolname = sqll[4].ToUpper();
            sPSItem = sqll[5];

            if (xlSheet.PivotTables().Count < 1)
            {
                RetrnValue = "没有发现透视表！";
                return RetrnValue;
            }
            // Only the first pivot table is inspected, even when the sheet holds more than one.
            xlPivotTable = xlSheet.PivotTables(1);

            switch (sPScolname)
            {
                case "FIL":
                    Microsoft.Office.Interop.Excel.PivotFields pFields;
                    sHangname = 0;
                    pFields = xlPivotTable.PageFields();
                    sHangname = pFields.Count;
                    for (int j = 1; j < sHangname + 1; j++)
                    {
                        Microsoft.Office.Interop.Excel.PivotField pvFld = pFields.Item(j);
                        sPSrowname = sPSrowname + pvFld.Name + ",";
                    }
                    // The comparison depends on order and is exact. For example, page fields
                    // Region then Year give "Region,Year,", which matches only the list
                    // "Region,Year".
                    if (sPSrowname != sPSItem + ",")
                    {
                        RetrnValue = rtrnvlue;
                        return rtrnvlue;
                    }
                    break;

                // This works like FIL, but it reads the row fields.
                case "ROW":
                    Microsoft.Office.Interop.Excel.PivotFields pRowFields;
                   sHangname = 0;
                    pRowFields = xlPivotTable.RowFields();
                    sHangname = pRowFields.Count;
                    for (int j = 1; j < sHangname + 1; j++)
                    {
                        Microsoft.Office.Interop.Excel.PivotField pvFld = pRowFields.Item(j);
                        sPSrowname = sPSrowname + pvFld.Name + ",";
                    }
                    if (sPSrowname != sPSItem + ",")
                    {
                        RetrnValue = rtrnvlue;
                        return rtrnvlue;
                    }
                    break;

                case "COL":
                    Microsoft.Office.Interop.Excel.PivotFields pColFields;
                    sHangname = 0;
                    pColFields = xlPivotTable.ColumnFields();
                    sHangname = pColFields.Count;
                    // Unlike the other modes, this one ignores order. Every column field must
                    // appear in the list, and the count check below rejects extra list entries.
                    // For example, the list "B,A" matches columns A and B.
                    string[] Mlist = sPSItem.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 1; j < sHangname + 1; j++)
                    {
                        Microsoft.Office.Interop.Excel.PivotField pvFld = pColFields.Item(j);
                        if (!Mlist.Contains<string>(pvFld.Name))
                        {
                            RetrnValue = rtrnvlue;
                            return rtrnvlue;
                        }
                        sPSrowname = sPSrowname + pvFld.Name + ",";
                    }
                    if (Mlist.Length != sHangname)
                    {
                        RetrnValue = rtrnvlue;
                        return rtrnvlue;
                    }

                    break;

                // This case is identical to FIL: it also reads PageFields.
                case "PAGE":
                    Microsoft.Office.Interop.Excel.PivotFields pPageFields;
                    sHangname = 0;
                    pPageFields = xlPivotTable.PageFields();
                    sHangname = pPageFields.Count;
                    for (int j = 1; j < sHangname + 1; j++)
                    {
                        Microsoft.Office.Interop.Excel.PivotField pvFld = pPageFields.Item(j);
                        sPSrowname = sPSrowname + pvFld.Name + ",";
                    }
                    if (sPSrowname != sPSItem + ",")
                    {
                        RetrnValue = rtrnvlue;
                        return rtrnvlue;
                    }
                    break;

                case "DATA":
                    // When no function segment is given, the method falls back to the same code
                    // that 平均值 maps to.
                    if (sqll.Length == 6)
                    {
                        merfunction = -4106;
                    }
                    else
                    {
                        // Removing 项 lets the longer form "求和项" and the plain form "求和" map to the
                        // same case. An unrecognised name falls to default and leaves merfunction
                        // at 0.
                        switch (sqll[6].Replace("项",""))
                        {
                            case ("平均值"):
                                merfunction = -4106;
                                break;
                            case ("计数"):
                                merfunction = -4112;
                                break;
                            case ("求和"):
                                merfunction = -4157;
                                break;
                            case ("最大值"):
                                merfunction = -4136;
                                break;
                            case ("最小值"):
                                merfunction = -4139;
                                break;
                            case ("乘积"):
                                merfunction = -4149;
                                break;
                            case ("数值计数"):
                                merfunction = -4113;
                                break;
                            case ("标准偏差"):
                                merfunction = -4155;
                                break;
                            case ("总体标准偏差"):
                                merfunction = -4156;
                                break;
                            case ("方差"):
                                merfunction = -4164;
                                break;
                            case ("总体方差"):
                                merfunction = -4165;
                                break;
                            default:
                                break;
                        }
                    }

                    Microsoft.Office.Interop.Excel.PivotFields pDataField;
                   sHangname = 0;
                    pDataField = xlPivotTable.DataFields();
                    sHangname = pDataField.Count;
                    // This reset is redundant here, because sPSrowname is still empty on entry to
                    // this case.
                    sPSrowname = "";
                    for (int j = 1; j < sHangname + 1; j++)
                    {
                        Microsoft.Office.Interop.Excel.PivotField pvFld = pDataField.Item(j);
                        // Only data fields whose Function equals the chosen code contribute names,
                        // so fields that use other functions are skipped.
                        if ((int)pvFld.Function == merfunction)
                        {
                            // The pattern keeps the text after the first colon, so a caption such
                            // as "求和项:Sales" contributes "Sales".
                            sPSrowname = sPSrowname + tR.RegxGetInfo2Str(pvFld.Name, @"[:]+?([\s\S]+)",1) + ",";
                        }
                    }
                    // Like FIL and ROW, this is an exact, order-sensitive comparison against the
                    // expected list plus a trailing comma.
                    if (sPSrowname!= sqll[5] + ",")
                    {
                        RetrnValue = rtrnvlue;
                        return RetrnValue;
                    }
                    break;
                default:
                    break;
            }
            // The result code is returned both on a match and for any unrecognised mode, because
            // the default case performs no check.
            RetrnValue = Crlno;
            return RetrnValue;
        }
    }
}
