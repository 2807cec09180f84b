/*
 * Static helpers for rule text and formatting checks. GetAppointersByAppointerText splits
 * marker-delimited rule lines into Appointer records, and GetNumByString expands number-set
 * expressions such as "2,7-9,>8" into sorted lists. The color and number tests check Word or GDI+
 * colors and small numbers against operator strings such as ">=200". Both GetNumByString and the
 * CompareNumber overloads rely on the lazily built ComparisonOperators list, whose order decides
 * which sign a piece of text is read as. Marker-pairing errors are reported through the static
 * LastError field rather than thrown, so a caller reads LastError after the call. Further lazily
 * built tables map Chinese font-size names, chart codes and SmartArt categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Wellazo.Windows;
using System.IO;
using System.Windows.Forms;
namespace PridaDex
{
    /// <summary>
    /// Every member is static, so the tables and LastError are shared by all callers in the
    /// process.
    /// </summary>
    public class DratetraWordHelper
    {


        /// <summary>
        /// Backing fields for the four table properties below; each stays null until its property
        /// is first read, which fills it once and then keeps returning the same instance.
        /// </summary>
        private static List<string> m_ComparisonOperators;
        private static Dictionary<string, float> m_FontDictionary;
        private static Dictionary<string, XlChartType> m_OfficeChartTypes;
        private static Dictionary<string, string> m_SmartArtCategory;


      

        /// <summary>
        /// Opens a file through the Win32 _lopen call and returns the handle, or HFILE_ERROR when
        /// the open fails.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "_lopen")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        /// <summary>
        /// Holds the message of the last marker error from GetAppointersByAppointerText; since it
        /// is static, each call's message replaces the previous one for everyone.
        /// </summary>
        public static string LastError = "";

        /// <summary>
        /// OR-ed together, these flags give 0x42: read/write access while denying nothing to
        /// others, so a conflicting open held elsewhere makes the call fail.
        /// </summary>
        public static int OF_READWRITE = 2;
        public static int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// The value _lopen returns on failure; it is compared by IntPtr equality.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        /// <summary>
        /// Returns true when the file cannot be opened for read/write with full sharing. Any
        /// failure to open counts as in use, including a missing file, in both the native branch
        /// and the stream branch.
        /// </summary>
        public static bool IsFileInUse(string vFileName)
        {

            IntPtr vHandle;
            try
            {
                // DllNotFoundException derives from TypeLoadException, so the catch below also
                // receives the case where kernel32.dll cannot be loaded.
                vHandle = _lopen(vFileName, OF_READWRITE | OF_SHARE_DENY_NONE);
            }
            catch (TypeLoadException)
            {
                // Without kernel32 (Mono on Linux) the same read/write, share-everything open is
                // tried through a file stream.
                try
                {
                    File.Open(vFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite).Dispose();
                    // The stream is disposed at once, so the test leaves no handle open.
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }
            }

            if (vHandle == HFILE_ERROR)
            {
                return true;
            }
            else
            {
                // The test handle is released right away, so the check itself leaves the file
                // untouched.
                Wellazo.Windows.SDKs.NativeMethods.CloseHandle(vHandle);
                return false;
            }
        }

     

        /// <summary>
        /// Reads rule lines in two passes. The first pass checks that #MAX/#ENDMAX and #B/#E
        /// markers alternate without a marker of the same kind nesting; the second pass builds the
        /// records. On a marker error, LastError gets the 1-based line number and the records built
        /// so far are returned, which is an empty list during pass one. Each line is trimmed and
        /// written back into the caller's vAppointerList.
        /// </summary>
        public static List<Appointer> GetAppointersByAppointerText(List<string> vAppointerList, string FolderPath)
        {


            try
            {
                // A bad marker of an earlier key must not fail this one.
                LastError = "";
                List<Appointer> m_Appointers = new List<Appointer>();
                // These hold the records being built. Lines before the first #B go into this
                // initial record, which #B then replaces.
                Appointer m_RootAppointer = new Appointer();
                Appointer m_MaxAppointer=new Appointer ();
                List<string> m_TempList = new List<string>();
                bool m_InAppointSet = false;
                bool m_InMaxAppointSet=false ;
                // This pass only validates. Each of the following stops the method: a second #MAX
                // before #ENDMAX, an #ENDMAX with no open #MAX, and the same two cases for #B and
                // #E.
                for (int k=0;k<vAppointerList.Count;k++)
                {
                    vAppointerList[k] =vAppointerList[k].Trim() ;
                    // #MAX and #B are tested ignoring case, while #ENDMAX and #E in this pass are
                    // matched exactly as written.
                    if (vAppointerList[k].ToUpper()== "#MAX")
                    {
                        if (m_InMaxAppointSet==false)
                        {
                            m_InMaxAppointSet = true; 
                        }
                        else
                        {
                            // k + 1 turns the zero-based index into the line number a user sees;
                            // for example, a stray #E as the third line reports 3.
                            LastError = "不合法的约定开始标记：#MAX, 行数" + (k + 1).ToString();
                            return m_Appointers;
                        }
                    }
                    else if (vAppointerList[k] == "#ENDMAX")
                    {
                        if (m_InMaxAppointSet )
                        {
                            m_InMaxAppointSet = false;
                        }
                        else
                        {
                            LastError = "不合法的约定结束标记：#ENDMAX, 行数" + (k + 1).ToString();
                            return m_Appointers;
                        }
                    }
                    else if (vAppointerList[k].ToUpper() == "#B")
                    {
                        if (m_InAppointSet == false)
                        {
                            m_InAppointSet = true;
                        }
                        else
                        {
                            LastError = "不合法的约定开始标记：#B, 行数" + (k + 1).ToString();
                            return m_Appointers;
                        }

                    }
                    else if (vAppointerList[k] == "#E")
                    {
                        if (m_InAppointSet == true)
                        {
                        
                            m_InAppointSet = false;   
                        }
                        else
                        {
                            LastError = "不合法的约定结束标记：#E, 行数" + (k + 1).ToString();
                            return m_Appointers;
                        }
                    }
                   
                }
                // In pass two, m_InAppointSet means that the current block's header line has been
                // read, so both flags start over as false.
                m_InAppointSet = false;
                m_InMaxAppointSet = false;

                for (int k = 0; k < vAppointerList.Count; k++)
                {
                    vAppointerList[k] = vAppointerList[k].Trim();

                    // Every line, markers included, is buffered until the next #E or #ENDMAX,
                    // which stores the buffer as FullString and starts a new one. The first block
                    // after #MAX therefore also carries the #MAX line.
                    m_TempList.Add(vAppointerList[k]);
                    if (vAppointerList[k].ToUpper() == "#MAX")
                    {
                        // A group record gathers the blocks between #MAX and #ENDMAX as
                        // SubAppointers and is added to the result only at #ENDMAX.
                        m_MaxAppointer = new Appointer();
                        m_MaxAppointer.Name = "MAX_APPOINTERS";
                        m_InMaxAppointSet = true; 
                    }
                    else if (vAppointerList[k].ToUpper() == "#ENDMAX")
                    {
                        m_InMaxAppointSet = false;
                        m_MaxAppointer.FullString = m_TempList;
                        // The group's FullString holds only the lines since the last #E, typically
                        // just the #ENDMAX line, because each #E inside the group flushes the
                        // buffer.
                        m_Appointers.Add(m_MaxAppointer);
                        m_TempList = new List<string>();
                    }
                    else if (vAppointerList[k].ToUpper() == "#B")
                    {
                        // #B starts a fresh record and clears the header flag, so the next line
                        // containing '|' is taken as this block's header.
                        m_RootAppointer = new Appointer();
                        m_InAppointSet = false;
                    }
                    else if (vAppointerList[k].Contains("|") && m_InAppointSet==false )
                    {
                        string[] m_StrArray = vAppointerList[k].Split('|');
                        m_InAppointSet = true;
                        m_RootAppointer.NameString = vAppointerList[k];
                        m_RootAppointer.Name = m_StrArray[0].Trim();
                        // FolderPath is joined by plain concatenation, so it must already end with
                        // a path separator for the file name to land inside that folder.
                        m_RootAppointer.FileName = FolderPath + m_StrArray[1].Trim();
                        m_RootAppointer.Weight = Convert.ToSingle(m_StrArray[2].Trim());
                        m_RootAppointer.ErrorInfo = m_StrArray[3].Trim();
                        // Fields from the fifth onward become Attributes; for "A|f.docx|2|msg|x|y"
                        // they are x and y.
                        for (int i = 4; i < m_StrArray.Length; i++)
                        {
                            m_RootAppointer.Attributes.Add(m_StrArray[i].Trim());
                        }
                    }
                    else if (vAppointerList[k].ToUpper() == "#E")
                    {
                        // The finished block goes into the open #MAX group if there is one;
                        // otherwise it goes straight into the result list.
                        m_RootAppointer.FullString = m_TempList;
                        if (m_InMaxAppointSet)
                        {
                            m_MaxAppointer.SubAppointers.Add(m_RootAppointer);
                        }
                        else
                        {
                            m_Appointers.Add(m_RootAppointer);
                        }

                        m_TempList = new List<string>();
                    }
                    else
                    {
                        // Any other line, including later lines with '|' once the header is read,
                        // is kept as an additional attribute of the current record.
                        m_RootAppointer.AdditionalAttributes.Add(vAppointerList[k]);
                    }

                }

                // A group record has no header line of its own, so it takes its weight from its
                // first sub-record; for example, subs weighted 2 and 5 give the group 2.
                for (int k = 0; k < m_Appointers.Count; k++)
                {
                    if (m_Appointers[k].SubAppointers.Count > 0)
                    {
                        m_Appointers[k].Weight = m_Appointers[k].SubAppointers[0].Weight;
                    }

                }

                return m_Appointers;
            }
            catch (Exception ex)
            {
                // Parse failures are passed on to the caller as exceptions; LastError is not set
                // for them.
                throw ex;
            }
        }





        /// <summary>
        /// 根据<2,3,7-9,>3,!=5,<>4-5>0,=3>  返回到数值集合
        /// </summary>
        /// <param name="vNumStr"></param>
        /// <param name="vTotal"></param>
        /// <returns></returns>

        public static List<int> GetNumByString(string vNumStr, int vTotal, ref bool Invalid)
        {

            
            // Ranges a-b are first expanded in place into plain numbers. Each operator term is
            // then turned into values between 1 and vTotal and cut from the text. Finally, the
            // plain numbers left are parsed and the operator values are added where not already
            // present. Invalid is only ever set to true, when a value exceeds vTotal; the caller
            // supplies its starting value.
            List<int> m_ReturnValue=null;
            List<int> m_ReturnValue2 = new List<int>();
            vNumStr = vNumStr.Trim();
            // An empty or "0" string yields the single value 0 and skips parsing, though the
            // vTotal check at the end still runs.
            if (vNumStr == "0" || vNumStr=="")
            {
                m_ReturnValue = new List<int>();
                m_ReturnValue.Add(0);

            }
            else
            {
                if (vNumStr.Substring(vNumStr.Length - 1) == ",")
                {
                    vNumStr = vNumStr.Substring(0,vNumStr.Length  - 1);
                }



                // Each round expands the first a-b range. For "2,7-9", BeginIndex is 2 (just after
                // the comma), EndIndex is 4 (the end of the text), Str1 is 7 and Str2 is 9, so the
                // text becomes "2,7,8,9".
                while (vNumStr.Contains('-'))
                {
                    // BeginIndex is where the range term starts: one past the last comma before
                    // it, or 0 when the range is the first term.
                    int BeginIndex =vNumStr.Substring(0,vNumStr.IndexOf('-') - 1).LastIndexOf(',') + 1;
                    int EndIndex =0 ;


                    // EndIndex is the last character of the range's upper number, which ends
                    // either at the next comma or at the end of the text.
                    if (vNumStr.IndexOf (',',vNumStr.IndexOf ('-')+1 )<0  )
                    {
                        EndIndex = vNumStr.Length - 1;
                    }
                    else
                    {
                        EndIndex = vNumStr.IndexOf(',', vNumStr.IndexOf('-') + 1) - 1;
                    }
                    
                    int Str1 = Convert.ToInt32(vNumStr.Substring  (BeginIndex,vNumStr.IndexOf ('-')-BeginIndex ));
                    int Str2 =Convert.ToInt32 (vNumStr.Substring (vNumStr.IndexOf ('-')+1 , EndIndex-vNumStr.IndexOf('-')));
                    string strTemp = "";
                    // The range is inclusive at both ends.
                    for (int i = Str1; i <=Str2; i++)
                    {
                        strTemp += i.ToString() + ",";

                    }
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);

                    // The range term is replaced by its expansion, so the loop ends once no '-'
                    // remains in the text.
                    vNumStr = vNumStr.Substring(0, BeginIndex) + strTemp + vNumStr.Substring(EndIndex + 1);

                }
                // A closing comma gives every term, the last one included, a terminating comma for
                // the IndexOf search below.
                vNumStr = vNumStr + ",";
                // Each round handles the first operator term found, in ComparisonOperators order,
                // and deletes it from the text; the loop ends when no sign is left.
                while (ComparisonOperators.Count > 0)
                {

                    string CompareSign = "";
                    // Because signs are tried in list order, all "<=" terms are handled before any
                    // "<" or "=" term.
                    for (int i = 0; i < ComparisonOperators.Count; i++)
                    {
                        if (vNumStr.Contains(ComparisonOperators[i]))
                        {
                            CompareSign = ComparisonOperators[i];
                            break;
                        }
                    }
                    if (CompareSign == "")
                    {
                        break;
                    }
                    else
                    {
                        // IndexOf takes the first occurrence of the sign in the text; its number
                        // runs from just after the sign to the next comma.
                        int BeginIndex = vNumStr.IndexOf(CompareSign) + CompareSign.Length;
                        int EndIndex = vNumStr.IndexOf(',', BeginIndex);
                        // A sign with nothing between it and the next comma ends operator
                        // handling.
                        if (EndIndex <= BeginIndex)
                        {
                            break;
                        }
                        string strTemp = vNumStr.Substring(BeginIndex, EndIndex - BeginIndex).Trim();
                        if (strTemp == "")
                        {
                            break;
                        }
                        int num = int.Parse(strTemp);
                        // "=" adds its number as a single value, the same as a plain number.
                        switch (CompareSign)
                        {
                            case "=":
                                m_ReturnValue2.Add(num);
                                break;
                            // "<=" and "<" count up from 1 and stop at vTotal; for example, "<=4"
                            // with vTotal 3 gives 1, 2 and 3.
                            case "<=":
                                for (int i = 1; i <= num; i++)
                                {
                                    if (i > vTotal) { break; }
                                    m_ReturnValue2.Add(i);
                                }
                                break;
                            case "<":
                                for (int i = 1; i < num; i++)
                                {
                                    if (i > vTotal) { break; }
                                    m_ReturnValue2.Add(i);
                                }
                                break;
                            // ">=" and ">" count up to vTotal; for example, ">8" gives 9 and 10
                            // with vTotal 10, and nothing with vTotal 8.
                            case ">=":
                                for (int i = num; i <= vTotal; i++)
                                {
                                    m_ReturnValue2.Add(i);
                                }
                                break;
                            case ">":
                                for (int i = num + 1; i <= vTotal; i++)
                                {
                                    m_ReturnValue2.Add(i);
                                }
                                break;
                            // "<>" gives every value from 1 to vTotal except num; for example,
                            // "<>2" with vTotal 4 gives 1, 3 and 4.
                            case "<>":
                                for (int i = 1; i <= vTotal; i++)
                                {
                                    if (i != num)
                                    {
                                        m_ReturnValue2.Add(i);
                                    }
                                }
                                break;
                        }
                        // The sign, its number and the comma after it are cut out; for example,
                        // "2,>8,9," becomes "2,9,".
                        vNumStr = vNumStr.Substring(0, BeginIndex - CompareSign.Length) + vNumStr.Substring(EndIndex + 1);

                    }
                }


                // Only plain numbers remain here; empty entries left by doubled or trailing commas
                // are dropped.
                String[] m_StrArray = vNumStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                m_ReturnValue = new List<int>();

                for (int i = 0; i < m_StrArray.Length; i++)
                {
                    m_ReturnValue.Add(Convert.ToInt32(m_StrArray[i]));

                }
                // Operator values are added only when not already present, so "9,>8" with vTotal
                // 10 gives 9 once.
                for (int i = 0; i < m_ReturnValue2.Count; i++)
                {
                    if (m_ReturnValue.Contains(m_ReturnValue2[i]) == false)
                    {
                        m_ReturnValue.Add(m_ReturnValue2[i]);
                    }
                }
            }
            // As a full example, "2,7-9,>8," with vTotal 10 becomes "2,7,8,9,>8,". The operator
            // step adds 9 and 10 and leaves "2,7,8,9,", and the sorted result is 2,7,8,9,10 with
            // Invalid untouched.
            m_ReturnValue.Sort();
            for(int i=0;i<m_ReturnValue .Count ;i++)
            {
                if (m_ReturnValue[i] > vTotal)
                {
                    Invalid = true;

                    break;
                }
            }
            return m_ReturnValue;
        }

        /// <summary>
        /// Parses "r,g,b" decimal channels and packs them as ToWin32 does, with red in the low
        /// byte; for example, "255,128,0" gives 0x0080FF. Fewer than three parts, or a channel
        /// outside 0–255, throws.
        /// </summary>
        public static Word.WdColor GetWdColorFromRGBString(string vRGB)
        {
            string[] m_StrArray=vRGB.Split (',');

            int r=int.Parse(m_StrArray[0]);
            int g=int.Parse (m_StrArray[1]);
            int b=int.Parse (m_StrArray[2]);
            return (Word.WdColor)System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(r, g, b));
 
        }


   
        /// <summary>
        /// Compares a Word color with an operator string. When CIndex is set, the value -16777216
        /// is compared as black. Other non-positive values are replaced by the entry for
        /// wdColorIndex in WordPing.WordColorIndex when one exists. In every other case, wdColor is
        /// read directly as a Win32 color.
        /// </summary>
        public static bool CompareColor(Word.WdColor wdColor, string RGBString, bool CIndex, Word.WdColorIndex wdColorIndex)
        {
           
             int C32Int= (int)wdColor;



            if (CIndex)
            {
                if (wdColor == (Word.WdColor)(-16777216))
                {
                    return CompareColor(Color.Black, RGBString);
                }

                else if ((int )wdColor <= 0)
                {
                    
                    if (WordPing.WordColorIndex.ContainsKey(wdColorIndex))
                    {
                        C32Int = WordPing.WordColorIndex[wdColorIndex];
                    }
               
                }
 

            }
            // FromWin32 reads the int with red in the low byte, green next and blue above it.
            Color sColor = System.Drawing.ColorTranslator.FromWin32(C32Int);
             

            return CompareColor(sColor, RGBString);
        }

        /// <summary>
        /// 颜色格式转换
        /// </summary>
        /// <param name="wdColor"></param>
        /// <returns></returns>
        public static Color ConvertColor(Word.WdColor wdColor)
        {
            // The value -16777216 is returned as black before the byte split below.
            if (wdColor == (Word.WdColor)(-16777216))
            {
                return Color.Black;
            }


            // For an int-based enum, GetHashCode yields its integer value. The hex text is padded
            // to six digits and split from the right, so the low byte becomes the first FromArgb
            // argument; for example, 0x0080FF gives "0080FF", then FF, 80 and 00, and finally
            // Color(255,128,0).
            int color = wdColor.GetHashCode();
            string hex = color.ToString("X").PadLeft(6, '0');
            string betaHex = hex.Substring(4, 2);
            string gammaHex = hex.Substring(2, 2);
            string alphaHex = hex.Substring(0, 2);

            byte beta = byte.Parse(betaHex, System.Globalization.NumberStyles.AllowHexSpecifier);
            byte gamma = byte.Parse(gammaHex, System.Globalization.NumberStyles.AllowHexSpecifier);
            byte alpha = byte.Parse(alphaHex, System.Globalization.NumberStyles.AllowHexSpecifier);

            return System.Drawing.Color.FromArgb(beta, gamma, alpha);

        }


        /// <summary>
        /// 颜色比较
        /// </summary>
        /// <param name="RGB"></param>
        /// <param name="RGBString"></param>
        /// <returns></returns>
        public static bool CompareColor(int RGB, string RGBString)
        {
            // Treats RGB as a Win32 color with red in the low byte, then defers to the Color
            // overload.
            return CompareColor(System.Drawing.ColorTranslator.FromWin32(RGB), RGBString);
        }


        /// <summary>
        /// RGBString holds three comma-separated channel tests for red, green and blue, led by "="
        /// (all three must pass) or "&lt;&gt;" (passes when any test fails). A string with no
        /// comma, or without exactly three parts, returns false. One with three parts and neither
        /// sign returns true without testing the channels.
        /// </summary>
        public static bool CompareColor(System.Drawing.Color sColor, string RGBString)
        {
            byte[] SourceArray ={ sColor.R,sColor.G ,sColor.B};

            if (!(RGBString.Contains(',')))
            {
                return false;
            }
            string CompareSign ="";
            // The sign is checked on the trimmed text and cut off, so only the channel tests are
            // split. For example, "=255,<10,>=0" leaves "255,<10,>=0", which Color(255,5,0)
            // passes.
            if (RGBString.Trim ().StartsWith   ("="))
            {
                CompareSign = "=";
                RGBString = RGBString.Trim().Substring(1);
            }
            else if (RGBString.Trim().StartsWith("<>"))
            {
                CompareSign = "<>";
                RGBString = RGBString.Trim().Substring(2);
            }
            string[] m_CompareArray = RGBString.Split(',');
            if (m_CompareArray.Length != 3)
            {
                return false;
            }
            if (CompareSign == "=")
            {
            
 
                    for (int i = 0; i < m_CompareArray.Length; i++)
                    {
                        if (!CompareNumber(SourceArray[i], m_CompareArray[i]))
                        {
                            return false;
                        }
                    }
        
            }

            else if (CompareSign == "<>")
            {
                // With "<>", the color passes as soon as one channel fails its test, and fails
                // only when all three pass.
                for (int i = 0; i < m_CompareArray.Length; i++)
                {
                    if (!CompareNumber(SourceArray[i], m_CompareArray[i]))
                    {
                        return true;
                    }
                }

                return false;

            }

            return true;


        }


        /// <summary>
        /// 数值比较
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="TargetVauleString"></param>
        /// <returns></returns>
        public static bool CompareNumber(byte SourceValue, string TargetVauleString)
        {
            // The first sign from ComparisonOperators found in the text decides the test, and
            // every occurrence of that sign is removed before the rest is parsed as a byte. For
            // example, ">=200" leaves 200 and passes for 200 through 255. Text that is not a
            // number from 0 to 255 after removal throws.
            string CompareSign = "";
            for (int i = 0; i < ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(ComparisonOperators[i]))
                {
                    CompareSign = ComparisonOperators[i];
                    break;
                }
            }
            if (CompareSign != "")
            {
                TargetVauleString = TargetVauleString.Replace(CompareSign, "");
            }
            byte TargetValue = byte.Parse(TargetVauleString);
            if (CompareSign == "")
            {
                if (SourceValue.CompareTo(TargetValue) != 0)
                {
                    return false;
                }

            }
            else
            {
                switch (CompareSign)
                {
                    case "<":
                        if (SourceValue >= TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case "<=":
                        if (SourceValue > TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case ">":
                        if (SourceValue <= TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case ">=":
                        if (SourceValue < TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case "<>":
                        if (SourceValue == TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;



                }
            }
            return true;


        }

        /// <summary>
        /// 数值比较
        /// </summary>
        /// <param name="SourceValue"></param>
        /// <param name="TargetVauleString"></param>
        /// <returns></returns>
        public static bool CompareNumber(int SourceValue, string TargetVauleString)
        {
            // Same test as the byte overload but on int values, with "=" handled together with a
            // plain number as an equality test; for example, "<>4" passes for every value except
            // 4. int.Parse throws on text that is not a whole number.
            string CompareSign = "";
            for (int i = 0; i < ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(ComparisonOperators[i]))
                {
                    CompareSign = ComparisonOperators[i];
                    break;
                }
            }
            if (CompareSign != "")
            {
                TargetVauleString = TargetVauleString.Replace(CompareSign, "");
            }
            int TargetValue = int.Parse(TargetVauleString);
            if (CompareSign == "" || CompareSign == "=")
            {
                if (SourceValue.CompareTo(TargetValue) != 0)
                {
                    return false;
                }

            }
            else
            {
                switch (CompareSign)
                {
                    case "<":
                        if (SourceValue >= TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case "<=":
                        if (SourceValue > TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case ">":
                        if (SourceValue <= TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case ">=":
                        if (SourceValue < TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                    case "<>":
                        if (SourceValue == TargetValue)
                        {
                            //单元格的值是非法的或不符合比较要求的
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

 

        /// <summary>
        /// Casts both images to Bitmap and compares them pixel by pixel with GetPixel, looping over
        /// a's width and height; the first differing pixel returns false.
        /// </summary>
        public static bool CompareImage(Image a, Image b)
        {
            Bitmap a_bitmap = a as Bitmap;
            Bitmap b_bitmap = b as Bitmap;
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a_bitmap.GetPixel(x, y) != b_bitmap.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
            
        }
        /// <summary>
        /// Compares encoded bytes instead of pixels. Each image is saved in its own RawFormat, so
        /// both the sizes and the full byte streams must match. The size test runs first, which
        /// skips encoding when the sizes differ.
        /// </summary>
        public static bool CompareImage2(Image a, Image b)
        {
            MemoryStream a_stream = new MemoryStream();
            MemoryStream b_stream = new MemoryStream();
            if (a.Width != b.Width || a.Height != b.Height)
            {
                return false;
            }
            a.Save(a_stream, a.RawFormat);
            b.Save(b_stream, b.RawFormat);
            if (a_stream.Length != b_stream.Length)
            {
                return false;
            }
            // Save leaves each stream positioned at its end, so both are rewound before reading.
            a_stream.Position = 0;
            b_stream.Position = 0;
            // The two streams are read in step; their lengths are already known to be equal, so
            // neither runs out first.
            for (int i = 0; i < a_stream.Length; i++)
            {
                if (a_stream.ReadByte() != b_stream.ReadByte())
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// 获取时间格式字符串
        /// </summary>
        /// <param name="vStartTime"></param>
        /// <returns></returns>
        public static string GetElapsedTime(DateTime vStartTime)
        {
            // DateTime.Now is local time, so vStartTime is expected in local time too. Under a
            // minute, the result is seconds with one decimal (12.34 s gives "12.3 秒"); otherwise
            // it is minutes (150 s gives "2.5 分钟").
            TimeSpan DaoDiaoTime = DateTime.Now.Subtract(vStartTime);
            if (DaoDiaoTime.TotalSeconds < 60)
            {
                return DaoDiaoTime.TotalSeconds.ToString("F1") + " 秒";
            }
            else
            {
                return DaoDiaoTime.TotalMinutes.ToString("F1") + " 分钟";
            }
        }

 
       


        /// <summary>
        /// Built once on first read and then shared. Contains is tried in list order, so the
        /// two-character signs must come before "=", "&lt;" and "&gt;"; reordering the list changes
        /// how GetNumByString and both CompareNumber overloads read their input.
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
        /// Maps the named Chinese type sizes to points, from 初号 at 42 down to 八号 at 5; for example,
        /// 小四 gives 12. Reading an unlisted name through the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, float> FontDictionary
        {
            get
            {
                
                if (m_FontDictionary == null)
                {
                    m_FontDictionary = new Dictionary<string, float>();
                    m_FontDictionary.Add("初号", 42f);
                    m_FontDictionary.Add("小初", 36f);
                    m_FontDictionary.Add("一号", 26f);

                    m_FontDictionary.Add("小一", 24f);
                    m_FontDictionary.Add("二号", 22f);
                    m_FontDictionary.Add("小二", 18f);
                    m_FontDictionary.Add("三号", 16f);
                    m_FontDictionary.Add("小三", 15f);
                    m_FontDictionary.Add("四号", 14f);
                    m_FontDictionary.Add("小四", 12f);
                    m_FontDictionary.Add("五号", 10.5f);
                    m_FontDictionary.Add("小五", 9f);
                    m_FontDictionary.Add("六号", 7.5f);
                    m_FontDictionary.Add("小六", 6.5f);
                    m_FontDictionary.Add("七号", 5.5f);
                    m_FontDictionary.Add("八号", 5f);
                }



                return m_FontDictionary;
            }
        }




        /// <summary>
        /// Maps letter-digit codes to Office chart types and is built once on first read. Several
        /// codes share one type, such as C3 and C6, so the map cannot be reversed to find a code.
        /// Each key may be added only once; a repeated key would make Add throw on the first read.
        /// </summary>
        public static Dictionary<string, XlChartType> OfficeChartTypes
        {
            get
            {
                if (m_OfficeChartTypes == null)
                {
                    m_OfficeChartTypes = new Dictionary<string, Microsoft.Office.Core.XlChartType>();
                    m_OfficeChartTypes.Add("F3", Microsoft.Office.Core.XlChartType.xl3DAreaStacked100);
                    m_OfficeChartTypes.Add("N6", Microsoft.Office.Core.XlChartType.xlPyramidBarStacked100);
                    m_OfficeChartTypes.Add("B3", Microsoft.Office.Core.XlChartType.xlBarStacked100);
                    m_OfficeChartTypes.Add("L6", Microsoft.Office.Core.XlChartType.xlCylinderBarStacked100);
                    m_OfficeChartTypes.Add("M6", Microsoft.Office.Core.XlChartType.xlConeBarStacked100);

                 

                    m_OfficeChartTypes.Add("C3", Microsoft. Office.Core.XlChartType.xlLineStacked100);
                    m_OfficeChartTypes.Add("C6", Microsoft.Office.Core.XlChartType.xlLineStacked100);
                    m_OfficeChartTypes.Add("N3", Microsoft.Office.Core.XlChartType.xlPyramidColStacked100);
                    m_OfficeChartTypes.Add("A3", Microsoft.Office.Core.XlChartType.xlColumnStacked100);
                    m_OfficeChartTypes.Add("L3", Microsoft.Office.Core.XlChartType.xlCylinderColStacked100);
                    m_OfficeChartTypes.Add("M3", Microsoft.Office.Core.XlChartType.xlConeColStacked100);
                    m_OfficeChartTypes.Add("D1", Microsoft.Office.Core.XlChartType.xlPie);
                    m_OfficeChartTypes.Add("K4", Microsoft.Office.Core.XlChartType.xlStockVOHLC);//V-OHLC
                    m_OfficeChartTypes.Add("K3", Microsoft.Office.Core.XlChartType.xlStockVHLC);//V-HLC
                    m_OfficeChartTypes.Add("B1", Microsoft.Office.Core.XlChartType.xlBarClustered);
                    m_OfficeChartTypes.Add("N1", Microsoft.Office.Core.XlChartType.xlPyramidColClustered);
                    m_OfficeChartTypes.Add("A1", Microsoft.Office.Core.XlChartType.xlColumnClustered);
                    m_OfficeChartTypes.Add("L1", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("M1", Microsoft.Office.Core.XlChartType.xlConeColClustered);
                    m_OfficeChartTypes.Add("F2", Microsoft.Office.Core.XlChartType.xlAreaStacked);
                    m_OfficeChartTypes.Add("C5", Microsoft.Office.Core.XlChartType.xlLineMarkersStacked);
                    m_OfficeChartTypes.Add("N5", Microsoft.Office.Core.XlChartType.xlPyramidBarStacked);
                    m_OfficeChartTypes.Add("B2", Microsoft.Office.Core.XlChartType.xlBarStacked);
                    m_OfficeChartTypes.Add("L5", Microsoft.Office.Core.XlChartType.xlCylinderBarStacked);
                    m_OfficeChartTypes.Add("M5", Microsoft.Office.Core.XlChartType.xlConeBarStacked);
                    m_OfficeChartTypes.Add("C2", Microsoft.Office.Core.XlChartType.xlLineStacked);
                    m_OfficeChartTypes.Add("N2", Microsoft.Office.Core.XlChartType.xlPyramidColStacked);
                    m_OfficeChartTypes.Add("A2", Microsoft.Office.Core.XlChartType.xlColumnStacked);
                    m_OfficeChartTypes.Add("L2", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("M2", Microsoft.Office.Core.XlChartType.xlConeColStacked);
                    m_OfficeChartTypes.Add("D4", Microsoft.Office.Core.XlChartType.xlPieExploded);
                    m_OfficeChartTypes.Add("D5", Microsoft.Office.Core.XlChartType.xl3DPieExploded);
                    m_OfficeChartTypes.Add("G2", Microsoft.Office.Core.XlChartType.xlDoughnutExploded);
                    m_OfficeChartTypes.Add("D3", Microsoft.Office.Core.XlChartType.xlPieOfPie);
                    m_OfficeChartTypes.Add("D6", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("K2", Microsoft.Office.Core.XlChartType.xlStockOHLC);//OHLC
                    m_OfficeChartTypes.Add("H1", Microsoft.Office.Core.XlChartType.xlRadar);
                    m_OfficeChartTypes.Add("F1", Microsoft.Office.Core.XlChartType.xlArea);
                    m_OfficeChartTypes.Add("K1", Microsoft.Office.Core.XlChartType.xlStockHLC);//HLC

                    m_OfficeChartTypes.Add("E2", Microsoft.Office.Core.XlChartType.xlXYScatterSmooth);
                    m_OfficeChartTypes.Add("J1", Microsoft.Office.Core.XlChartType.xlBubble);
                    m_OfficeChartTypes.Add("I3", Microsoft.Office.Core.XlChartType.xlSurfaceTopView);    //停首线曲面透视图
                    m_OfficeChartTypes.Add("I4", Microsoft.Office.Core.XlChartType.xlSurfaceTopViewWireframe);//透视框式曲面图
                    m_OfficeChartTypes.Add("F6", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("B6", Microsoft.Office.Core.XlChartType.xl3DBarStacked100);
                    m_OfficeChartTypes.Add("A6", Microsoft.Office.Core.XlChartType.xl3DColumnStacked100);
                    m_OfficeChartTypes.Add("D2", Microsoft.Office.Core.XlChartType.xl3DPie);
                    m_OfficeChartTypes.Add("B4", Microsoft.Office.Core.XlChartType.xl3DBarClustered);
                    m_OfficeChartTypes.Add("A4", Microsoft.Office.Core.XlChartType.xl3DColumnClustered);
                    m_OfficeChartTypes.Add("F5", Microsoft.Office.Core.XlChartType.xl3DAreaStacked);
                    m_OfficeChartTypes.Add("B5", Microsoft.Office.Core.XlChartType.xl3DBarStacked);
                    m_OfficeChartTypes.Add("A5", Microsoft.Office.Core.XlChartType.xl3DColumnStacked);
                    m_OfficeChartTypes.Add("F4", Microsoft.Office.Core.XlChartType.xl3DArea);
                    m_OfficeChartTypes.Add("J2", Microsoft.Office.Core.XlChartType.xlBubble3DEffect);
                    m_OfficeChartTypes.Add("I1", Microsoft.Office.Core.XlChartType.xlSurface);
                    m_OfficeChartTypes.Add("I2", Microsoft.Office.Core.XlChartType.xlSurfaceWireframe);
                    m_OfficeChartTypes.Add("C7", Microsoft.Office.Core.XlChartType.xl3DLine);
                    m_OfficeChartTypes.Add("N7", Microsoft.Office.Core.XlChartType.xlPyramidCol);
                    m_OfficeChartTypes.Add("A7", Microsoft.Office.Core.XlChartType.xl3DColumn);
                    m_OfficeChartTypes.Add("L7", Microsoft.Office.Core.XlChartType.xlCylinderCol);
                    m_OfficeChartTypes.Add("M7", Microsoft.Office.Core.XlChartType.xlConeCol);
                    m_OfficeChartTypes.Add("E1", Microsoft.Office.Core.XlChartType.xlXYScatter);
                    m_OfficeChartTypes.Add("H2", Microsoft.Office.Core.XlChartType.xlRadarMarkers);
                    m_OfficeChartTypes.Add("C4", Microsoft.Office.Core.XlChartType.xlLineMarkers);
                    m_OfficeChartTypes.Add("H3", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("N4", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("L4", Microsoft.Office.Core.XlChartType.xlRadarFilled);
                    m_OfficeChartTypes.Add("M4", Microsoft.Office.Core.XlChartType.xlRadarFilled);


                    m_OfficeChartTypes.Add("E3", Microsoft.Office.Core.XlChartType.xlXYScatterSmoothNoMarkers);
                    m_OfficeChartTypes.Add("E5", Microsoft.Office.Core.XlChartType.xlRadarFilled);

                    m_OfficeChartTypes.Add("G1", Microsoft.Office.Core.XlChartType.xlDoughnut);

                    m_OfficeChartTypes.Add("C1", Microsoft.Office.Core.XlChartType.xlLine);

                    m_OfficeChartTypes.Add("E4", Microsoft.Office.Core.XlChartType.xlLine);

                }

                return m_OfficeChartTypes;
            }
        }


        /// <summary>
        /// Maps Chinese SmartArt category names to upper-case English names, for example 流程 to
        /// PROCESS; it is built once on first read and shared by all callers.
        /// </summary>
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


    }
}
