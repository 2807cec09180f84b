/*
 * Static helpers for matching presentation values against rule strings, plus a few Win32
 * utilities. Lazily built tables map comparison operators, chart-type codes, Chinese font-size
 * names and SmartArt category labels to values. GetAppointersByAppointerText turns
 * marker-delimited rule lines into Appointer objects and reports failure through the shared static
 * LastError. GetNumByString expands number lists into sorted integers. The CompareNumber
 * overloads, CompareColor and CompareImage test single values against a condition string.
 * GetNumByString and every CompareNumber overload read the shared ComparisonOperators list, and
 * its order decides which operator they detect.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using System.Drawing;
using Microsoft.Office.Core;

namespace MireRel
{
    public class PPTHelper
    {
        /// <summary>
        /// Returns the thread id that created the window and writes the owning process id to ID;
        /// the process id is 0 when the handle is not a valid window.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);        

        /// <summary>
        /// Cached list behind ComparisonOperators; null until the first read of the property.
        /// </summary>
        private static List<string> m_ComparisonOperators;
        /// <summary>
        /// Two-character operators come before their one-character parts because callers take the
        /// first entry the string contains. For example, "&lt;=5" also contains "&lt;" and "=", so
        /// listing "&lt;=" first makes it win. Reordering the entries changes how GetNumByString
        /// and CompareNumber read their input.
        /// </summary>
        public static List<string> ComparisonOperators
        {
            get
            {
                if (m_ComparisonOperators == null)
                {
                    m_ComparisonOperators = new List<string>();
                    m_ComparisonOperators.Add("<=");
                    m_ComparisonOperators.Add(">=");
                    m_ComparisonOperators.Add("<>");
                    m_ComparisonOperators.Add("=");
                    m_ComparisonOperators.Add("<");
                    m_ComparisonOperators.Add(">");
                }
                return m_ComparisonOperators;
            }
        }

        /// <summary>
        /// 关闭窗口句柄对应的程序
        /// </summary>
        public static void Kill(int AppID)
        {
            // The argument is used as a window handle, not as a process id, and is converted to an
            // IntPtr for the Win32 call.
            IntPtr iptr = new IntPtr(AppID);
            int k;
            GetWindowThreadProcessId(iptr, out k);
            // A zero process id means the handle did not identify a window, and nothing is killed.
            // A process that exits before GetProcessById runs makes that call throw
            // ArgumentException.
            if (k != 0)
            {
                Process myproc = Process.GetProcessById(k);
                myproc.Kill();
            }
        }

        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(
        IntPtr hObject
         );
        /// <summary>
        /// Flags for _lopen: OF_READWRITE asks for read/write access and OF_SHARE_DENY_NONE
        /// requests no sharing restriction; IsFileInUse ORs them together.
        /// </summary>
        public static int OF_READWRITE = 2;
        public static int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// _lopen returns -1 on failure, so this value is the failure sentinel for IsFileInUse.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// Shared error text set by GetAppointersByAppointerText. It is cleared at the start of
        /// each call and is non-empty only after a marker validation failure, so read it
        /// immediately after that call.
        /// </summary>
        public static string LastError = "";

        /// <summary>
        /// 判断文件是否被占用
        /// </summary>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string vFileName)
        {
            // Opening the file with read/write access detects an exclusive lock held by another
            // process.
            IntPtr vHandle = _lopen(vFileName, OF_READWRITE | OF_SHARE_DENY_NONE);
            // Any failed open counts as "in use", including a path that does not exist or a file
            // without write permission.
            if (vHandle == HFILE_ERROR)
            {
                return true;
            }
            // The handle is closed at once so this probe itself does not keep the file open.
            CloseHandle(vHandle);
            return false;
        }

        /// <summary>
        /// 解析约定内容的字符串
        /// </summary>
        /// <param name="vAppointerList"></param>
        /// <param name="FolderPath"></param>
        /// <returns></returns>
        public static List<Appointer> GetAppointersByAppointerText(List<string> vAppointerList, string FolderPath)
        {
            // The caller's list is trimmed in place, so its strings change as a side effect.
            LastError = "";
            List<Appointer> vRes = new List<Appointer>();
            Appointer vTempAppointer = new Appointer();
            Appointer vTempMaxAppointer = new Appointer();
            List<string> vFullTempText = new List<string>(); 
            bool IsCountStart = false;
            bool IsMaxMark = false;

            #region 检查合法性
            // First pass only checks marker pairing: a second #MAX before #ENDMAX, an #ENDMAX
            // without #MAX, a second #B before #E, or an #E without #B sets LastError with the
            // 1-based line and returns an empty list. A block left open at the end is not
            // reported. In this pass #MAX and #B match case-insensitively, while #ENDMAX and #E
            // must be exact.
            for (int i = 0; i < vAppointerList.Count; i++)
            {
                vAppointerList[i] = vAppointerList[i].Trim();
                if (vAppointerList[i].ToUpper() == "#MAX")
                {
                    if (IsMaxMark == false) IsMaxMark = true;
                    else
                    {
                        LastError = "不合法的约定开始标记：#MAX, 行数" + (i + 1).ToString();
                        return vRes;
                    }
                }
                else if (vAppointerList[i] == "#ENDMAX")
                {
                    if (IsMaxMark == true) IsMaxMark = false;
                    else
                    {
                        LastError = "不合法的约定结束标记：#ENDMAX, 行数" + (i + 1).ToString();
                        return vRes;
                    }
                }
                else if (vAppointerList[i].ToUpper() == "#B")
                {
                    if (IsCountStart == false) IsCountStart = true;
                    else
                    {
                        LastError = "不合法的约定开始标记：#B, 行数" + (i + 1).ToString();
                        return vRes;
                    }
                }
                else if (vAppointerList[i] == "#E")
                {
                    if (IsCountStart == true) IsCountStart = false;
                    else
                    {
                        LastError = "不合法的约定结束标记：#E, 行数" + (i + 1).ToString();
                        return vRes;
                    }
                }
            }
            #endregion

            // Flags are reused with new meanings: IsMaxMark means inside a #MAX group, and
            // IsCountStart means the current block's header line has been read.
            IsCountStart = false;
            IsMaxMark = false;
            // Second pass builds the objects. Every line, markers included, is appended to
            // vFullTempText. That buffer is handed over and reset at each #E and #ENDMAX. Inside a
            // #MAX group, the #MAX line therefore lands in the first sub-block's FullString.
            for (int i = 0; i < vAppointerList.Count; i++)
            {
                vAppointerList[i] = vAppointerList[i].Trim();
                vFullTempText.Add(vAppointerList[i]);
                if (vAppointerList[i].ToUpper() == "#MAX")
                {
                    // A #MAX group becomes one Appointer named MAX_APPOINTERS. It collects the
                    // blocks closed inside it as SubAppointers and is added to the result only at
                    // #ENDMAX.
                    vTempMaxAppointer = new Appointer();
                    vTempMaxAppointer.Name = "MAX_APPOINTERS";
                    IsMaxMark = true;
                }
                else if (vAppointerList[i].ToUpper() == "#ENDMAX")
                {
                    IsMaxMark = false;
                    vTempMaxAppointer.FullString = vFullTempText;
                    vRes.Add(vTempMaxAppointer);
                    vFullTempText = new List<string>();
                }
                
                else if (vAppointerList[i].ToUpper() == "#B")
                {
                    // #B starts a fresh Appointer. Clearing IsCountStart makes the next line
                    // containing '|' be read as this block's header.
                    vTempAppointer = new Appointer();
                    IsCountStart = false;
                }
                else if (vAppointerList[i].Contains("|") && IsCountStart == false)
                {
                    #region
                    // Header format is Name|File|Weight|ErrorInfo|extra... For example "Title |
                    // a.pptx | 2.5 | wrong title | x | y" gives Name "Title", FileName
                    // FolderPath+"a.pptx", Weight 2.5, ErrorInfo "wrong title" and Attributes [x,
                    // y]. Fewer than four fields throws IndexOutOfRangeException.
                    string[] Temp1 = vAppointerList[i].Split(new char[] { '|' });
                    IsCountStart = true;
                    vTempAppointer.NameString = vAppointerList[i];
                    vTempAppointer.Name = Temp1[0].Trim();
                    // FolderPath is concatenated directly, so it must already end with a path
                    // separator.
                    vTempAppointer.FileName = FolderPath + Temp1[1].Trim();
                    vTempAppointer.Weight = Convert.ToDouble(Temp1[2].Trim());
                    vTempAppointer.ErrorInfo = Temp1[3].Trim();
                    for (int j = 4; j < Temp1.Length; j++)
                    {
                        vTempAppointer.Attributes.Add(Temp1[j].Trim());
                    }
                    #endregion
                }
                else if (vAppointerList[i].ToUpper() == "#E")
                {
                    // Closing a block stores the lines buffered since the previous close. The
                    // block goes into the open #MAX group if there is one; otherwise it goes
                    // straight into the result.
                    vTempAppointer.FullString = vFullTempText;
                    if (IsMaxMark)
                    {
                        vTempMaxAppointer.SubAppointers.Add(vTempAppointer);
                    }
                    else
                    {
                        vRes.Add(vTempAppointer);
                    }
                    vFullTempText = new List<string>();
                }
                else
                {
                    // Any other line goes to the current Appointer, including '|' lines after the
                    // header and lines outside any block. Lines before the first #B go to an
                    // initial object that is never returned.
                    vTempAppointer.AdditionalAttributes.Add(vAppointerList[i]);
                }
            }


            // A #MAX group takes the weight of its first sub-block; a group with no sub-blocks
            // keeps weight 0.
            for (int i = 0; i < vRes.Count; i++)
            {
                if (vRes[i].SubAppointers.Count > 0)
                {
                    vRes[i].Weight = vRes[i].SubAppointers[0].Weight;
                }
            }
            return vRes;
        }

        /// <summary>
        /// Cached table behind OfficeChartTypes, built on first access.
        /// </summary>
        private static Dictionary<string, XlChartType> m_OfficeChartTypes;
        public static Dictionary<string, XlChartType> OfficeChartTypes
        {
            get
            {
                if (m_OfficeChartTypes == null)
                {
                    // Keys are a letter plus a digit, each mapped to an Excel chart type. Several
                    // keys share a type; for example many keys map to xlRadarFilled, and C3 and C6
                    // both map to xlLineStacked100. Dictionary.Add throws on a repeated key, so
                    // any new code must be unique.
                    m_OfficeChartTypes = new Dictionary<string, XlChartType>();
                    //三维百分比堆积面积图
                    m_OfficeChartTypes.Add("F3", XlChartType.xl3DAreaStacked100);
                    m_OfficeChartTypes.Add("N6", XlChartType.xlPyramidBarStacked100);


                    //百分比堆积条形图
                    m_OfficeChartTypes.Add("B3", XlChartType.xlBarStacked100);

                    //堆积圆柱条形图
                    m_OfficeChartTypes.Add("L6", XlChartType.xlCylinderBarStacked100);

                    //堆积圆锥条形图
                    m_OfficeChartTypes.Add("M6", XlChartType.xlConeBarStacked100);

                    //堆积折线图
                    m_OfficeChartTypes.Add("C3", XlChartType.xlLineStacked100);
                    m_OfficeChartTypes.Add("C6", XlChartType.xlLineStacked100);

                    //堆积棱锥柱形图
                    m_OfficeChartTypes.Add("N3", XlChartType.xlPyramidColStacked100);

                    //堆积柱形图
                    m_OfficeChartTypes.Add("A3", XlChartType.xlColumnStacked100);

                    //圆柱柱形图
                    m_OfficeChartTypes.Add("L3", XlChartType.xlCylinderColStacked100);

                    //圆锥柱形图
                    m_OfficeChartTypes.Add("M3", XlChartType.xlConeColStacked100);

                    //饼图
                    m_OfficeChartTypes.Add("D1", XlChartType.xlPie);

                    //盘高-开盘-盘低-收盘图
                    m_OfficeChartTypes.Add("K4", XlChartType.xlStockVOHLC);

                    //盘高-盘低-收盘图
                    m_OfficeChartTypes.Add("K3", XlChartType.xlStockVHLC);

                    //簇状条形图
                    m_OfficeChartTypes.Add("B1", XlChartType.xlBarClustered);

                    //棱锥柱形图
                    m_OfficeChartTypes.Add("N1", XlChartType.xlPyramidColClustered);


                    //簇状柱形图
                    m_OfficeChartTypes.Add("A1", XlChartType.xlColumnClustered);

                    //雷达图
                    m_OfficeChartTypes.Add("L1", XlChartType.xlRadarFilled);

                    //圆锥柱形图
                    m_OfficeChartTypes.Add("M1", XlChartType.xlConeColClustered);


                    //堆积面积图
                    m_OfficeChartTypes.Add("F2", XlChartType.xlAreaStacked);

                    //带数据标记的堆积折线图
                    m_OfficeChartTypes.Add("C5", XlChartType.xlLineMarkersStacked);


                    //棱锥条形图
                    m_OfficeChartTypes.Add("N5", XlChartType.xlPyramidBarStacked);

                    //条形图|堆积条形图
                    m_OfficeChartTypes.Add("B2", XlChartType.xlBarStacked);

                    //圆柱条形图
                    m_OfficeChartTypes.Add("L5", XlChartType.xlCylinderBarStacked);

                    //圆锥条形图
                    m_OfficeChartTypes.Add("M5", XlChartType.xlConeBarStacked);


                    //堆积折线图
                    m_OfficeChartTypes.Add("C2", XlChartType.xlLineStacked);

                    //棱锥柱形图
                    m_OfficeChartTypes.Add("N2", XlChartType.xlPyramidColStacked);

                    //堆积柱形图
                    m_OfficeChartTypes.Add("A2", XlChartType.xlColumnStacked);

                    //雷达图
                    m_OfficeChartTypes.Add("L2", XlChartType.xlRadarFilled);

                    //圆锥柱形图
                    m_OfficeChartTypes.Add("M2", XlChartType.xlConeColStacked);

                    //分离型饼图
                    m_OfficeChartTypes.Add("D4", XlChartType.xlPieExploded);

                    //三维分离型饼图
                    m_OfficeChartTypes.Add("D5", XlChartType.xl3DPieExploded);

                    //分离型圆环图
                    m_OfficeChartTypes.Add("G2", XlChartType.xlDoughnutExploded);

                    //复合饼图
                    m_OfficeChartTypes.Add("D3", XlChartType.xlPieOfPie);

                    //填充雷达图
                    m_OfficeChartTypes.Add("D6", XlChartType.xlRadarFilled);

                    //开盘-盘高-盘低-收盘图
                    m_OfficeChartTypes.Add("K2", XlChartType.xlStockOHLC);


                    //雷达图
                    m_OfficeChartTypes.Add("H1", XlChartType.xlRadar);

                    //面积图
                    m_OfficeChartTypes.Add("F1", XlChartType.xlArea);

                    //盘高-盘低-收盘图
                    m_OfficeChartTypes.Add("K1", XlChartType.xlStockHLC);


                    //平滑线散点图
                    m_OfficeChartTypes.Add("E2", XlChartType.xlXYScatterSmooth);

                    //气泡图
                    m_OfficeChartTypes.Add("J1", XlChartType.xlBubble);


                    //曲面图(俯视,着色)
                    m_OfficeChartTypes.Add("I3", XlChartType.xlSurfaceTopView);

                    //曲面图(角度|轮廓)
                    m_OfficeChartTypes.Add("I4", XlChartType.xlSurfaceTopViewWireframe);

                    //填充雷达图
                    m_OfficeChartTypes.Add("F6", XlChartType.xlRadarFilled);


                    //三维百分比堆积条形图
                    m_OfficeChartTypes.Add("B6", XlChartType.xl3DBarStacked100);

                    //三维堆积柱形图
                    m_OfficeChartTypes.Add("A6", XlChartType.xl3DColumnStacked100);


                    //三维饼图
                    m_OfficeChartTypes.Add("D2", XlChartType.xl3DPie);

                    //三维簇状条形图
                    m_OfficeChartTypes.Add("B4", XlChartType.xl3DBarClustered);
                    //三维簇状柱形图
                    m_OfficeChartTypes.Add("A4", XlChartType.xl3DColumnClustered);

                    //三维面积图
                    m_OfficeChartTypes.Add("F5", XlChartType.xl3DAreaStacked);


                    //三维堆积条形图
                    m_OfficeChartTypes.Add("B5", XlChartType.xl3DBarStacked);
                    //三维堆积柱形图
                    m_OfficeChartTypes.Add("A5", XlChartType.xl3DColumnStacked);

                    //三维面积图
                    m_OfficeChartTypes.Add("F4", XlChartType.xl3DArea);

                    //三维气泡图
                    m_OfficeChartTypes.Add("J2", XlChartType.xlBubble3DEffect);


                    //曲面图
                    m_OfficeChartTypes.Add("I1", XlChartType.xlSurface);
                    //曲面图(角度|框架)
                    m_OfficeChartTypes.Add("I2", XlChartType.xlSurfaceWireframe);

                    //三维折线图
                    m_OfficeChartTypes.Add("C7", XlChartType.xl3DLine);


                    //三维棱锥柱形图
                    m_OfficeChartTypes.Add("N7", XlChartType.xlPyramidCol);
                    //三维柱形图
                    m_OfficeChartTypes.Add("A7", XlChartType.xl3DColumn);
                    //三维圆柱柱形图
                    m_OfficeChartTypes.Add("L7", XlChartType.xlCylinderCol);
                    //三维圆锥柱形图
                    m_OfficeChartTypes.Add("M7", XlChartType.xlConeCol);

                    //散点图
                    m_OfficeChartTypes.Add("E1", XlChartType.xlXYScatter);

                    //带数据标记的雷达图
                    m_OfficeChartTypes.Add("H2", XlChartType.xlRadarMarkers);
                    //带数据标记的折线图
                    m_OfficeChartTypes.Add("C4", XlChartType.xlLineMarkers);

                    //填充雷达图
                    m_OfficeChartTypes.Add("H3", XlChartType.xlRadarFilled);
                    //填充雷达图
                    m_OfficeChartTypes.Add("N4", XlChartType.xlRadarFilled);
                    //填充雷达图
                    m_OfficeChartTypes.Add("L4", XlChartType.xlRadarFilled);
                    //填充雷达图
                    m_OfficeChartTypes.Add("M4", XlChartType.xlRadarFilled);

                    //平滑线无数据标记的散点图
                    m_OfficeChartTypes.Add("E3", XlChartType.xlXYScatterSmoothNoMarkers);
                    //填充雷达图
                    m_OfficeChartTypes.Add("E5", XlChartType.xlRadarFilled);
                    

                    //圆环图
                    m_OfficeChartTypes.Add("G1", XlChartType.xlDoughnut);
                    //折线图
                    m_OfficeChartTypes.Add("C1", XlChartType.xlLine);
                    //折线图
                    m_OfficeChartTypes.Add("E4", XlChartType.xlLine);
                }
                return m_OfficeChartTypes;
            }
        }

        /// <summary>
        /// 将一个有英文逗号和小横杠的字符串解析成数字列表：例如1-3,5-7,9,11
        /// </summary>
        /// <param name="vNumStr"></param>
        /// <returns></returns>
        public static List<int> GetNumByString(string vNumStr, int vTotal, ref bool Invalid)
        {
            // Stays null only until one of the two branches below assigns it.
            List<int> vRes = null;
            List<int> Result2 = new List<int>(); 

            // A null argument throws here; "0" or an all-space string returns the single value 0.
            vNumStr = vNumStr.Trim();
            if (vNumStr == "0" || vNumStr=="")
            {
                vRes = new List<int>();
                vRes.Add(0);
            }
            else
            {
                #region
                // A single trailing comma is dropped so range parsing does not meet an empty final
                // token.
                if (vNumStr.Substring(vNumStr.Length - 1) == ",")
                {
                    vNumStr = vNumStr.Substring(0, vNumStr.Length - 1);
                }
                // Ranges are expanded one at a time, each time locating the first '-', until no
                // '-' is left. For example "1-3,5" becomes "1,2,3,5".
                while (vNumStr.Contains('-'))
                {
                    // Start of the range's left number: the character after the last comma found
                    // before the '-'. Cutting the search one character short of the '-' is
                    // harmless because that character is a digit. In "1-3,5" no comma is found, so
                    // the result is -1+1 = 0.
                    int lastCommaIndex = vNumStr.Substring(0, vNumStr.IndexOf('-') - 1).LastIndexOf(',') + 1;
                    int nextCommaIndex = 0;
                    // End of the range's right number, inclusive: the character before the next
                    // comma, or the last character when there is none. In "1-3,5" the comma after
                    // '-' is at 3, so this is 2.
                    if (vNumStr.IndexOf(',', vNumStr.IndexOf('-') + 1) < 0)
                    {
                        nextCommaIndex = vNumStr.Length - 1;
                    }
                    else
                    {
                        nextCommaIndex = vNumStr.IndexOf(',', vNumStr.IndexOf('-') + 1) - 1;
                    }
                    
                    // In "1-3,5", start reads "1" from index 0 with length 1, and end reads "3"
                    // from index 2 with length 2-1 = 1. If start exceeds end, TempString stays
                    // empty and the Substring below throws.
                    int start = Convert.ToInt32(vNumStr.Substring(lastCommaIndex, vNumStr.IndexOf('-') - lastCommaIndex));
                    int end = Convert.ToInt32(vNumStr.Substring(vNumStr.IndexOf('-') + 1, nextCommaIndex - vNumStr.IndexOf('-')));
                    string TempString = "";
                    for (int i = start; i <= end; i++)
                    {
                        TempString += i.ToString() + ",";
                    }
                    TempString = TempString.Substring(0, TempString.Length - 1);
                    // The expanded list replaces the range text, and the text after its end index
                    // is kept. In "1-3,5" the suffix ",5" remains, giving "1,2,3,5".
                    vNumStr = vNumStr.Substring(0, lastCommaIndex) + TempString + vNumStr.Substring(nextCommaIndex + 1);
                }
                // Appending a comma guarantees each token, including the last, is followed by a
                // comma. The operator scan relies on that when it looks for the number's end.
                vNumStr += ",";
                //首先处理符号
                string ConpareNumberString = "";
                // Picks the first operator from ComparisonOperators that appears anywhere in the
                // string, so "<>" is found before "<" or ">".
                for (int i = 0; i < ComparisonOperators.Count; i++)
                {
                    if (vNumStr.Contains(ComparisonOperators[i]))
                    {
                        ConpareNumberString = ComparisonOperators[i];
                        break;
                    }
                }
                while (ConpareNumberString != "")
                {
                    // The operand runs from just after the operator to the next comma. In
                    // "2,3,4,>8," the operator ">" is at 6, so start is 7 and end is 8, and the
                    // operand is "8".
                    int start = vNumStr.IndexOf(ConpareNumberString) + ConpareNumberString.Length;
                    int end = vNumStr.IndexOf(',', start);
                    // An operator followed directly by a comma or only spaces stops the scan. The
                    // operator text then stays in the string and makes Convert.ToInt32 below throw
                    // FormatException.
                    if (end > start)
                    {
                        string TempString = vNumStr.Substring(start, end - start).Trim();
                        if (TempString == "")
                        {
                            break;
                        }
                        //需要注意的是，这里要计算该符号对应的数字，而不是简单的将其加入到串中（比如<，那么就是从第一个开始知道这个数字为止）
                        int CompareNumber = int.Parse(TempString);
                        // Expansions are clipped to 1..vTotal, except "=", which adds the number
                        // unchanged. With vTotal 10, "<3" adds 1,2, ">8" adds 9,10 and "<>4" adds
                        // every number from 1 to 10 except 4.
                        switch (ConpareNumberString)
                        {
                            case "=":
                                Result2.Add(CompareNumber);
                                break;
                            case "<=":
                                for (int i = 1; i <= CompareNumber; i++)
                                {
                                    if (i <= vTotal)
                                    {
                                        Result2.Add(i);
                                    }
                                }
                                break;
                            case "<":
                                for (int i = 1; i < CompareNumber; i++)
                                {
                                    if (i <= vTotal)
                                    {
                                        Result2.Add(i);
                                    }
                                }
                                break;
                            case ">=":
                                for (int i = CompareNumber; i <= vTotal; i++)
                                {
                                    Result2.Add(i);
                                }
                                break;
                            case ">":
                                for (int i = CompareNumber + 1; i <= vTotal; i++)
                                {
                                    Result2.Add(i);
                                }
                                break;
                            case "<>":
                                for (int i = 1; i <= vTotal; i++)
                                {
                                    if (i != CompareNumber)
                                    {
                                        Result2.Add(i);
                                    }
                                }
                                break;
                        }
                        // Removes the operator, its operand and the following comma. "2,3,4,>8,"
                        // becomes "2,3,4,", and the loop then looks for the next operator.
                        vNumStr = vNumStr.Substring(0, start - ConpareNumberString.Length) + vNumStr.Substring(end + 1);
                        ConpareNumberString = "";
                        for (int i = 0; i < ComparisonOperators.Count; i++)
                        {
                            if (vNumStr.Contains(ComparisonOperators[i]))
                            {
                                ConpareNumberString = ComparisonOperators[i];
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // What remains is plain numbers; empty entries are skipped and any other leftover
                // text throws FormatException.
                string[] Temp1 = vNumStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                vRes = new List<int>();
                for (int i = 0; i < Temp1.Length; i++)
                {
                    vRes.Add(Convert.ToInt32(Temp1[i]));
                }
                #endregion
                //最后加上<、>、<=、>=、<>的结果
                for (int i = 0; i < Result2.Count; i++)
                {
                    // Operator results are merged without duplicates, but repeated plain numbers
                    // such as "2,2" stay duplicated. "2-4,>8" with vTotal 10 ends as 2,3,4,9,10.
                    if (!vRes.Contains(Result2[i])) vRes.Add(Result2[i]);
                }
            }
            // After sorting, any value above vTotal sets Invalid to true. Invalid is never set to
            // false here, so the caller must initialise it. The list is still returned in full.
            vRes.Sort();
            for (int i = 0; i < vRes.Count; i++)
            {
                if (vRes[i] > vTotal)
                {
                    Invalid = true;
                    break;
                }
            }
            return vRes;
        }

        /// <summary>
        /// Maps Chinese traditional font-size names to point sizes, for example "小四" to 12 and "五号"
        /// to 10.5; built once on first access.
        /// </summary>
        private static Dictionary<string, float> m_FontDictionary;
        public static Dictionary<string, float> FontDictionary
        {
            get
            {
                if (m_FontDictionary == null)
                {
                    m_FontDictionary = new Dictionary<string, float>();
                    m_FontDictionary.Add("初号", 42F);
                    m_FontDictionary.Add("小初", 36F);
                    m_FontDictionary.Add("一号", 26F);
                    m_FontDictionary.Add("小一", 24F);
                    m_FontDictionary.Add("二号", 22F);
                    m_FontDictionary.Add("小二", 18F);
                    m_FontDictionary.Add("三号", 16F);
                    m_FontDictionary.Add("小三", 15F);
                    m_FontDictionary.Add("四号", 14F);
                    m_FontDictionary.Add("小四", 12F);
                    m_FontDictionary.Add("五号", 10.5F);
                    m_FontDictionary.Add("小五", 9F);
                    m_FontDictionary.Add("六号", 7.5F);
                    m_FontDictionary.Add("小六", 6.5F);
                    m_FontDictionary.Add("七号", 5.5F);
                    m_FontDictionary.Add("八号", 5F);
                }
                return m_FontDictionary;
            }
        }

        /// <summary>
        /// 比较大小
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="vCompareString"></param>
        /// <returns></returns>
        public static bool CompareNumber(byte SourceValue, string TargetVauleString)
        {
            // Finds the operator the same way GetNumByString does, so "<=200" yields "<=" rather
            // than "<" or "=".
            string sign = "";//设计对比的符号类型
            for (int i = 0; i < PPTHelper.ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(PPTHelper.ComparisonOperators[i]))
                {
                    sign = PPTHelper.ComparisonOperators[i];
                    break;
                }
            }
            if (sign != "")
            {
                // Replace removes every occurrence of the operator, not only the leading one.
                TargetVauleString = TargetVauleString.Replace(sign, "");
            }
            // byte.Parse throws FormatException for leftover non-numeric text and
            // OverflowException above 255.
            byte TargetValue = byte.Parse(TargetVauleString);
            // No operator or "=" means equality. For example, SourceValue 200 with "<=200" returns
            // true and with "<200" returns false.
            if (sign == "" || sign == "=")
            {
                if (SourceValue.CompareTo(TargetValue) != 0)
                {
                    return false;
                }
            }
            else
            {
                switch (sign)
                {
                    case "<":
                        if (SourceValue >= TargetValue)
                        {
                            return false;
                        }
                        break;
                    case "<=":
                        if (SourceValue > TargetValue)
                        {
                            return false;
                        }
                        break;
                    case ">":
                        if (SourceValue <= TargetValue)
                        {
                            return false;
                        }
                        break;
                    case ">=":
                        if (SourceValue < TargetValue)
                        {
                            return false;
                        }
                        break;
                    case "<>":
                        if (SourceValue == TargetValue)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Same operator handling as the byte overload, but with int range; each branch returns
        /// false only when the condition fails, and the method returns true otherwise.
        /// </summary>
        public static bool CompareNumber(int SourceValue, string TargetVauleString)
        {
            string sign = "";//设计对比的符号类型
            for (int i = 0; i < PPTHelper.ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(PPTHelper.ComparisonOperators[i]))
                {
                    sign = PPTHelper.ComparisonOperators[i];
                    break;
                }
            }
            if (sign != "")
            {
                TargetVauleString = TargetVauleString.Replace(sign, "");
            }
            int TargetValue = int.Parse(TargetVauleString);
            if (sign == "" || sign == "=")
            {
                if (SourceValue.CompareTo(TargetValue) != 0)
                {
                    return false;
                }
            }
            else
            {
                switch (sign)
                {
                    case "<":
                        if (SourceValue >= TargetValue)
                        {
                            return false;
                        }
                        break;
                    case "<=":
                        if (SourceValue > TargetValue)
                        {
                            return false;
                        }
                        break;
                    case ">":
                        if (SourceValue <= TargetValue)
                        {
                            return false;
                        }
                        break;
                    case ">=":
                        if (SourceValue < TargetValue)
                        {
                            return false;
                        }
                        break;
                    case "<>":
                        if (SourceValue == TargetValue)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 比较缩进
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="vCompareString"></param>
        /// <returns></returns>
        public static bool CompareNumber(float SourceValue, string TargetVauleString)
        {
            int SourceIntValue = 0;
            int TargetIntValue = 0;

             // A leading "=" is dropped first so "=1.5" takes the no-operator equality path. The
             // switch below has no case for "=".
             if(TargetVauleString.StartsWith("="))
            {
                TargetVauleString = TargetVauleString.Substring(1).Trim();
            }

            string sign = "";//设计对比的符号类型
            for (int i = 0; i < PPTHelper.ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(PPTHelper.ComparisonOperators[i]))
                {
                    sign = PPTHelper.ComparisonOperators[i];
                    break;
                }
            }
            if (sign != "")
            {
                TargetVauleString = TargetVauleString.Replace(sign, "");
            }
            // Both values are scaled to integers by formatting with four decimals and removing the
            // point. For example 1.25 becomes "1.2500", which is 12500. Magnitudes too large for
            // int after scaling make Convert.ToInt32 throw OverflowException.
            SourceIntValue = Convert.ToInt32(SourceValue.ToString("F4").Replace(".", ""));
            TargetIntValue = Convert.ToInt32(float.Parse(TargetVauleString).ToString("F4").Replace(".", ""));
            // Values within 70 scaled units, about 0.007, are treated as equal. Source 1.25
            // against "1.256" differs by 60, so equality holds and "<1.256" is false.
            if (Math.Abs(SourceIntValue - TargetIntValue) <= 70)
            {
                TargetIntValue = SourceIntValue;
            }

            if (sign == "")
            {
                if (SourceIntValue != TargetIntValue)
                {
                    return false;
                }
            }
            else
            {
                switch (sign)
                {
                    case "<":
                        if (SourceIntValue >= TargetIntValue)
                        {
                            return false;
                        }
                        break;
                    case "<=":
                        if (SourceIntValue > TargetIntValue)
                        {
                            return false;
                        }
                        break;
                    case ">":
                        if (SourceIntValue <= TargetIntValue)
                        {
                            return false;
                        }
                        break;
                    case ">=":
                        if (SourceIntValue < TargetIntValue)
                        {
                            return false;
                        }
                        break;
                    case "<>":
                        if (SourceIntValue == TargetIntValue)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 比较颜色
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="vCompareString"></param>
        /// <returns></returns>
        public static bool CompareColor(int RGB, string RGBString)
        {
            // ColorTranslator.FromWin32 reads the int as a Win32 COLORREF with red in the low
            // byte, then defers to the Color overload.
            return CompareColor(ColorTranslator.FromWin32(RGB), RGBString);

        }

        /// <summary>
        /// 比较颜色
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="vCompareString"></param>
        /// <returns></returns>
        public static bool CompareColor(System.Drawing.Color sColor, string RGBString)
        {
            // When the string starts with "=", every "=" in it is removed, including those inside
            // "<=" or ">=".
            if (RGBString.StartsWith("="))
            {
                RGBString = RGBString.Replace("=", "");
            }
            // Channel order R, G, B matches the order of the comma-separated parts, so
            // "255,<10,>=0" tests red equal to 255, green below 10 and blue at least 0.
            byte[] TargetArray = new byte[] { sColor.R, sColor.G, sColor.B };
            if (!RGBString.Contains(','))
            {
                return false;
            }
            string[] Temp = RGBString.Split(new char[] { ',' });
            // Exactly three parts are required; any other count returns false without throwing.
            if (Temp.Length != 3)
            {
                return false;
            }
            
            // Each part goes through the byte CompareNumber, so a part that is not a valid byte
            // throws instead of returning false.
            for (int i = 0; i < Temp.Length; i++)
            {
                if(!CompareNumber(TargetArray[i],Temp[i]))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 比较两张图片的值是否一致
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool CompareImage(Image a, Image b)
        {
            // Both images must be Bitmap instances; otherwise the as-casts give null and GetPixel
            // throws NullReferenceException.
            Bitmap formerBitmap = a as Bitmap;
            Bitmap laterBitmap = b as Bitmap;
            if (a.Width != b.Width || a.Height != b.Height)
            {
                return false;
            }
            // Compares pixel by pixel, column by column, and returns false at the first
            // difference.
            for (int i = 0; i < a.Width; i++)
            {
                for (int j = 0; j < a.Height; j++)
                {
                    if (formerBitmap.GetPixel(i, j) != laterBitmap.GetPixel(i, j))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取已经经过的时间
        /// </summary>
        /// <param name="vStartTime"></param>
        /// <returns></returns>
        public static string GetElapsedTime(DateTime vStartTime)
        {
            // Below 60 seconds the result is seconds with one decimal; otherwise it is minutes, so
            // 90 seconds gives "1.5 分钟".
            TimeSpan ElaspeTimeSpan = DateTime.Now.Subtract(vStartTime);
            if (ElaspeTimeSpan.TotalSeconds < 60)
            {
                return ElaspeTimeSpan.TotalSeconds.ToString("F1") + " 秒"; ;
            }
            else
            {
                return ElaspeTimeSpan.TotalMinutes.ToString("F1") + " 分钟";
            }
        }

        /// <summary>
        /// Maps Chinese SmartArt category labels to uppercase English keywords; built once on first
        /// access.
        /// </summary>
        private static Dictionary<string, string> m_SmartArtCategory;
        public static Dictionary<string, string> SmartArtCategory
        {
            get
            {
                if (m_SmartArtCategory == null)
                {
                    m_SmartArtCategory = new Dictionary<string, string>();
                    m_SmartArtCategory.Add("列表", "LIST");
                    m_SmartArtCategory.Add("流程", "PROCESS");
                    m_SmartArtCategory.Add("循环", "CYCLE");
                    m_SmartArtCategory.Add("层次结构", "HIERARCHY");
                    m_SmartArtCategory.Add("关系", "RELATIONSHIP");
                    m_SmartArtCategory.Add("矩阵", "MATRIX");
                    m_SmartArtCategory.Add("棱锥图", "PYRAMID");
                    m_SmartArtCategory.Add("图片", "PICTURE");
                }
                return m_SmartArtCategory;
            }
        }

        /// <summary>
        /// 检查当前日期，判定是否已超过有效期
        /// </summary>
        /// <returns></returns>
        public static bool TimeOut()
        {
            // Returns true once today is more than four whole days past a fixed date parsed with
            // Convert.ToDateTime. DateTime.Today is midnight, so the time of day has no effect.
            if (DateTime.Today.Subtract(Convert.ToDateTime("2013-12-02")).TotalDays > 4)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// One parsed rule block. Name, FileName, Weight, ErrorInfo and Attributes come from its header
    /// line; AdditionalAttributes holds its other lines, FullString holds its raw lines with
    /// markers, and SubAppointers is filled only for a MAX_APPOINTERS group.
    /// </summary>
    public class Appointer
    {
        public string Name = "";
        public double Weight = 0;
        /// <summary>
        /// Starts false and is not set by the parser.
        /// </summary>
        public bool Res = false;

        /// <summary>
        /// Assigned the parser's line buffer as a whole, not copied.
        /// </summary>
        public List<string> FullString = new List<string>();

        /// <summary>
        /// 引用文件
        /// </summary>
        public object FileName = "";

        public string NameString="";
        public string ErrorInfo = "";

        public List<string> Attributes = new List<string>();
        public List<string> AdditionalAttributes = new List<string>();
        /// <summary>
        /// Initialised so the parser and the weight pass can read Count without a null check.
        /// </summary>
        public List<Appointer> SubAppointers = new List<Appointer>();
    }
}
