/*
 * Checks the paragraph formatting of a Word document against one rule held in an Appointer's
 * attributes, and reports the result as a string. The first attribute selects the paragraphs, the
 * second picks which property is checked, and the third gives the expected value. A unit suffix on
 * that value decides between character, line or point measures. The whole check runs inside
 * ComDynamicInvoke.Dyanmic on the document: DratetraWordHelper.GetNumByString resolves the
 * paragraph numbers and CompareNumber judges each value. An empty string means every checked
 * paragraph passed, vApt.ErrorInfo means a mismatch, and an exception's message is returned in
 * place of either.
 */
using Wellazo.Office;
using Wellazo;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PridaDex
{
    public partial class WordPing :IPing
    {
        /// <summary>
        /// Checks run in a fixed order for each paragraph, and the first failing one ends the
        /// method, so later properties and later paragraphs are not examined.
        /// </summary>
        public string ParaFormat(Document wordDoc, Appointer vApt)
        {
            string fstr = ComDynamicInvoke.Dyanmic<Document, string>(wordDoc, (dynamic WordDoc) => {
                string ret = "";
                try
                {

                    // Attributes[0] is the paragraph selector, [1] the property code 1 to 8, and
                    // [2] the expected value. These are read inside the try, so if reading them
                    // throws, the catch below returns the exception's message.
                    string ac1 = vApt.Attributes[0];
                    string ac2 = vApt.Attributes[1];
                    string ac3 = vApt.Attributes[2];
                    string ac4 = "";
                    if (vApt.Attributes.Count > 3) ac4 = vApt.Attributes[3];

                    string cbw_b = "", cbw_a = "", jrq_b = "", jrq_l = "", jrq_r="", xjjj = "", xgsj = "", static_name = "";
                    // Defaults to 0 and is only read when compareRule is true.
                    WdLineSpacing xj_rule = 0;
                    bool compareRule = false;
                    // Only one target string receives ac3, so each call checks a single property.
                    // An unknown code leaves them all empty, and the loop then checks nothing and
                    // the method returns "" unless the selector itself fails.
                    switch (ac2)
                    {
                        case "1":
                            cbw_b = ac3;
                            break;
                        case "2":
                            xjjj = ac3;
                            // Code 2 keeps the value in xjjj, and for exactly "1", "1.5" or "2" it
                            // also sets a WdLineSpacing rule. Those three values are then judged
                            // by rule alone and the numeric branch at the end is skipped, while
                            // any other text, such as "1.25", is compared as a number.
                            switch (ac3)
                            {
                                case "1":
                                    compareRule = true;
                                    xj_rule = WdLineSpacing.wdLineSpaceSingle;
                                    break;
                                case "1.5":
                                    compareRule = true;
                                    xj_rule = WdLineSpacing.wdLineSpace1pt5;
                                    break;
                                case "2":
                                    compareRule = true;
                                    xj_rule = WdLineSpacing.wdLineSpaceDouble;
                                    break;
                            }
                            break;
                        case "3":
                            cbw_a = ac3;
                            break;
                        case "4":
                            jrq_b = ac3;
                            break;
                        case "5":
                            jrq_l = ac3;
                            break;
                        case "6":
                            jrq_r = ac3;
                            break;
                        case "7":
                            xgsj = ac3;
                            break;
                        case "8":
                            static_name = ac3;
                            break;
                    }


                    bool compareResult = false;
                    Paragraphs paragraphs = WordDoc.Paragraphs;
                    // GetNumByString turns ac1 into paragraph numbers using the document's
                    // paragraph count, and sets compareResult when it cannot. That flag yields
                    // ErrorInfo before any paragraph is read.
                    List<int> list = DratetraWordHelper.GetNumByString(ac1, WordDoc.Paragraphs.Count, ref compareResult);

                    if (compareResult == true)
                    {
                        ret = vApt.ErrorInfo;
                        return ret;
                    }

                    // A 0 in the list selects the Format of the whole Paragraphs collection, so
                    // every paragraph is checked at once; otherwise each listed paragraph is checked
                    // in turn.
                    foreach (int number in list.Contains(0) ? new List<int> { 0 } : list)
                    {
                        // Word's Paragraphs collection is 1-based, so nonzero numbers index it
                        // directly. The Format object is fetched through the dynamic helper.
                        ParagraphFormat vDat = list.Contains(0) ? ComDynamicInvoke.Dyanmic<Paragraphs, ParagraphFormat>(paragraphs, (dynamic o) =>
                        {
                            return o.Format;
                        }) : ComDynamicInvoke.Dyanmic<Paragraph, ParagraphFormat>(paragraphs[number], (dynamic o) =>
                        {
                            return o.Format;
                        });

                        // An empty target means ac2 did not choose this property. Each branch
                        // below returns ErrorInfo on its first mismatch.
                        if (cbw_b != "")
                        {
                            // A "字符" suffix selects the character-unit property and is stripped
                            // before comparing, so "2字符" compares CharacterUnitFirstLineIndent
                            // with "2". Without the suffix, the raw text is compared with
                            // FirstLineIndent.
                            if (cbw_b.Contains("字符"))
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.CharacterUnitFirstLineIndent, cbw_b.Replace("字符", "").Trim()))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                            else
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.FirstLineIndent, cbw_b))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }

                        }
                        if (xgsj != "")
                        {
                            // Math.Abs lets a negative first-line indent, which is how Word stores
                            // a hanging indent, match a positive value: -2 characters passes
                            // against "2字符". Here the suffix is always stripped and only the
                            // character-unit property is read.
                            if (!CompareNumber(WordDoc.Application, Math.Abs(vDat.CharacterUnitFirstLineIndent), xgsj.Replace("字符", "").Trim()))
                            {
                                ret = vApt.ErrorInfo;
                                return ret;
                            }
                        }
                        //左缩进
                        if (jrq_l != "")
                        {
                            // Same suffix rule as the first-line case: "字符" picks
                            // CharacterUnitLeftIndent, otherwise LeftIndent is compared with the
                            // raw text.
                            if (jrq_l.Contains("字符"))
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.CharacterUnitLeftIndent, jrq_l.Replace("字符", "").Trim()))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                            else
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.LeftIndent, jrq_l))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                        }
                        //右缩进
                        if (jrq_r != "")
                        {
                            // "字符" picks CharacterUnitRightIndent, otherwise RightIndent is
                            // compared with the raw text.
                            if (jrq_r.Contains("字符"))
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.CharacterUnitRightIndent, jrq_r.Replace("字符", "").Trim()))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                            else
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.RightIndent, jrq_r))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                        }

                        if (cbw_a != "")
                        {
                            // Here the "行" suffix picks LineUnitBefore, so "0.5行" compares it with
                            // "0.5". Any other text is compared with SpaceBefore.
                            if (cbw_a.Contains("行"))
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.LineUnitBefore, cbw_a.Replace("行", "").Trim()))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                            else
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.SpaceBefore, cbw_a))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                        }
                        if (jrq_b != "")
                        {
                            // "行" picks LineUnitAfter with the suffix stripped, otherwise
                            // SpaceAfter is compared with the raw text.
                            if (jrq_b.Contains("行"))
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.LineUnitAfter, jrq_b.Replace("行", "").Trim()))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                            else
                            {
                                if (!CompareNumber(WordDoc.Application, vDat.SpaceAfter, jrq_b))
                                {
                                    ret = vApt.ErrorInfo;
                                    return ret;
                                }
                            }
                        }
                        // The style name comes from paragraphs[number], or, when the list holds 0 for
                        // whole-document checking, every paragraph must have it; the comparison is
                        // exact against the localized style name.
                        if (static_name != "" && (list.Contains(0) ? paragraphs.Cast<Paragraph>() : new[] { paragraphs[number] }).Any(p => static_name != ((Microsoft.Office.Interop.Word.Style)p.Style).NameLocal))
                        {
                            ret = vApt.ErrorInfo;
                            return ret;
                        }

                        if (compareRule)
                        {
                            // The rule must match exactly, so a paragraph whose spacing looks the
                            // same but is set as Exactly or Multiple fails.
                            if (xj_rule != vDat.LineSpacingRule)
                            {
                                ret = vApt.ErrorInfo;
                                return ret;
                            }
                        }
                        else if (xjjj != "")
                        {
                            // Without "磅", the spacing is converted from points to lines at 12
                            // points per line, so 18 points becomes 1.5 and is compared with xjjj.
                            // With "磅", the point value itself is compared, and the text, suffix
                            // included, goes to CompareNumber.
                            if (!xjjj.Contains("磅") && !CompareNumber(WordDoc.Application, WordDoc.Application.PointsToLines(vDat.LineSpacing), xjjj))
                            {
                                ret = vApt.ErrorInfo;
                                return ret;
                            }
                            if (xjjj.Contains("磅") && !CompareNumber(WordDoc.Application, vDat.LineSpacing, xjjj))
                            {
                                ret = vApt.ErrorInfo;
                                return ret;
                            }
                        }
                    }
                    // Reached only when every selected paragraph passed the chosen check, or when
                    // nothing was selected to check.
                    return "";
                }

                catch (System.Exception ex)
                {
                    // A COM or parsing failure inside the checks is reported by its message
                    // instead of ErrorInfo, so callers get a non-empty string on any failure.
                    return ex.Message;
                }
            });
            return fstr;
        }
    }
}
