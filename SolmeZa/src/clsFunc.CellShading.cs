/*
 * Checks whether the shading of a worksheet range meets every condition in a multi-line command
 * string. It returns one header value when all conditions hold, and another as soon as one fails.
 * The header line holds the sheet name, the success value and the failure value, separated by '|'.
 * An O= line gives the range address, and each later line is a key followed by = or != and a
 * value. Colours are packed as R + G*256 + B*65536, pattern codes are mapped to XlPattern members,
 * and every outcome is also stored in RetrnValue.
 */
namespace SolmeZa
{
    using Microsoft.Office.Interop.Excel;
    using System;

    internal partial class clsFunc
    {
        /// <summary>
        /// Returns a string on a missing sheet, a missing range or a failed condition, and a long
        /// (the header's success number) when every condition passes.
        /// </summary>
        public object CELLSHADING(string sSql)
        {
            string str = "";
            Range range;
            string str2 = "";
            long num = 0L;
            string str3 = "";
            string str4 = "";
            string str5 = "";
            string str6 = "";
            long num2 = 0L;
            string[] strArray;
            long num3 = 0L;
            // The pattern captures the text before the first line break, which is the header line.
            str4 = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1L);
            // Appending '|' lets the lazy pattern also capture the last field, which has no
            // trailing separator of its own.
            strArray = tR.RegxGetInfo2Arr(str4 + "|", @"([\s\S]+?)\|");
            // Index 0 of the header is not read here. Indexes 1 to 3 must exist, and index 2 must
            // parse as an integer, or the conversion throws.
            str2 = strArray[1];
            num = Convert.ToInt64(strArray[2]);
            str3 = strArray[3];
            // The pattern needs a line break after the address, so an O= line at the very end of
            // sSql without a newline does not match.
            str = tR.RegxGetInfo2Str(sSql, @"O=([\s\S]+?)[\n\r]+", 1L).Trim();
            // An empty resolved name is taken to mean the sheet does not exist.
            str2 = this.GetShtFullName(str2);
            if (str2 == "")
            {
                this.RetrnValue = "标签不存在";
                return this.RetrnValue;
            }
            // Assigns the shared xlSheet field, so this sheet stays selected on the instance after
            // the call.
            this.xlSheet = (_Worksheet)this.xlBook.Sheets[str2];
            range = this.xlSheet.get_Range(this.TransRng(str), Type.Missing);
            if (range == null)
            {
                this.RetrnValue = "没有指定区域";
                return "没有指定区域";
            }
            // Takes everything after the first line break. The trailing "\r" added below lets the
            // last line match the line pattern.
            str4 = tR.RegxGetInfo2Str(sSql, @"[\n\r]+([\s\S]+)", 1L);
            strArray = tR.RegxGetInfo2Arr(str4 + "\r", @"([\s\S]+?)[\n\r]+");
            // Every body line is visited, including the O= line, whose key matches no case and so
            // has no effect.
            num3 = strArray.Length;
            for (int i = 0; i < num3; i++)
            {
                // The key is the text before the first '!' or '=', upper-cased, so "c!=0,0,255"
                // yields "C". The value is the text after the first '='.
                str5 = tR.RegxGetInfo2Str(strArray[i], @"([\s\S]+?)[!=]", 1L).ToUpper();
                str6 = tR.RegxGetInfo2Str(strArray[i], "=([\\s\\S]+)", 1L);
                long num4;
                switch (str5)
                {
                    case "C":
                        {
                            // Full-width commas are accepted as separators.
                            str6 = str6.Replace("，", ",");
                            string[] strArray2 = str6.Split(new char[] { ',' });
                            if (strArray2.Length == 3)
                            {
                                // Example: "0,128,255" gives 0 + 128*256 + 255*65536 = 16744448.
                                num4 = (Convert.ToInt64(strArray2[0]) + (Convert.ToInt64(strArray2[1]) * 256L)) + ((Convert.ToInt64(strArray2[2]) * 256L) * 256L);
                            }
                            else
                            {
                                // A value without exactly three parts falls back to 0xFFFFFF, the
                                // packed value for white.
                                num4 = 0xffffffL;
                            }
                            object color = range.Interior.Color;
                            // A null or DBNull colour is treated as matching no colour, so a !=
                            // test passes and an = test fails.
                            bool mixed = (color == null) || (color is DBNull);
                            // The != test is run on the whole line, so the operator decides which
                            // comparison applies.
                            if (tR.RegxTest(strArray[i], "!="))
                            {
                                if (!mixed && Convert.ToInt64(color) == num4)
                                {
                                    this.RetrnValue = str3;
                                    return str3;
                                }
                                continue;
                            }
                            if (mixed || Convert.ToInt64(color) != num4)
                            {
                                this.RetrnValue = str3;
                                return str3;
                            }
                            continue;
                        }
                    case "PC":
                        {
                            str6 = str6.Replace("，", ",");
                            string[] strArray3 = str6.Split(new char[] { ',' });
                            if (strArray3.Length != 3)
                            {
                                // Unlike the C case, a malformed value here falls back to 0.
                                num4 = 0L;
                            }
                            else
                            {
                                num4 = (Convert.ToInt64(strArray3[0]) + (Convert.ToInt64(strArray3[1]) * 256L)) + ((Convert.ToInt64(strArray3[2]) * 256L) * 256L);
                            }
                            if (tR.RegxTest(strArray[i], "!="))
                            {
                                // Pattern colour is compared through the text of both values, not
                                // numerically.
                                if (range.Interior.PatternColor.ToString() == num4.ToString())
                                {
                                    this.RetrnValue = str3;
                                    return str3;
                                }
                                continue;
                            }
                            if (range.Interior.PatternColor.ToString() != num4.ToString())
                            {
                                this.RetrnValue = str3;
                                return str3;
                            }
                            continue;
                        }
                    case "N":
                        // A code outside "0" to "17" leaves num2 unchanged, so it keeps the value
                        // from an earlier N line, or 0 if there was none.
                        switch (str6)
                        {
                            case "0":
                                num2 = (long)XlPattern.xlPatternNone;
                                break;
                            case "1":
                                num2 = (long)XlPattern.xlPatternGray75;
                                break;
                            case "2":
                                num2 = (long)XlPattern.xlPatternGray50;
                                break;
                            case "3":
                                num2 = (long)XlPattern.xlPatternGray25;
                                break;
                            case "4":
                                num2 = (long)XlPattern.xlPatternGray16;
                                break;
                            case "5":
                                num2 = (long)XlPattern.xlPatternGray8;
                                break;
                            case "6":
                                num2 = (long)XlPattern.xlPatternHorizontal;
                                break;
                            case "7":
                                num2 = (long)XlPattern.xlPatternVertical;
                                break;
                            case "8":
                                num2 = (long)XlPattern.xlPatternDown;
                                break;
                            case "9":
                                num2 = (long)XlPattern.xlPatternUp;
                                break;
                            case "10":
                                num2 = (long)XlPattern.xlPatternChecker;
                                break;
                            case "11":
                                num2 = (long)XlPattern.xlPatternSemiGray75;
                                break;
                            case "12":
                                num2 = (long)XlPattern.xlPatternLightHorizontal;
                                break;
                            case "13":
                                num2 = (long)XlPattern.xlPatternLightVertical;
                                break;
                            case "14":
                                num2 = (long)XlPattern.xlPatternLightDown;
                                break;
                            case "15":
                                num2 = (long)XlPattern.xlPatternLightUp;
                                break;
                            case "16":
                                num2 = (long)XlPattern.xlPatternGrid;
                                break;
                            case "17":
                                num2 = (long)XlPattern.xlPatternCrissCross;
                                break;
                        }
                        if (tR.RegxTest(strArray[i], "!="))
                        {
                            // An empty pattern text counts as differing from every code, so the !=
                            // test passes.
                            if (range.Interior.Pattern.ToString() != "")
                            {
                                if (Convert.ToInt64(range.Interior.Pattern) == num2)
                                {
                                    this.RetrnValue = str3;
                                    return str3;
                                }
                            }
                        }
                        else
                        {
                            // For an = test, an empty pattern text fails straight away, before any
                            // numeric conversion is attempted.
                            if (range.Interior.Pattern.ToString() == "")
                            {
                                this.RetrnValue = str3;
                                return str3;
                            }
                            if (Convert.ToInt64(range.Interior.Pattern) != num2)
                            {
                                this.RetrnValue = str3;
                                return str3;
                            }
                        }
                        // This break leaves only the inner switch, and the loop goes on to the
                        // next condition line.
                        break;
                }
            }
            // This point is reached only when no condition failed.
            this.RetrnValue = num;
            return num;
        }
    }
}
