/*
 * Checks the font of a worksheet range against rules given as lines of text, and returns one of
 * two caller-supplied values or a fixed error message. FONT reads the sheet name and the pass and
 * fail values from the first line and picks the range from an "O=" line. It then walks each later
 * line in order, and each line's first letter picks a test of font name, bold, italic, size,
 * colour or underline. The first failing test returns the fail value at once, and if no test fails
 * the pass value comes back. Each result is also kept in the shared RetrnValue field, and the
 * chosen sheet is left in xlSheet.
 */
using System;

using Excel = Microsoft.Office.Interop.Excel;

namespace SolmeZa
{
    partial class clsFunc
    {
        public  object FONT(string sSql)
        {
            string sPara;
            string shtName="";
            long retErr = 0;
            string retStr = "";
            string sharpStr="";
            string rglStr="";
            long UdNum=0;
            string[] dotStr1;
            long rglLen=0;
            Excel.Range xlRange;
            // The first line holds pipe-separated fields, and a trailing '|' is added so the last
            // field is matched too. Index 1 is the sheet name, 2 the value returned when no test
            // fails, and 3 the value returned on the first failure.
            sPara = tR.RegxGetInfo2Str(sSql, @"([\s\S]+?)[\n\r]+", 1);
            dotStr1 = tR.RegxGetInfo2Arr(sPara + "|", @"([\s\S]+?)[|]");
            shtName = dotStr1[1];
            // The pass value must be integer text, since Convert.ToInt64 throws otherwise.
            retErr = Convert.ToInt64(dotStr1[2]);
            retStr = dotStr1[3];
            sPara = tR.RegxGetInfo2Str(sSql, @"O=([\s\S]+?)[\n\r]+", 1).Trim();
            // GetShtFullName gives an empty string when no sheet matches, and then a fixed message
            // comes back instead of either caller value.
            shtName=GetShtFullName(shtName);
            if (shtName == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            this.xlSheet = xlBook.Sheets[shtName];
            // An empty or "0" range address tests the whole sheet's cells.
            if (sPara == "" || sPara == "0")
                xlRange = (Excel.Range)this.xlSheet.Cells;
            else
                xlRange = (Excel.Range)this.xlSheet.get_Range(TransRng(sPara));
            // A merged area is read through its top-left cell.
            if (xlRange.MergeCells.ToString().ToUpper() == "TRUE")
                xlRange = (Excel.Range)xlRange.Cells[1, 1];
            // Every line after the first counts as a rule, including the "O=" line, which is
            // skipped because O has no case below. The added "\r" lets the last line match without
            // a trailing break.
            sPara = tR.RegxGetInfo2Str(sSql, @"[\n\r]+([\s\S]+)", 1);
            dotStr1 = tR.RegxGetInfo2Arr(sPara + "\r", @"([\s\S]+?)[\n\r]+");
            rglLen = dotStr1.Length;
            for (int i = 0; i < rglLen; i++)
            {
                sPara = dotStr1[i].Trim().ToUpper();
                if (sPara == "")
                    continue;
                // This takes the text after the run of '=', '>' and '<'. "F!=ARIAL" gives "ARIAL",
                // "S=12" gives "12" and "S>=12" gives "12".
                sharpStr = tR.RegxGetInfo2Str(sPara, @"[=><]+([\s\S]+)[\n\r]?", 1).Trim();
                // Letters with no case are ignored, and once a rule fails the later lines are not
                // read.
                switch (sPara.Substring(0, 1).ToUpper())
                {
                    case "F"://字体名称
                        // With "!=" the test fails when the names match; any other operator means
                        // the names must match.
                        if (tR.RegxTest(sPara, "!="))
                        {
                            if (xlRange.Font.Name.ToString().ToUpper() == sharpStr)
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                        else
                        {
                            if (xlRange.Font.Name.ToString().ToUpper() != sharpStr)
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                        break;
                    // Like I, this test ignores the text after the letter, so even "B=0" requires
                    // bold.
                    case "B"://是否加粗
                        // Only a range that is bold throughout passes; mixed bold gives an empty
                        // string and fails like plain text.
                        if (xlRange.Font.Bold.ToString() != "True")
                        {
                            RetrnValue = retStr;
                            return retStr;
                        }
                        break;
                    case "I":
                        if (xlRange.Font.Italic == false)
                        {
                            RetrnValue = retStr;
                            return retStr;
                        }
                        break;
                    case "S":
                        // The size must be numeric before any compare; otherwise a fixed message
                        // is returned.
                        if (!isNumeric(sharpStr)) 
                        {
                            RetrnValue = "字体大小设置错误";
                            return "字体大小设置错误";
                        }
                        // This takes the whole operator run, so "S>=12" gives ">=" while "S=12"
                        // gives "=".
                        rglStr=tR.RegxGetInfo2Str(sPara, @"([><!=]+)[\s\S]+?",1);
                        // Font.Size reads as an empty string when the range mixes sizes; then "!="
                        // passes at once with the pass value and every other operator fails.
                        if (xlRange.Font.Size.ToString() == "")
                        {
                            if (rglStr=="!=")
                            {
                                RetrnValue = retErr;
                                return RetrnValue;
                            }
                            else
                                {
                                RetrnValue = retStr;
                                return RetrnValue;
                            }
                        }
                           // Each branch fails when its relation does not hold. With "S>=12", a
                           // size of 11 gives 11 < 12 and returns the fail value, while 12 moves
                           // on to the next line.
                           if (rglStr == ">")
                        {
                            if (Convert.ToSingle(xlRange.Font.Size) <= Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                            else if (rglStr == "<")
                        {
                            if (Convert.ToSingle(xlRange.Font.Size) >= Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                            else if (rglStr == "!=")
                        {
                            if (Convert.ToSingle(xlRange.Font.Size) == Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                            else if (rglStr == ">=")
                        {
                            if (Convert.ToSingle(xlRange.Font.Size) < Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                        else if (rglStr == "<=")
                        {
                            if (Convert.ToSingle(xlRange.Font.Size) > Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                        else
                        {
                            // Any other operator, such as "=" or "=>", demands an exact match.
                            if (Convert.ToSingle(xlRange.Font.Size) != Convert.ToSingle(sharpStr))
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                        }
                        break;
                    case "C":
                        rglStr = tR.RegxGetInfo2Str(sPara, @"([><!=]+)[\s\S]+?", 1);
                        // Full-width commas become ASCII commas, so "255，0，0" splits into three
                        // parts.
                        sharpStr = sharpStr.Replace("，",",");
                        string[] RGB=sharpStr.Split(',');
                        // Excel stores a colour as R + G*256 + B*65536, so "255,0,0" gives 255 and
                        // "0,0,255" gives 16711680. Fewer than three parts or a non-numeric part
                        // makes this line throw.
                        long RGBStr=Convert.ToInt64(RGB[0])+Convert.ToInt64(RGB[1])*256+Convert.ToInt64(RGB[2]) * 256 * 256;
                        long ColorStr = 0;
                        // A range with mixed colours reads as empty and fails under either
                        // operator.
                        if (xlRange.Font.Color.ToString() != "")
                        {
                            ColorStr = Convert.ToInt64(Convert.ToInt64(xlRange.Font.Color));
                            // Only "!=" inverts the test; any other operator demands equal
                            // colours.
                            if (rglStr == "!=")
                            { 
                            if (RGBStr==ColorStr)
                            {
                                RetrnValue = retStr;
                                return retStr;
                            }
                            }
                            else
                            {
                                if (RGBStr != ColorStr)
                                {
                                    RetrnValue = retStr;
                                    return retStr;
                                }
                            }
                        }
                        else
                        {
                            RetrnValue = retStr;
                            return retStr;
                        }
                        break;
                    case "U":
                        // Values 0, 1 and 2 map to none, single and double underline. Any other
                        // value leaves UdNum as it was, which is 0 at first or the style from an
                        // earlier U line.
                        if (sharpStr == "0")
                            UdNum = (long)Excel.XlUnderlineStyle.xlUnderlineStyleNone;
                        else if (sharpStr == "1")
                            UdNum = (long)Excel.XlUnderlineStyle.xlUnderlineStyleSingle;
                        else if (sharpStr== "2")
                            UdNum = (long)Excel.XlUnderlineStyle.xlUnderlineStyleDouble;
                        if(Convert.ToInt64(xlRange.Font.Underline)!=UdNum)
                        {
                            RetrnValue = retStr;
                            return retStr;
                        }
                        break;
                }//switch
            }//for
            // Reached only when each rule line passed or was skipped.
            RetrnValue = retErr;
            return retErr;//无错返回
        }
    }
}
