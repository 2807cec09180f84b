/*
 * Checks a sheet or chart in the workbook held in xlBook against one pipe-delimited instruction
 * string and returns one of two results that the instruction itself carries. Every method reads
 * its fields from index 1 onward: sheet name, a numeric result, a string result, then its own
 * arguments. It stores the chosen result in RetrnValue before returning it. The chart checks find
 * their chart the same way: a type flag of 0 picks an embedded chart by index on a worksheet, and
 * any other value treats the named sheet as a chart sheet. The worksheet paths write into the
 * shared xlSheet field on every call.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SolmeZa
{
    partial class clsFunc
    {
        /// <summary>
        /// Compares the tab color of the named sheet with the color spec in field 4. Unlike the
        /// other checks, it returns the string result when its condition holds and falls through to
        /// the numeric result otherwise.
        /// </summary>
        public object SHEETCOLOR(string sSql)
        {
            string sSheetName = "";
            Int64 iRightValue;
            String sRightvalue;
            String[] sColorArray;
            String sColorInfo;
            String sSign;
            String sFlag;

            // The trailing pipe lets the lazy pattern, which needs a closing pipe, capture the
            // last field as well.
            String[] argEntity = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sSheetName = argEntity[1];
            iRightValue = Convert.ToInt64(argEntity[2]);
            sRightvalue = argEntity[3];
            sColorInfo = argEntity[4];
            // Full-width commas become ASCII so that "255，0，0" is read the same as "255,0,0".
            sColorInfo = sColorInfo.Replace("，", ","); ;
            // sSign is the first run of ! and = characters, and sFlag is the first run of digits
            // and commas. Below, only whether sSign is empty is tested, so "=" and "!=" take the
            // same path.
            sSign = tR.RegxGetInfo2Str(sColorInfo,@"([!=]+)",1);
            sFlag = tR.RegxGetInfo2Str(sColorInfo,@"([0-9,]+)",1);
            // An empty name from GetShtFullName is treated as a missing sheet, and the method
            // returns the not-found message before xlSheet is touched.
            sSheetName = GetShtFullName(sSheetName);
            if (sSheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = xlBook.Sheets[sSheetName] as Excel._Worksheet;
            // A flag of 0 asks only whether the tab has any color at all, not which one.
            if (sFlag == "0")
            {
                // A Tab.Color that prints as FALSE is treated as an uncolored tab. With a sign
                // present that case returns the string result; the colored branch does the same
                // when the sign is absent.
                if (xlSheet.Tab.Color.ToString().ToUpper() == "FALSE")
                {
                    if (sSign != "")
                    {
                        RetrnValue = sRightvalue;
                        return RetrnValue;
                    }
                }
                else if (xlSheet.Tab.Color.ToString().ToUpper() != "FALSE")
                {
                    if (sSign == "")
                    {
                        RetrnValue = sRightvalue;
                        return RetrnValue;
                    }
                }   
            }
            else
            {
                // The spec is read as red, green, blue and needs at least three entries.
                sColorArray = sFlag.Split(',');
                Int64 iRetRgb = Convert.ToInt64(((Object)(xlSheet.Tab.Color)));
                // The components are packed as R + G*256 + B*65536. For example, "255,128,0" gives
                // 255 + 32768 + 0 = 33023, which is compared with the tab color read as an
                // integer.
                Int64 iCalRgb = Convert.ToInt64(sColorArray[0]) + Convert.ToInt64(sColorArray[1]) * 0x100 + Convert.ToInt64(sColorArray[2]) * 0x100 * 0x100;

                // With a sign, equal colors yield the string result. Without one, differing colors
                // do.
                if (sSign != "")
                {   
                    if (iRetRgb == iCalRgb)
                    {
                        RetrnValue = sRightvalue;
                        return sRightvalue;
                    }
                }
                else
                {
                    if (iRetRgb != iCalRgb)
                    {
                        RetrnValue = sRightvalue;
                        return sRightvalue;
                    }
                }   
            }

            // Any case the branches above did not catch ends here with the numeric result.
            RetrnValue = iRightValue;
            return iRightValue;
        }

        /// <summary>
        /// Tests whether the sheet at position field 4 has a name matching field 1. In that name, *
        /// stands for any run of characters and ? for exactly one.
        /// </summary>
        public object NAME(string sSql)
        {

            string sSheetName = "";
            string sCurrentSheetName = "";
            Int64 iRightValue;
            string sRightvalue;
            int iSheetIndex;
            String[] argEntity = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sSheetName = argEntity[1];
            iRightValue = Convert.ToInt64(argEntity[2]);
            sRightvalue = argEntity[3];
            //正则匹配处理
            sSheetName = "^" + System.Text.RegularExpressions.Regex.Escape(sSheetName) + "$";
            sSheetName = tR.RegxRep(sSheetName, @"\\\*", @"[\s\S]{0,}");
            sSheetName = tR.RegxRep(sSheetName, @"\\\?", @"[\s\S]{1}");
            iSheetIndex = Convert.ToInt32(argEntity[4]);
            // Only an index past the end is caught here. The workbook's Sheets collection counts
            // both worksheets and chart sheets.
            if (iSheetIndex > xlBook.Sheets.Count)
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }

            try
            {
                // For a chart sheet, the as cast yields null and reading Name throws. The catch
                // then reads the name through the chart interface instead.
                xlSheet = xlBook.Sheets[iSheetIndex] as Excel._Worksheet;// 指定要操作的Sheet 
                sCurrentSheetName = xlSheet.Name;
            }
            catch
            {
                sCurrentSheetName = ((Excel._Chart)xlBook.Sheets[iSheetIndex]).Name;
            }
            
            // A match returns the numeric result; any other name returns the string result.
            if (tR.RegxTest(sCurrentSheetName, sSheetName))
            {
                RetrnValue = iRightValue;
                return iRightValue;
            }

            RetrnValue = sRightvalue;
            return sRightvalue;
        }

        /// <summary>
        /// Tests the type of a chart against a letter-digit code in field 6. An embedded chart is
        /// chosen by its 1-based index in field 5, and a chart sheet by its name.
        /// </summary>
        public object GALLERY(string sSql)
        {

            string sSheetName = "";
            Int64 iRightValue;
            String sRightvalue;
            String[] argEntity;
            Int64 iShapeType;
            Int64 iShapeObjectType = 0;
            Chart ora_Chart;

            argEntity = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sSheetName = argEntity[1];
            iRightValue = Convert.ToInt64(argEntity[2]);
            sRightvalue = argEntity[3];
            iShapeType = Convert.ToInt64(argEntity[4]);
            sSheetName = GetShtFullName(sSheetName);
            if (sSheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }

            // A flag of 0 means an embedded chart on a worksheet. When the named sheet cannot be
            // cast to a worksheet, a fixed message is returned instead of the string result.
            if (iShapeType == 0)
            {
                try
                {
                    xlSheet = (Excel._Worksheet)xlBook.Sheets[sSheetName];// 指定要操作的Sheet
                }
                catch 
                {
                    RetrnValue = "当前不存在嵌入式图表(0)，请检查！";
                    return RetrnValue;
                }
                
                // An index above the number of embedded charts yields the string result without
                // looking up the chart.
                if (xlSheet.ChartObjects(System.Type.Missing).Count < Convert.ToInt64(argEntity[5]))
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }
                ora_Chart = xlSheet.ChartObjects(Convert.ToInt64(argEntity[5])).Chart;
            }
            else
            {
                // Any other flag expects the named sheet itself to be a chart sheet. When the cast
                // fails, the method returns the string result.
                try
                {
                    ora_Chart = (Excel.Chart)xlBook.Sheets[sSheetName];// 指定要操作的Sheet
                }
                catch 
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }
            }
           
            // A code not listed leaves the expected type at 0. Such a code then only matches a
            // chart whose type reads as 0.
            switch(argEntity[6])
            {
                case "A1": iShapeObjectType = 51; break;
                case "A2": iShapeObjectType = 52; break;
                case "A3": iShapeObjectType = 53;break;
                case "A4": iShapeObjectType = 54;break;
                case "A5": iShapeObjectType = 55; break;
                case "A6": iShapeObjectType = 56; break;
                case "A7": iShapeObjectType = -4100;break;
                case "B1": iShapeObjectType = 57;break;
                case "B2": iShapeObjectType = 58;break;
                case "B3": iShapeObjectType = 59;break;
                case "B4": iShapeObjectType = 60;break;
                case "B5": iShapeObjectType = 61;break;
                case "B6": iShapeObjectType = 62;break;
                case "C1": iShapeObjectType = 4;break;
                case "C2": iShapeObjectType = 63;break;
                case "C3": iShapeObjectType = 64;break;
                case "C4": iShapeObjectType = 65;break;
                case "C5": iShapeObjectType = 66;break;
                case "C6": iShapeObjectType = 67;break;
                case "C7": iShapeObjectType = -4101;break;
                case "D1": iShapeObjectType = 5;break;
                case "D2": iShapeObjectType = -4102;break;
                case "D3": iShapeObjectType = 68;break;
                case "D4": iShapeObjectType = 69;break;
                case "D5": iShapeObjectType = 70;break;
                case "D6": iShapeObjectType = 71;break;
                case "E1": iShapeObjectType = -4169;break;
                case "E2": iShapeObjectType = 72;break;
                case "E3": iShapeObjectType = 73;break;
                case "E4": iShapeObjectType = 74;break;
                case "E5": iShapeObjectType = 75;break;
                case "F1": iShapeObjectType = 1;break;
                case "F2": iShapeObjectType = 76;break;
                case "F3": iShapeObjectType = 77;break;
                case "F4": iShapeObjectType = -4098;break;
                case "F5": iShapeObjectType = 78;break;
                case "F6": iShapeObjectType = 79;break;
                case "G1": iShapeObjectType = -4120;break;
                case "G2": iShapeObjectType = 80;break;
                case "H1": iShapeObjectType = -4151;break;
                case "H2": iShapeObjectType = 81;break;
                case "H3": iShapeObjectType = 82;break;
                case "I1": iShapeObjectType = 83;break;
                case "I2": iShapeObjectType = 84;break;
                case "I3": iShapeObjectType = 85;break;
                case "I4": iShapeObjectType = 86;break;
                case "J1": iShapeObjectType = 15;break;
                case "J2": iShapeObjectType = 87;break;
                case "K1": iShapeObjectType = 88;break;
                case "K2": iShapeObjectType = 89;break;
                case "K3": iShapeObjectType = 90;break;
                case "K4": iShapeObjectType = 91;break;
                case "L1": iShapeObjectType = 92;break;
                case "L2": iShapeObjectType = 93;break;
                case "L3": iShapeObjectType = 94;break;
                case "L4": iShapeObjectType = 95;break;
                case "L5": iShapeObjectType = 96;break;
                case "L6": iShapeObjectType = 97;break;
                case "L7": iShapeObjectType = 98;break;
                case "M1": iShapeObjectType = 99;break;
                case "M2": iShapeObjectType = 100;break;
                case "M3": iShapeObjectType = 101;break;
                case "M4": iShapeObjectType = 102;break;
                case "M5": iShapeObjectType = 103;break;
                case "M6": iShapeObjectType = 104;break;
                case "M7": iShapeObjectType = 105;break;
                case "N1": iShapeObjectType = 106;break;
                case "N2": iShapeObjectType = 107;break;
                case "N3": iShapeObjectType = 108;break;
                case "N4": iShapeObjectType = 109;break;
                case "N5": iShapeObjectType = 110;break;
                case "N6": iShapeObjectType = 111;break;
                case "N7": iShapeObjectType = 112;break;
            }

            // The chart's type enum is converted to an integer so it can be compared with the
            // number chosen above.
            if ( Convert.ToInt64(((Object)(ora_Chart.ChartType))) == iShapeObjectType)
            {
                RetrnValue = iRightValue;
                return iRightValue;
            }

            RetrnValue = sRightvalue;
            return sRightvalue;


        }

        /// <summary>
        /// Compares the shape of a chart's data, given as two comma-separated counts, with field 6.
        /// The chart is located with the same flag and index scheme as GALLERY, but here every
        /// lookup failure, including a bad index, yields the string result.
        /// </summary>
        public object DATA_INCOL_OR_INROW(string sSql)
        {
            string sSheetName = "";
            Int64 iRightValue;
            String sRightvalue;
            String[] argEntity;
            Int64 iShapeObjectType,iIndexType;
            Chart ora_Chart;
            Int64 iCharIndex,iPointsCount=0;
            string sPointValue;


            argEntity = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sSheetName = argEntity[1];
            iRightValue = Convert.ToInt64(argEntity[2]);
            sRightvalue = argEntity[3];
            iIndexType = Convert.ToInt64(argEntity[4]);
            sPointValue = argEntity[6];
            // Full-width commas are normalized so the expected value is in the same "a,b" form
            // that is built below.
            sPointValue = tR.RegxRep(sPointValue, "，", ",");
            sSheetName = GetShtFullName(sSheetName);
            if (sSheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }

            if (iIndexType == 0)
            {
                try
                {
                    xlSheet = xlBook.Sheets[sSheetName] as Excel._Worksheet;// 指定要操作的Sheet
                    iCharIndex = Convert.ToInt64(argEntity[5]);
                    // On a chart sheet, the as cast yields null and this line throws; the catch
                    // turns that into the string result.
                    ora_Chart = xlSheet.ChartObjects(iCharIndex).Chart;
                }
                catch
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }                
            }
            else
            {
                try 
                {
                    ora_Chart = (Excel.Chart)xlBook.Sheets[sSheetName];// 指定要操作的Sheet
                }
                catch
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }                
            }

            // The two branches swap which count comes first, so the string is always rows then
            // columns of the source data. Three series of five points plotted by rows gives "3,5".
            // The same data plotted by columns has five series of three points, which also gives
            // "3,5".
            if (ora_Chart.PlotBy == XlRowCol.xlRows)
            {
                iShapeObjectType = ora_Chart.SeriesCollection(Type.Missing).Count;
                Excel.Series la_Series = ora_Chart.SeriesCollection(1);
                iPointsCount = la_Series.Points(Type.Missing).Count;
            }
            else
            {
                iPointsCount = ora_Chart.SeriesCollection(Type.Missing).Count;
                Excel.Series la_Series = ora_Chart.SeriesCollection(1);
                iShapeObjectType = la_Series.Points(Type.Missing).Count;
            }
            // The comparison is exact text, so spaces around the comma in field 6 prevent a match.
            if ((iShapeObjectType + "," + iPointsCount) == sPointValue)
            {
                RetrnValue = iRightValue;
                return iRightValue;
            }

            RetrnValue = sRightvalue;
            return sRightvalue;

        }

        /// <summary>
        /// Compares the ordered, comma-joined series names of a chart with field 6, after
        /// normalizing full-width commas. The chart is located the same way as in
        /// DATA_INCOL_OR_INROW.
        /// </summary>
        public object DATA_SELECT(string sSql)
        {
            string sSheetName = "";
            Int64 iRightValue;
            String sRightvalue;
            String[] argEntity;
            Int64 iIndexType;
            Chart ora_Chart;
            Int64 iCharIndex, iPointsCount = 0;
            String sPointsValue="";


            argEntity = tR.RegxGetInfo2Arr(sSql + "|", @"([\s\S]+?)\|");
            sSheetName = argEntity[1];
            iRightValue = Convert.ToInt64(argEntity[2]);
            sRightvalue = argEntity[3];
            iIndexType = Convert.ToInt64(argEntity[4]);
            sSheetName = GetShtFullName(sSheetName);
            if (sSheetName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }

            if (iIndexType == 0)
            {
                try
                {
                    xlSheet = xlBook.Sheets[sSheetName] as Excel._Worksheet;// 指定要操作的Sheet
                    iCharIndex = Convert.ToInt64(argEntity[5]);
                    ora_Chart = xlSheet.ChartObjects(iCharIndex).Chart;
                }
                catch
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }
            }
            else
            {
                try
                {
                    ora_Chart = (Excel.Chart)xlBook.Sheets[sSheetName];// 指定要操作的Sheet
                }
                catch
                {
                    RetrnValue = sRightvalue;
                    return RetrnValue;
                }
            }
            iPointsCount = ora_Chart.SeriesCollection(Type.Missing).Count;
            // Series are indexed from 1, so the loop runs from 1 through the series count
            // inclusive.
            for (int Index = 1; Index < iPointsCount + 1; Index++)
            {
                Excel.Series la_Series = ora_Chart.SeriesCollection(Index);
                // Each name is followed by a comma, so two series "Q1" and "Q2" build "Q1,Q2,".
                sPointsValue = sPointsValue + la_Series.Name + ",";
            }
            // The last character is the trailing comma, and dropping it turns "Q1,Q2," into
            // "Q1,Q2".
            sPointsValue = sPointsValue.Substring(0, sPointsValue.Length - 1);
            // Order and case both count, so "Q2,Q1" does not match a chart whose series run Q1
            // then Q2.
            if (sPointsValue == tR.RegxRep(argEntity[6],"，",","))
            {
                RetrnValue = iRightValue;
                return iRightValue;
            }

            RetrnValue = sRightvalue;
            return sRightvalue;

        }
        
    }
}
