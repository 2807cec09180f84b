/*
 * Grades answer workbooks against an answer key. Ping splits the key text in _AnsCont into
 * per-file segments and opens each named workbook under _TestPath in one Excel instance through
 * OpenExcel. It then runs each #B…#E check item through clsFunc, adding up item weights and earned
 * points. The points are scaled to _GetTotalScore, and the Excel process is killed afterwards,
 * including when an exception is caught. xlApp and xlB carry the current Excel objects between
 * Ping and OpenExcel. TestPath, AnsCont and GetTotalScore must be set before calling Ping.
 */
using System;

namespace SolmeZa
{
    using System.Runtime.InteropServices;
    using Microsoft.Office.Interop.Excel;
    using System.Diagnostics;
    [ComVisible(true)]
    [Guid("476BC077-CB7D-4E49-9D46-A48D90F54795"), ClassInterface(ClassInterfaceType.None)]
    public class ExcelGrading : ICSharpinterface
    {
         /// <summary>
         /// Used by KillSpecialExcel to map Excel's window handle to the id of the process that
         /// owns it.
         /// </summary>
         [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        public string _TestPath = "" ;
        public string TestPath
        {
            get { return _TestPath;  }
            set { _TestPath = value;  }
        }

        public string _AnsCont = "";
        public string AnsCont
        {
            get { return _AnsCont; }
            set { _AnsCont = value; }
        }

        public int _GetTotalScore;
        public int GetTotalScore 
        {
            get { return _GetTotalScore; }
            set { _GetTotalScore = value; }
        }

        ClsRegx ttR = new ClsRegx();
        /// <summary>
        /// Sum of the weights, the third |-separated field of each counted item, and the divisor of
        /// the final grade.
        /// </summary>
        int lTotalWeight;
        Microsoft.Office.Interop.Excel.Application xlApp = null;
        Microsoft.Office.Interop.Excel.Workbook xlB = null ;
        /// <summary>
        /// Collects the non-numeric results returned by checks, each followed by "\r", for the
        /// caller to show.
        /// </summary>
        public string _ShowErr = "";
        public string ShowErr
        {
            get { return _ShowErr; }
            set { _ShowErr = value; }
        } 
        clsFunc ttF = new clsFunc();

        /// <summary>
        /// Returns _GetTotalScore * earned points / total weight in integer arithmetic, for example
        /// 100 * 3 / 4 = 75, or 0 when no weight was found.
        /// </summary>
        public int Ping()
        {
            long n = 0;
            long i = 0;

            string[] t, ss1;

            long nn, ii;
            string[] arrspSF;
            string S1 = "";
            string S2 = "";
            Object result;
            int lScore = 0;
            try
            {
                
                S2 = _AnsCont;

                // Because matching ignores case, every marker is doubled. The closing #file
                // consumed by one match is then a twin, and the next marker stays for the next
                // segment. The appended #file closes the last segment.
                S2 = ttR.RegxRep(S2, "#File", "#File#File");       //复杂多文件正则
                arrspSF = ttR.RegxGetInfo2Arr(S2+"#file", "(#file[\\s\\S]+?)#file");    //对于正确答案拆分为多个文件的要素信息数组

                i = arrspSF.Length;
                // A single Excel instance serves all files, and OpenExcel needs it to exist before
                // its first call.
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                for (int li = 0; li < i; li++)
                {

                    // A missing workbook earns no points, but its weights are still added, so it
                    // lowers the grade rather than being skipped.
                    if (OpenExcel(arrspSF[li]) == false) 
                    {
                        // Each #MAX…#ENDMAX block holds alternative #B…#E items, and only the
                        // first item's weight counts for the block.
                        t = ttR.RegxGetInfo2Arr(arrspSF[li], "#MAX[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#ENDMAX");
                        n = t.Length;

                        if (t[0] != "")
                        {
                           
                            for (int j = 0; j < n; j++)
                            {                                
                                S2 = t[j];
                                ss1 = ttR.RegxGetInfo2Arr(S2, "#B[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#E");
                                nn = ss1.Length;
                                // The appended | ends the last field so that the weight in field 2
                                // is captured. For example, "fn|x|3" gives {"fn","x","3"}.
                                string[] temp1 = ttR.RegxGetInfo2Arr(ss1[0]+"|", "([\\s\\S]+?)\\|");
                                lTotalWeight += Convert.ToInt32(temp1[2]);
                            }
                        }
                        // These are the items outside #MAX blocks. The blocks are stripped first
                        // so their items are not counted twice, and each remaining item adds its
                        // own weight.
                        ss1 = ttR.RegxGetInfo2Arr(ttR.RegxRep(arrspSF[li], "#MAX[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#ENDMAX", ""), "#B[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#E");
                        if (ss1[0] != "")
                        {
                            nn = ss1.Length;
                            for (int j = 0; j < nn; j++)
                            {
                                // No | is appended here, so field 2 is captured only when a |
                                // follows the weight in the item text.
                                string[] temp2 = ttR.RegxGetInfo2Arr(ss1[j], "([\\s\\S]+?)\\|");
                                lTotalWeight += Convert.ToInt32(temp2[2]);
                            }
                        }
                        
                    }
                    else 
                    {
                        t = ttR.RegxGetInfo2Arr(arrspSF[li], "#MAX[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#ENDMAX");
                        n = t.Length;
                        if (t[0] != "")
                        {
                            for (int j = 0; j < n; j++)
                            { 
                                
                                S2 = t[j];
                           
                                ss1 = ttR.RegxGetInfo2Arr(S2, "#B[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#E");
                                nn = ss1.Length;
                                string[] temp2 = ttR.RegxGetInfo2Arr(ss1[0] + "|", "([\\s\\S]+?)\\|");
                                lTotalWeight += Convert.ToInt32(temp2[2]);
                                bool bFlag = false;
                                // Alternatives are tried in order. The first numeric result
                                // becomes the block's score, and later alternatives are not run.
                                for (int ll = 0; ll < nn; ll++)
                                {
                                    bFlag = false ;
                                    // Field 0 of the item names the check, and the whole item text
                                    // is passed along with it.
                                    S1 = ttR.RegxGetInfo2Str(ss1[ll], "([\\s\\S]+?)\\|", 1);
                                 
                                    ttF.CallName(S1, ss1[ll]);

                                    result = ttF.RetrnValue;
                                    if (isNumeric(result.ToString()))
                                    {
                                       lScore += Convert.ToInt32(result)  ;
                                       bFlag = true;
                                       break;
                                    }
                                   
                                }
                                   
                                // When no alternative produced a number, only the result of the
                                // last one tried is logged.
                                if (!bFlag)
                                {
                                    _ShowErr =_ShowErr + ttF.RetrnValue.ToString() + "\r";
                                }
                                      
                            }
                        }
                        ss1 = ttR.RegxGetInfo2Arr(ttR.RegxRep(arrspSF[li], "#MAX[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#ENDMAX", ""), "#B[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#E");
                        if (ss1[0] != "")
                        {
                            nn = ss1.Length;
                            for (int j = 0; j < nn; j++)
                            {
                                S1 = ttR.RegxGetInfo2Str(ss1[j], "([\\s\\S]+?)\\|", 1);
                                string[] temp2 = ttR.RegxGetInfo2Arr(ss1[j], "([\\s\\S]+?)\\|");
                                lTotalWeight += Convert.ToInt32(temp2[2]);
                                // The result is read only when CallName returns true. A numeric
                                // result adds to the score, and anything else is logged.
                                if (ttF.CallName(S1, ss1[j]))
                                {
                                    result = ttF.RetrnValue;
                                    if (isNumeric(result.ToString()))
                                    {
                                        lScore += Convert.ToInt32(result);
                                    }
                                    else
                                    {
                                        _ShowErr = _ShowErr + result.ToString() + "\r";
                                    }
                                }
                            }
                        }

                        // Closing without saving leaves the submitted file as it was before the
                        // next segment opens another workbook into xlB.
                        xlB.Close(false, Type.Missing, Type.Missing);
                    }
                }
                KillSpecialExcel(xlApp);
                if (lTotalWeight == 0)
                {
                    return 0;
                }
                else
                {
                    return _GetTotalScore * lScore / lTotalWeight;
                }
                
            }
            catch
            {
                // Any exception, for example a weight field that is not an integer, ends grading
                // early. Excel is still killed, and the points and weights gathered so far give
                // the grade.
                KillSpecialExcel(xlApp);
                if (lTotalWeight == 0)
                {
                    return 0;
                }
                else
                {
                    return _GetTotalScore * lScore / lTotalWeight;
                }
            }
        }

        /// <summary>
        /// Accepts an optional leading + or -, digits as judged by char.IsNumber, and at most one
        /// dot, and it needs at least one digit. After trimming, strings longer than 21 characters
        /// are rejected. Examples: "-3.5" is true, while ".", "+" and "1.2.3" are false.
        /// </summary>
        public bool isNumeric(string inString)
        {
            inString = inString.Trim();
        bool hasone = false;
        bool hasOneDot = false;
        for (int i = 0; i < inString.Length; i++)
        {
          if (char.IsNumber(inString[i])==true)
            {
                hasone = true;
            }
            else if(inString[i].ToString()==".")
            {
                if (hasOneDot == true)
                {
                    return false;
                }
                else
                {
                    hasOneDot = true;
                }
            }
            else if (i == 0)
            {
                if (inString[i].ToString() == "+")
                {
                    continue;
                }
                else if (inString[i].ToString() == "-")
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            if (i > 20)
            {
                return false;
            }
        }
        return hasone;
    }

        /// <summary>
        /// 打开Excel
        /// </summary>
        /// <param name="sSFstr">截取文件路径</param>
        /// <returns>false:文件不存在；true：已打开</returns>
        public bool OpenExcel(string sSFstr)
        {

            string S1 = "", S2 = "";


            // The relative path is the text between a #File line and the next line starting with
            // #B or #M, matched without regard to case.
            S1 = ttR.RegxGetInfo2Str(sSFstr, "#File[\\n\\r]+([\\s\\S]+?)[\\n\\r]+#[BM]", 1).Trim();
            S2 = _TestPath + "\\" + S1;
            S2 = ttR.RegxRep(S2, "\\\\", "\\");                                            //替换反斜线
            // Line breaks are removed so that a captured path with stray newlines still joins into
            // one file name.
            S2 = ttR.RegxRep(S2, "[\n\r]", "");                                           //替换回车
            if (!System.IO.File.Exists(S2.Trim()) )
            {
                return false ;
            }
          
            // All optional arguments are left at Excel's defaults, and xlB is replaced. This
            // relies on xlApp having already been created by Ping.
            xlB = xlApp.Workbooks.Open(S2, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            // Handing the workbook to ttF is what lets the checks called from Ping read this file.
            ttF.xlBook = xlB;
            return true;
        
        }

        /// <summary>
        /// 杀死指定Excel进程
        /// </summary>
        /// <param name="xltApp">指定的excel的Application对象</param>
        public void KillSpecialExcel(_Application xltApp)
        {
            // Every exception is swallowed, for example when the process has already exited.
            try
            {
                if (xltApp != null)
                {

                    int id = 0;
                    // The process id is found from the Application's main window handle, and that
                    // process is killed instead of asking Excel to quit.
                    GetWindowThreadProcessId(new IntPtr(xltApp.Hwnd), out id);  //找到进程ID
                    Process myProcess = Process.GetProcessById(id);
                    myProcess.Kill();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
