/*
 * Looks up sheets and charts in the workbook held in xlBook, and also converts full-width text to
 * ASCII, reads a character's ASCII code and calls a method of this class by name. Sheets are
 * visited by 1-based index, and names are compared either case-insensitively or against a wildcard
 * pattern rewritten as a regular expression. A sheet that fails the worksheet cast is handled as a
 * chart.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    partial class clsFunc
    {
        /// <summary>
        /// Splits the value into three base-256 digits and returns them lowest first, e.g. 66051 =
        /// 1*65536 + 2*256 + 3 gives iR=1, iG=2, iB=3 and "3,2,1".
        /// </summary>
        string cl2RGBstr(int colorValue)
        {

            int iB;
            int iG;
            int iR;

            iR = colorValue / (256 * 256);
            iG = (colorValue - iR * 256 * 256) / 256;
            iB = colorValue - iR * 256 * 256 - iG * 256;

            return iB + "," + iG + "," + iR;
        }
        public bool IsShtExist(string shtName)
        {
            Int64 xlSht;
            xlSht = 0;
            xlSht = xlBook.Sheets.Count;
            Int64 i = 0;
            // Excel collections are 1-based, so the loop runs from 1 through Count inclusive.
            for (i = 1; i <= xlSht; i++)
            {
                try
                {
                    _Worksheet shtL = (_Worksheet)xlBook.Sheets[i];
                    if (shtL.Name.ToString().ToUpper() == shtName.ToUpper())
                    {
                        return true;
                    }
                }
                catch 
                {
                    // A sheet that is not a worksheet throws on the cast above and is read here as
                    // a chart; an exception from this cast is not caught.
                    _Chart shtL = (_Chart)xlBook.Sheets[i];
                    if (shtL.Name.ToString().ToUpper() == shtName.ToUpper())
                    {
                        return true;
                    }

                }
            }
            return false;
        }
        public string GetShtFullName(string shtName)
        {
            Int64 xlSht;
            xlSht = 0;
            xlSht = xlBook.Sheets.Count;

            string LV;
            // Anchors make the pattern match the whole name; * becomes any run of characters and ?
            // exactly one, other regex characters in shtName are matched literally.
            LV = "^" + Regex.Escape(shtName) + "$";
            // Regex.Escape has turned each * into \*, which this swaps for any run of characters,
            // e.g. "Data*" becomes ^Data[\s\S]{0,}$ and matches "Data" and "Data 2".
            LV = tR.RegxRep(LV, @"\\\*", "[\\s\\S]{0,}");
            LV = tR.RegxRep(LV, @"\\\?", "[\\s\\S]{1}");

            Int64 i = 0;
            // The first matching sheet in workbook order is returned; "" means no sheet matched.
            for (i = 1; i <= xlSht; i++)
            {
                string shtNameN;
                try
                {
                    _Worksheet shtL = (_Worksheet)xlBook.Sheets[i];
                    shtNameN = shtL.Name.ToString();
                    if (tR.RegxTest(shtNameN, LV))
                    {
                        return shtNameN;
                    }
                }
                catch
                {
                    _Chart shtL = (_Chart)xlBook.Sheets[i];
                    shtNameN = shtL.Name.ToString();
                    if (tR.RegxTest(shtNameN, LV))
                    {
                        return shtNameN;
                    }

                }
            }
            return "";
        }
        public bool IsChartExist(string chartName)
        {
            Int64 xlSht;
            xlSht = 0;
            xlSht = xlBook.Charts.Count;
            Int64 i = 0;
            for (i = 1; i <= xlSht; i++)
            {
                _Chart shtL = (_Chart)xlBook.Charts[i];
                if (shtL.Name.ToString().ToUpper() == chartName.ToUpper())
                {
                    return true;
                }

            }
            return false;
        }

        public string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // 12288 is the ideographic space U+3000, which becomes an ordinary space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Full-width forms U+FF01 to U+FF5E sit 65248 above ASCII 33 to 126, e.g.
                // full-width A (65313) becomes 65.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        public int chr(string myChar)
        {
            byte[] buf = new byte[1];
            // Only the first byte is returned; an empty string leaves no byte, and ASCIIEncoding
            // writes a non-ASCII character as '?' (63).
            buf = Encoding.ASCII.GetBytes(myChar);
            return buf[0];
        }

        public bool CallName(string Name1, string Pas)
        {
            Type cExcel = this.GetType();
            // The lookup uses the upper-cased name, so only a public method whose name is all
            // capitals is found, and Pas is passed as its single argument.
            System.Reflection.MethodInfo M1 = cExcel.GetMethod(Name1.ToUpper());
            if (M1 == null)
            {
                return false;
            }
            else
            {
                object setRet1 = M1.Invoke(this, new object[] { Pas });
                setRet1.ToString();
                return true;
            }
        }
    }
}
