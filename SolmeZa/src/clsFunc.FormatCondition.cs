/*
 * Scores one worksheet range's conditional formatting against a text specification and returns a
 * score or a fallback value. The first line of sSql is a pipe-separated header holding the sheet,
 * the score, the fallback, the range address and an optional rule index. Later lines hold criteria
 * written as KEY=value, or KEY!=value to negate. The rules are walked from last to first, and each
 * one goes through a data bar, colour scale or plain format check, chosen by which keys are
 * present. Rules whose applied range differs from the target are deleted along the way. The
 * outcome is also stored in the shared RetrnValue field, and xlSheet is reassigned.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Drawing;

namespace SolmeZa
{
    partial class clsFunc
    {
        //检测条件格式
        public object FORMATCONDITION(string sSql)
        {
            string s = "";
            Microsoft.Office.Interop.Excel.Range xlRange;

            string strSheetname = "";
            long lMatchValue = 0;
            string sReturn = "";
            string sSet = "";

            long n = 0;

            int count = 0;

            // Only the header line, up to the first line break, is taken here; the criteria lines
            // after it are read separately by key below.
            sSet = tR.RegxGetInfo2Str(sSql, "([\\s\\S]+?)[\\n\\r]+", 1);

            // The pattern captures each field that ends in a pipe, so the appended pipe lets the
            // last field match too; fields 1 to 4 are read, and field 5 is optional.
            string[] arrSet = tR.RegxGetInfo2Arr(sSet + "|", @"([\s\S]+?)\|");
            strSheetname = arrSet[1];
            // The score must be numeric; Convert.ToInt64 throws on any other text.
            lMatchValue = Convert.ToInt64(arrSet[2]);
            sReturn = arrSet[3];
            s = arrSet[4];

            strSheetname = GetShtFullName(strSheetname);
            // An empty resolved name means the sheet was not found, so a not-found message is
            // returned instead of the fallback.
            if (strSheetname == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = xlBook.Sheets[strSheetname];
            xlRange = xlSheet.Range[TransRng(s)];

            // A range with no conditional formats cannot match, so the fallback is returned at
            // once.
            count = xlRange.FormatConditions.Count;
            if (count < 1 || n > count)
            {
                RetrnValue = sReturn;
                return sReturn;
            }
            //type ,operator, formula1,formula2,单元格加粗背景色
            string[] arrSetKey = new string[] { "CT", "CO", "CF1", "CF2", "FB", "FI", "FC", "IC", "BFT", "CST" };
            // These two arrays run parallel to arrSetKey: one holds each key's expected value, the
            // other holds a marker that is non-empty when the key was written with "!=".
            string[] arrValueDeft = new string[10];
            string[] arrMatechDeft = new string[10];
            for (int i = 0; i < 10; i++)
            {
                // The appended carriage return lets a criterion on the last line still match the
                // line-break terminator. For example, "FC!=255,0,0" gives "255,0,0" at index 6.
                arrValueDeft[i] = tR.RegxGetInfo2Str(sSql + "\r", arrSetKey[i] + @"[!=]+([\s\S]+?)[\n\r]+", 1);
                // For the same example this captures "!", which flips the test for index 6 so that
                // equality counts as failure. A key that is absent leaves both entries empty, and
                // its check is skipped.
                arrMatechDeft[i] = tR.RegxGetInfo2Str(sSql + "\r", arrSetKey[i] + @"([!]+)=[\s\S]+?[\n\r]+", 1);
            }

            string[] arrInfo;
            bool blMatech;

            // The sixth header field, when present, picks a single 1-based rule to examine;
            // otherwise n stays 0 and every rule is tried.
            if (arrSet.Length == 6)
            {
                n = Convert.ToInt64(arrSet[5]);
            }
            else
            {
                n = 0;
            }
            if (count == 0)
            {
                RetrnValue = sReturn;
                return sReturn;
            }
            blMatech = true;

            // The walk goes from the highest index down, so deleting rule j only shifts rules
            // above j, which have already been visited, and lower indices stay valid.
            for (int j = count; j > 0; j--)
            {
                blMatech = true;
                // n is 0 when no index is given, so every rule is examined; otherwise the product
                // is zero only at j == n, so just the rule at that 1-based index is examined and
                // the others are skipped.
                if (n * (j - n) != 0) { continue; }
                if (n * (j - n) == 0)
                {
                    //满足条件可以只检查一个
                    if (arrValueDeft[8] != "")
                    {
                        /* 
                         * 单元格色类型
                         */
                        try
                        {
                            // A value at index 8 makes the rule be read as a data bar; if the rule
                            // is of another kind, the cast throws and the catch marks it as not
                            // matching.
                            Databar databar = xlRange.FormatConditions[j];

                            // The intersection must equal the whole target range. A rule covering
                            // only part of it, or none of it, is deleted and skipped.
                            Microsoft.Office.Interop.Excel.Range rngShared = xlRange.Application.Intersect(databar.AppliesTo, xlRange);
                            if (rngShared == null || rngShared.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing] != xlRange.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing])
                            {
                                databar.Delete();
                                blMatech = false;
                                continue;
                            }

                            // With the "!" marker, a fill type equal to the expected number
                            // rejects the rule; without it, any different number rejects it.
                            if (arrMatechDeft[8] != "")
                            {
                                // BarFillType is compared by its integer value as text, so the
                                // spec must give the number, not a name.
                                if (Convert.ToInt32(databar.BarFillType).ToString() == arrValueDeft[8])
                                {
                                    blMatech = false;
                                    continue;
                                }
                            }
                            else
                            {
                                if (Convert.ToInt32(databar.BarFillType).ToString() != arrValueDeft[8])
                                { blMatech = false; }
                            }
                        }
                        catch
                        {
                            // Any exception in the cast or the reads counts as no match for this
                            // rule, and the walk goes on to the next lower index.
                            blMatech = false;
                        }
                    }
                    else if (arrValueDeft[9] != "")
                    {
                        /* 
                         * 色阶
                         */
                        try
                        {
                            // A value at index 9 makes the rule be read as a colour scale; as in
                            // the data bar branch, a failed cast or read drops into the catch.
                            ColorScale cs = xlRange.FormatConditions[j];

                            // Unlike the data bar check, this one compares AppliesTo directly, so
                            // any difference in address deletes the rule.
                            if (cs.AppliesTo.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing] != xlRange.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing])
                            {
                                cs.Delete();
                                blMatech = false;
                                continue;
                            }

                            // The three criterion colours are joined as "c1,c2,c3" in order, and
                            // the spec must list the same three decimal colour numbers in that
                            // order.
                            string sRet = cs.ColorScaleCriteria[1].FormatColor.Color.ToString();
                            sRet = sRet + "," + cs.ColorScaleCriteria[2].FormatColor.Color.ToString();
                            sRet = sRet + "," + cs.ColorScaleCriteria[3].FormatColor.Color.ToString();

                            // The "!" marker inverts the test, so an identical colour list rejects
                            // the rule.
                            if (arrMatechDeft[9] != "")
                            {
                                if (sRet == arrValueDeft[9])
                                {
                                    blMatech = false;
                                    continue;
                                }
                            }
                            else
                            {
                                if (sRet != arrValueDeft[9])
                                { blMatech = false; }
                            }
                        }
                        catch
                        {
                            blMatech = false;
                        }
                    }
                    else
                    {
                        /*
                         * 单元格样式区分 
                         */
                        FormatCondition myFmtConditionNew = xlRange.FormatConditions[j];

                        // A plain format rule on a range other than the target is deleted, and the
                        // walk continues with the next lower rule.
                        if (myFmtConditionNew.AppliesTo.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing] != xlRange.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing])
                        {
                            myFmtConditionNew.Delete();
                            blMatech = false;
                            continue;
                        }
                        else
                        {
                            string sTemps = "";
                            try
                            {
                                // Type is read inside a try block; if it fails, sTemps stays empty
                                // and the rule is already marked as not matching.
                                sTemps = myFmtConditionNew.Type.ToString();
                            }
                            catch (Exception)
                            {
                                blMatech = false;
                            }
                            // Each check below only clears blMatech, so every criterion given must
                            // hold for the rule to pass; the checks do not stop early.
                            if (arrValueDeft[0] != "" && sTemps != arrValueDeft[0])
                            {
                                blMatech = false;
                            }
                            if (arrValueDeft[1] != "")
                            {
                                // The operator is compared as its numeric text, so the spec gives
                                // the number.
                                if (myFmtConditionNew.Operator.ToString() != arrValueDeft[1]) { blMatech = false; }
                            }
                            if (arrValueDeft[2] != "")
                            {
                                // Formula1 is compared against "=" plus the spec value, so
                                // "CF1=100" matches a stored "=100".
                                if (myFmtConditionNew.Formula1.ToString().Trim() != ("=" + arrValueDeft[2]))
                                { blMatech = false; }
                            }
                            if (arrValueDeft[3] != "")
                            {
                                if (myFmtConditionNew.Formula2.ToString().Trim() != ("=" + arrValueDeft[3]))
                                { blMatech = false; }
                            }
                            if (arrValueDeft[4] != "")
                            {
                                // "1" or any casing of "true" becomes "TRUE", and anything else
                                // becomes "FALSE". Because the array is overwritten in place,
                                // later rules see the already normalised value, which maps to
                                // itself.
                                if (arrValueDeft[4] == "1" || arrValueDeft[4].ToUpper() == "TRUE")
                                {
                                    arrValueDeft[4] = "TRUE";
                                }
                                else
                                {
                                    arrValueDeft[4] = "FALSE";
                                }
                                // Bold is matched by upper-casing its text form, so a "True" value
                                // compares equal to "TRUE".
                                if (myFmtConditionNew.Font.Bold.ToString().ToUpper() != arrValueDeft[4])
                                { blMatech = false; }
                            }
                            if (arrValueDeft[5] != "")
                            {
                                if (arrValueDeft[5] == "1" || arrValueDeft[5].ToUpper() == "TRUE")
                                {
                                    arrValueDeft[5] = "TRUE";
                                }
                                else
                                {
                                    arrValueDeft[5] = "FALSE";
                                }
                                if (myFmtConditionNew.Font.Italic.ToString().ToUpper() != arrValueDeft[5])
                                { blMatech = false; }
                            }
                            if (arrValueDeft[6] != "")
                            {
                                // Font colour is compared as decimal text.
                                string iColor = myFmtConditionNew.Font.Color.ToString();

                                // The value "0" is a special case: it requires an empty colour
                                // text, or with "!" a non-empty one, rather than black.
                                if (arrValueDeft[6] == "0")
                                {
                                    if (arrMatechDeft[6] == "")
                                    {
                                        if (iColor != "")
                                        {
                                            blMatech = false;
                                        }
                                    }
                                    else
                                    {
                                        if (iColor == "")
                                        {
                                            blMatech = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other value is read as "r,g,b" and packed as r + g*256 +
                                    // b*65536. For example, "0,128,255" gives 0 + 32768 + 16711680
                                    // = 16744448.
                                    arrInfo = arrValueDeft[6].Split(",".ToCharArray());
                                    if (arrMatechDeft[6] != "")
                                    {
                                        // With the "!" marker, the rule is rejected when the
                                        // colour equals the packed value; at least three
                                        // comma-separated numbers are needed, or the indexing
                                        // throws.
                                        if (iColor == (Convert.ToInt64(arrInfo[0]) + Convert.ToInt64(arrInfo[1]) * 256 + Convert.ToInt64(arrInfo[2]) * 256 * 256).ToString())
                                        {
                                            blMatech = false;
                                        }
                                    }
                                    else
                                    {
                                        if (iColor != (Convert.ToInt64(arrInfo[0]) + Convert.ToInt64(arrInfo[1]) * 256 + Convert.ToInt64(arrInfo[2]) * 256 * 256).ToString())
                                        {
                                            blMatech = false;
                                        }
                                    }
                                }
                            }
                            if (arrValueDeft[7] != "")
                            {
                                // Fill colour uses the same rules as font colour, with "0" handled
                                // as the empty-text case and "r,g,b" packed into one number.
                                string iInterior = myFmtConditionNew.Interior.Color.ToString();

                                if (arrValueDeft[7] == "0")
                                {
                                    if (arrMatechDeft[7] == "")
                                    {
                                        if (iInterior != "")
                                        {
                                            blMatech = false;
                                        }
                                    }
                                    else
                                    {
                                        if (iInterior == "")
                                        {
                                            blMatech = false;
                                        }
                                    }
                                }
                                else
                                {
                                    arrInfo = arrValueDeft[7].Split(",".ToCharArray());
                                    if (arrMatechDeft[7] != "")
                                    {
                                        if (iInterior == (Convert.ToInt64(arrInfo[0]) + Convert.ToInt64(arrInfo[1]) * 256 + Convert.ToInt64(arrInfo[2]) * 256 * 256).ToString())
                                        {
                                            blMatech = false;
                                        }
                                    }
                                    else
                                    {
                                        if (iInterior != (Convert.ToInt64(arrInfo[0]) + Convert.ToInt64(arrInfo[1]) * 256 + Convert.ToInt64(arrInfo[2]) * 256 * 256).ToString())
                                        {
                                            blMatech = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Any rule that passes returns the score at once; with n set, only the rule at
                // index n reaches here.
                if (blMatech)
                {
                    // The score is returned as a number, while the fallback path returns the
                    // header text.
                    RetrnValue = lMatchValue;
                    return RetrnValue;
                }
            }

            // No examined rule passed all of its criteria, so the fallback text from the header is
            // returned.
            RetrnValue = sReturn;
            return sReturn;
        }
    }
}
