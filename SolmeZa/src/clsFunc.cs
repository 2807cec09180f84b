/*
 * These methods check one formatting property of an Excel range against a rule and report the
 * result. Each public method takes a pipe-delimited rule string, turns the sheet name into a real
 * sheet through GetShtFullName and the address into a range through TransRng, then checks cell
 * number formats, row heights or column widths. On success it returns the rule's numeric value; on
 * failure it returns the rule's error text. Each method also stores that result in RetrnValue.
 * xlBook must be assigned before any call, and each call repoints xlSheet at the sheet it
 * resolves.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    partial class clsFunc
    {

        /// <summary>
        /// Workbook every method reads from; it must be set by the caller first, because nothing in
        /// these methods assigns it.
        /// </summary>
        public Excel.Workbook xlBook;
        /// <summary>
        /// Shared scratch field overwritten by each method with the sheet it resolved, so after a
        /// call it refers to the last sheet checked.
        /// </summary>
        public Excel._Worksheet xlSheet; 
        /// <summary>
        /// Each method assigns it exactly what it returns, including the sheet-missing and
        /// wrong-argument-count messages.
        /// </summary>
        public object RetrnValue; //记录待回写值                

        /// <summary>
        /// Regex helper used to split rule strings into fields and to pull single captures out of
        /// them.
        /// </summary>
        ClsRegx tR = new ClsRegx();
        /// <summary>
        /// 单元格格式(SHT#Ifno |标签名|返回值|ERROR_value|区域|单元格格式|)
        /// </summary>
        /// <param name="sSql"></param>
        /// <returns></returns>
        public object CELLFORMAT(string sSql)
        {
            string sError = "";
                        
            string sCellID = "";
            string sGetInfo = "";            
            Excel.Range vCell;
      
            string sSheet = "";  //Sheet标签
            long lRngRow =0;    //待获取数值
            string sError_Vlaue ="";    //错误返回

            // The extra "|" lets the lazy pattern also match the last field, which would otherwise
            // have no closing pipe; fields are then read from index 1 to 5.
            string[] arr1 = tR.RegxGetInfo2Arr(sSql+"|", @"([\s\S]+?)\|");
            // Exactly six entries are required, since indices 1 to 5 are read; any other count
            // returns the message without touching the workbook.
            if (arr1.Length-1 != 5)
            {
                RetrnValue =  sError = "错误的参数个数！";                                                
                return sError;
            }
            sSheet = arr1[1];
            // Convert.ToInt64 throws FormatException if this field is not an integer; this number
            // is the success result.
            lRngRow = System.Convert.ToInt64(arr1[2]);

            sError_Vlaue = arr1[3];
            sCellID = arr1[4];
                                     
            // An empty name from GetShtFullName means the sheet was not found, and the fixed
            // message is returned instead of the rule's error value.
            sSheet = GetShtFullName(sSheet);
            if (sSheet == "")
            {
                RetrnValue =   "标签不存在";                 
                return RetrnValue;
            }
                       
            xlSheet = (Excel._Worksheet)xlBook.Sheets[sSheet];
            vCell = xlSheet.Range[TransRng(sCellID)]; //把A1表达式转成XY

            sGetInfo = arr1[5];                      
            string sCelFormat = "";
            // "文本" maps to "@", Excel's text format, and the other listed category names leave the
            // expected format empty. Any other text is treated as a literal format code and
            // normalized: converted to half-width, "￥" turned into "¥", spaces removed and doubled
            // quotes collapsed. This lets it be compared with cell formats normalized the same way
            // in the loop below.
            switch (sGetInfo.Trim()) //会计格式暂未解决,尽请谅解
            {
                case "文本":
                    sCelFormat = "@";
                    break;
                case "常规":
                    break;                
                case "数值":
                    break;
                case "货币":
                    break;
                case "会计":
                    break;
                case "专用":
                    break;
                case "日期":
                    break;
                case "时间":
                    break;
                case "百分比":
                    break;
                case "分数":
                    break;
                case "科学计数":
                    break;
                default:
                    sCelFormat = ToDBC(sGetInfo.Trim());//将单元格格式全部处理成半角                   
                    sCelFormat = sCelFormat.Replace("￥", "¥");
                    sCelFormat = sCelFormat.Replace(" ", "");
                    sCelFormat = sCelFormat.Replace("\"\"", "\"");
                    break;
            }           


            long lXb_Row = 0;
            long lXb_Col = 0;
            
            // The top-left cell's absolute row and column are needed to turn the sheet's
            // last-used-cell position into a count relative to the range.
            lXb_Row = vCell.Cells[1,1].Row; //计算起点
            lXb_Col = vCell.Cells[1,1].Column; //计算起点

            long liCount_Row = vCell.Rows.Count;
            long liCount_Col = vCell.Columns.Count;

            // SpecialCells with xlCellTypeLastCell gives the last cell of the sheet's used area,
            // so the counts below shrink to stop scanning empty cells. For example, a range
            // starting at row 10 with 100 rows, on a sheet whose last used row is 50, gives 50 -
            // 10 + 1 = 41 rows.
            long Reall_Row = vCell.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Row; //最后行
            long Real_Col =  vCell.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Column; //最后列
            if (liCount_Row > Reall_Row)
            {
                liCount_Row = Reall_Row - lXb_Row + 1;
            }
            if (liCount_Col > Real_Col)
            {
                liCount_Col = Real_Col - lXb_Col + 1;
            }
       

            // Cells[i, j] is 1-based and relative to the range. The first cell whose format
            // differs returns the error value; only if every scanned cell matches is lRngRow
            // returned.
            for (int i = 1; i < liCount_Row + 1; i++)
            {
                for (int j = 1; j < liCount_Col + 1; j++)
                {
                    if (ToDBC(vCell.Cells[i, j].NumberFormatLocal.ToString().Trim()).Replace(" ", "").Replace(" ", "").Replace("\"\"", "\"") != sCelFormat)
                    {
                        RetrnValue = sError_Vlaue;
                        return sError_Vlaue;
                    }
                }
            }
            RetrnValue = lRngRow;
            return (lRngRow);                       
        }

        /// <summary>
        /// 返回小数值(SHT#Ifno |标签名|返回值|ERROR_value|小数格式| 换行后为区域
        /// </summary>
        /// <param name="sSql"></param>
        /// <returns></returns>
        public object DEC(string sSql)
        {
            string sGetInfo = "";

            string sSheet = "";  //Sheet标签

            Excel.Range vCell;
                       
            string TR_Sql = "";
            long TR_Value =0;  //待获取数值
            string sError_Vlaue;
            

            // The first line of the rule, up to a line break, carries the pipe fields, and the
            // text after the break is taken as the range address.
            TR_Sql = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);      //获取SHT信息
            string[] arr1 = tR.RegxGetInfo2Arr(TR_Sql + "|", @"([\s\S]+?)\|");

            sSheet = arr1[1];          
            // There is no count check here, so the header must give at least five entries because
            // arr1[4] is the decimal format.
            TR_Value = System.Convert.ToInt64(arr1[2]);  //待获取数值
            sError_Vlaue = arr1[3];
            sSql = tR.RegxGetInfo2Str(sSql, @"[\n\r]+([\s\S]+)", 1);      //获取区域信息
            
            
            sSheet = GetShtFullName(sSheet);            if (sSheet == "")
            {
                RetrnValue =   "标签不存在";                 
                return RetrnValue;
            }
                       
            xlSheet = (Excel._Worksheet)xlBook.Sheets[sSheet];
            vCell = xlSheet.Range[TransRng(sSql)]; //把A1表达式转成XY

            sGetInfo = arr1[4];
            string sSpecail ="";
            // A percentage format is compared as written. Any other format gets "_" appended, so
            // "0.00" is expected to appear as "0.00_", the positive section of a format like
            // "0.00_);(0.00)".
            if (sGetInfo.Contains('%'))
                sSpecail = sGetInfo.Trim() ;
            else
                sSpecail = sGetInfo + '_' ;

            // The range's format is cut at its first ")", and the appended ")" guarantees a match
            // when there is none. For example, "0.00_);[Red](0.00)" becomes "0.00_" and "0.00%"
            // stays whole; trailing spaces are then trimmed before comparing.
            string rgFormat = vCell.NumberFormat.ToString();
            rgFormat = tR.RegxGetInfo2Str(rgFormat + ")", @"([\s\S]+?)\)", 1);
            rgFormat = rgFormat.TrimEnd();
            
            if (rgFormat == sSpecail)
            {
                RetrnValue = TR_Value;
                return TR_Value;
            }
            else
            {
                RetrnValue = sError_Vlaue;
                return sError_Vlaue;
            }
        }
        /// <summary>
        /// 返回行高(SHT#Ifno |标签名|返回值|ERROR_value|RANGE|行高条件| 
        /// </summary>
        /// <param name="sSql"></param>
        /// <returns></returns>
        public object HIGHT(string sSql)
        {
            string sCellID = "";
            string sGetInfo = "";
            Excel.Range vCell;
            string sSheet = "";  //Sheet标签            
            long TR_Value = 0;  //待获取数值
            string sError_Vlaue = "";


            // No argument-count check is done, so the rule must give at least six entries, with
            // arr1[5] holding the height condition.
            string[] arr1 = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");

            sSheet = arr1[1];
            TR_Value = System.Convert.ToInt64(arr1[2]);  //待获取数值
            sError_Vlaue = arr1[3];
            sCellID = arr1[4];


            sSheet = GetShtFullName(sSheet);
            if (sSheet == "")
            {
                RetrnValue =   "标签不存在";                 
                return RetrnValue;
            }

            xlSheet = (Excel._Worksheet)xlBook.Sheets[sSheet];
            // "0" selects every cell of the sheet, so the loop below then visits every row of the
            // worksheet.
            if (sCellID == "0")
            {
                vCell = xlSheet.Cells; //全部单元格
            }
            else
            {       
                vCell = xlSheet.Range[TransRng(sCellID)]; //把A1表达式转成XY
            }
            
            sGetInfo = arr1[5];
            
            // The number is the first run of digits and dots and the operator is the first run of
            // other characters. For example, "<=15.75" gives 15.75 and "<=".
            float vFixHigh = System.Convert.ToSingle( tR.RegxGetInfo2Str(sGetInfo,@"([\d\.]+)",1));
            string sFixCom = tR.RegxGetInfo2Str(sGetInfo, @"([^0-9\.]+)", 1);

            long lRowCount = vCell.Rows.Count;            
            float liCurHigh =0;
            for (int i = 1; i < lRowCount + 1; i++)
            {
                // RowHeight is read one row at a time, so a range whose rows differ in height is
                // still checked row by row.
                liCurHigh = System.Convert.ToSingle(vCell.Rows[i].RowHeight);
                // Each case returns the error value on the first row that breaks the condition.
                // Operator text not listed, such as "=", falls to the default case and requires
                // exact equality with the given height.
                switch (sFixCom)      //获取判断的符号
                {
                    case ">":
                        if (liCurHigh <= vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;
                    case "<":
                        if (liCurHigh >= vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;
                    case "!=":
                        if (liCurHigh == vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;
                    case ">=":
                        if (liCurHigh < vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;
                    case "<=":
                        if (liCurHigh > vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;
                    default:
                        if (liCurHigh != vFixHigh )
                        {
                            RetrnValue = sError_Vlaue;
                            return sError_Vlaue;
                        }
                        break;

                }
            }

            // Reached only when every row of the range satisfied the condition.
            RetrnValue = TR_Value;
            return RetrnValue;
        }

        /// <summary>
        /// 返回列宽(SHT#Ifno |标签名|返回值|ERROR_value|RANGE|列宽条件| 
        /// </summary>
        /// <param name="sSql"></param>
        /// <returns></returns>
        public object WIDTH(string sSql)
        {
            string sCellID = "";
            string sGetInfo = "";
            Excel.Range vCell;
            string sSheet = "";  //Sheet标签            
            long TR_Value = 0;  //待获取数值
            string sError_Vlaue = "";

            // The fields are split and parsed the same way as in HIGHT, and at least six entries
            // are required because arr1[5] is read.
            string[] arr1 = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");

            sSheet = arr1[1];
            TR_Value = System.Convert.ToInt64(arr1[2]);  //待获取数值
            sError_Vlaue = arr1[3];
            sCellID = arr1[4];


            sSheet = GetShtFullName(sSheet);            if (sSheet == "")
            {
                RetrnValue =   "标签不存在";                 
                return RetrnValue;
            }

            xlSheet = (Excel._Worksheet)xlBook.Sheets[sSheet];
            // "0" checks every column of the sheet; otherwise the address is converted and only
            // its columns are checked.
            if (sCellID == "0")
            {
                vCell = xlSheet.Cells; //全部单元格
            }
            else
            {
                vCell = xlSheet.Range[TransRng(sCellID)]; //把A1表达式转成XY
            }

            sGetInfo = arr1[5];
            
            // The same number and operator split as in HIGHT applies here, with the limit compared
            // against ColumnWidth instead of row height.
            float vFixHigh = System.Convert.ToSingle(tR.RegxGetInfo2Str(sGetInfo, @"([\d\.]+)", 1));
            string sFixCom = tR.RegxGetInfo2Str(sGetInfo, @"([^0-9\.]+)", 1);

            long lColCount = vCell.Columns.Count;
            float liCurHigh = 0;
            for (int i = 1; i < lColCount + 1; i++)
            {
                // ColumnWidth is read per column of the range, and the loop returns the error
                // value on the first column that fails the condition.
                liCurHigh = System.Convert.ToSingle(vCell.Columns[i].ColumnWidth);
                switch (sFixCom)      //获取判断的符号
                {
                    case ">":
                        if (liCurHigh <= vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                    case "<":
                        if (liCurHigh >= vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                    case "!=":
                        if (liCurHigh == vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                    case ">=":
                        if (liCurHigh < vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                    case "<=":
                        if (liCurHigh > vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                    default:
                        if (liCurHigh != vFixHigh)
                        {
                            RetrnValue = sError_Vlaue;
                            return RetrnValue;
                        }
                        break;
                }
            }

            // Returned only after every column passed, so the numeric second field signals
            // success.
            RetrnValue = TR_Value;
            return RetrnValue;
        }
    }
}
