/*
 * Checks a Word document's footnotes or endnotes, and its paragraph alignment, against a rule held
 * in an Appointer. Each check returns an empty string when the rule is met, and otherwise the
 * Appointer's ErrorInfo or an exception message. FootEndNote first turns AdditionalAttributes
 * entries into local filter settings. It then walks the note collection in one of two ways: with
 * no note text given, every note must pass; with note text given, one matching note that passes is
 * enough. Font and effect checks for each note go to GetNoteFontResult. TextFormat resolves a
 * paragraph selector with DratetraWordHelper.GetNumByString and compares alignment, either on the
 * whole Paragraphs collection or on each chosen paragraph looked up in ParagrapNumMapping for this
 * document.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Wellazo;
using Wellazo.Windows;
using Wellazo.Office;
using Task = Microsoft.Office.Interop.Word.Task;
using System.Windows.Forms;
namespace PridaDex
{
    public partial class WordPing : IPing
    {
       /// <summary>
       /// Attributes[0] picks the collection: "1" for footnotes, "2" for endnotes. Any other value
       /// skips both branches, so the result comes only from the final CheckName test. The optional
       /// Attributes[1] is the note text to look for.
       /// </summary>
       public static string FootEndNote(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // An empty Attributes list throws here, and the catch turns that into the returned
                // exception message rather than ErrorInfo.
                string CheckType = vApt.Attributes[0];
                string CheckName = "";
                // CheckName stays empty when there is no second attribute, and that switches the
                // checks to the every-note mode.
                if (vApt.Attributes.Count > 1)
                {
                    CheckName = vApt.Attributes[1];
                }

                // Numrule and Snstyle keep their defaults unless an N or R entry turns on the
                // matching Check flag, so the defaults are never compared on their own.
                WdNumberingRule Numrule = WdNumberingRule.wdRestartContinuous;
                bool NumruleCheck = false;
                string Position = "";
                string Sfstart = "";
                int Snstyle = 0;
                bool SnstyleCheck = false;
                string ReferencedText = "";
                string BTcolortext = "";
                string BTbackcolortext = "";
                string BTbold = "";
                string BTitalic = "";
                string BTstrike = "";
                string BTunderline = "";
                string BTFAstr = "";
                string BTCRstr = "";
                //添加注脚尾注属性
                int BTisbold = 12345;
                // BTisbold and BTisstrike keep 12345 unless an FB or FI entry sets them to -1 for
                // "1" or to 0 for any other value. The value is passed unchanged to
                // GetNoteFontResult.
                int BTisstrike = 12345;
                string BTcolorType = "";
                bool BTcolorCheck = false;
                WdUnderline BTUnderline = WdUnderline.wdUnderlineNone;
                bool BTUnderlineCheck = false;
                string BTUnderlineColorText = "";
                string TextEffectText = "";
                string BTfontsizestr = "";
                string BTfontnamestr = "";
                // The FS, FC, FUC and FF prefixes are tested with ToUpper, so their case does not
                // matter, and the value is everything after the prefix. All other entries are
                // split on '=' and matched with exact, case-sensitive keys. Because FUC is tested
                // before the split, an entry starting with FUC never reaches the FU case.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FS"))
                    {
                        // Any entry whose upper-cased form starts with FS lands here, including
                        // one written as FS=..., and in that case S2 keeps the leading '='.
                        string S2 = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        string ComparisonOperator = "";
                        // Only the first listed operator found anywhere in S2 is used, so list
                        // order decides ties between operators that contain one another.
                        for (int index = 0; index < DratetraWordHelper.ComparisonOperators.Count; index++)
                        {
                            if (S2.Contains(DratetraWordHelper.ComparisonOperators[index]))
                            {
                                ComparisonOperator = DratetraWordHelper.ComparisonOperators[index];
                                break;
                            }
                        }
                        // The operator is stripped and the rest is looked up in FontDictionary.
                        // For example, if S2 is ">K" and FontDictionary maps "K" to "V", the
                        // result is ">V". If there is no match, S2 is kept raw, operator included.
                        if (DratetraWordHelper.FontDictionary.ContainsKey(ComparisonOperator == "" ? S2 : S2.Replace(ComparisonOperator, "")))
                        {
                            BTfontsizestr = ComparisonOperator + DratetraWordHelper.FontDictionary[ComparisonOperator == "" ? S2 : S2.Replace(ComparisonOperator, "")];
                        }
                        else
                        {
                            BTfontsizestr = S2;
                        }
                        continue;
                    }
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FC"))
                    {
                        string S2 = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        BTfontnamestr = S2;
                        continue;
                    }
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FUC"))
                    {
                        string S2 = vApt.AdditionalAttributes[i].Substring(3).Trim();
                        BTUnderlineColorText = S2;
                        continue;
                    }
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FF"))
                    {
                        string S2 = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        TextEffectText = S2;
                        continue;
                    }
                    //添加注脚尾注属性
                    string S = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                    // An entry with no '=' makes IndexOf return -1, so the key extraction on the
                    // line before throws, and the whole check returns the exception message.
                    string V = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    // Keys not listed here are ignored. The N, R and FU cases use int.Parse, so a
                    // non-numeric value throws and ends the check through the catch.
                    switch (S)
                    {
                        case "N":
                            NumruleCheck = true;
                            // The integer is cast straight to the enum with no range check, so an
                            // unknown number simply never equals a real rule.
                            Numrule = (WdNumberingRule)int.Parse(V);
                            break;
                        case "P":
                            Position = V;
                            break;
                        case "S":
                            Sfstart = V;
                            break;
                        case "R":
                            SnstyleCheck = true;
                            Snstyle = int.Parse(V);
                            break;
                        case "FB":
                            // Word COM booleans use -1 for true and 0 for false, which is why "1"
                            // becomes -1.
                            BTisbold = V == "1" ? -1 : 0;
                            break;
                        case "FI":
                            BTisstrike = V == "1" ? -1 : 0;
                            break;
                        case "FU":
                            BTUnderlineCheck = true;
                            BTUnderline = (WdUnderline)int.Parse(V);
                            break;
                        case "FE":
                            BTcolorCheck = true;
                            BTcolorType = V;
                            break;
                        case "FA":
                            BTcolortext = V;
                            break;
                        case "FW":
                            BTbackcolortext = V;
                            break;
                        case "FO":
                            BTbold = V;
                            break;
                        case "FM":
                            BTitalic = V;
                            break;
                        case "FR":
                            BTstrike = V;
                            break;
                        case "FH":
                            BTunderline = V;
                            break;
                        case "FL":
                            BTCRstr = V;
                            break;
                        case "FD":
                            BTFAstr = V;
                            break;
                    }
                }

                if (CheckType == "1")//脚注
                {
                    Footnotes FN = WordDoc.Footnotes;//获取所有脚注
                    // A document with no footnotes fails at once, whether or not a note text was
                    // given.
                    if (FN.Count == 0)
                    {
                        return vApt.ErrorInfo;
                    }
                    // Word collections are 1-based, so the loop runs from 1 up to Count inclusive.
                    for (int i = 1; i <= FN.Count; i++)
                    {
                        Footnote tNote = FN[i];//获取当前脚注
                        if (tNote.Range.Footnotes == null)
                        {
                            continue;
                        }
                        // Every-note mode: the first check that fails returns ErrorInfo. If all
                        // notes pass, the loop ends and the final test returns "".
                        if (CheckName == "")//只考虑属性
                        {
                            if (Position != "")//检查脚注位置
                            {
                                // Only the Position values "0" and "9999999" are tested, each
                                // against one location that counts as a failure. Any other
                                // non-empty Position checks nothing.
                                if (Position == "0" && tNote.Range.Footnotes.Location == WdFootnoteLocation.wdBeneathText ||
                                    Position == "9999999" && tNote.Range.Footnotes.Location == WdFootnoteLocation.wdBottomOfPage)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            // Numbering rule and number style are compared only when an N or R
                            // entry set the matching flag.
                            if (NumruleCheck && tNote.Range.Footnotes.NumberingRule != Numrule)//检查编号类型
                            {         //0：贯穿，1:节，2，页
                                return vApt.ErrorInfo;
                            }
                            if (SnstyleCheck && (int)tNote.Range.Footnotes.NumberStyle != Snstyle)//检查脚注样式
                            { //【样式】0：阿拉伯数字;1：大写罗马数字;2：小写罗马数字;3：大写英文字母;4：小写英文字母
                                return vApt.ErrorInfo;
                            }
                            if (Sfstart != "")//检查脚注起始编号
                            {
                                // The starting number is compared as text, so a value such as "01"
                                // never equals a starting number of 1.
                                if (Sfstart != tNote.Range.Footnotes.StartingNumber.ToString())
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (ReferencedText != "")//检查脚注引用文字
                            {
                                if (ReferencedText != tNote.Reference.Text.Replace("\r", "").Trim())
                                {
                                    return vApt.ErrorInfo;
                                }
                            }

                            // The note text's Font and all parsed font settings go to
                            // GetNoteFontResult, and a false result fails the whole check.
                            if (GetNoteFontResult(WordDoc, tNote.Range.Font, TextEffectText, BTfontsizestr,
                            BTisbold, BTisstrike,
                            BTfontnamestr, BTUnderlineCheck, BTUnderline, BTUnderlineColorText, BTcolorCheck, BTcolorType,
                            BTcolortext, BTCRstr, BTunderline,
                            BTFAstr, BTbackcolortext, BTbold, BTitalic, BTstrike) == false)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        else
                        {
                            // Named mode: the note text is compared after removing carriage
                            // returns and trimming. A note that matches but fails any check is
                            // skipped with continue instead of failing, so a later note with the
                            // same text can still pass.
                            if (CheckName == tNote.Range.Text.Replace("\r", "").Trim())
                            {
                                if (Position != "")//检查脚注位置
                                {
                                    if (Position == "0" && tNote.Range.Footnotes.Location == WdFootnoteLocation.wdBeneathText ||
                                        Position == "9999999" && tNote.Range.Footnotes.Location == WdFootnoteLocation.wdBottomOfPage)
                                    {
                                        continue;
                                    }
                                }
                                if (NumruleCheck && tNote.Range.Footnotes.NumberingRule != Numrule)//检查编号
                                {         //0：贯穿，1:节，2，页
                                    continue;
                                }
                                if (SnstyleCheck && (int)tNote.Range.Footnotes.NumberStyle != Snstyle)//检查脚注样式
                                { //【样式】0：阿拉伯数字;1：大写罗马数字;2：小写罗马数字;3：大写英文字母;4：小写英文字母
                                    continue;
                                }
                                if (Sfstart != "")//检查脚注起始编号
                                {
                                    if (Sfstart != tNote.Range.Footnotes.StartingNumber.ToString())
                                    {
                                        continue;
                                    }
                                }
                                if (ReferencedText != "")//检查脚注引用文字
                                {
                                    if (ReferencedText != tNote.Reference.Text.Replace("\r", "").Trim())
                                    {
                                        continue;
                                    }
                                }
                                if (GetNoteFontResult(WordDoc, tNote.Range.Font, TextEffectText, BTfontsizestr,
                                BTisbold, BTisstrike,
                                BTfontnamestr, BTUnderlineCheck, BTUnderline, BTUnderlineColorText, BTcolorCheck, BTcolorType,
                                BTcolortext, BTCRstr, BTunderline,
                                BTFAstr, BTbackcolortext, BTbold, BTitalic, BTstrike) == true)
                                {
                                    // The first note that matches and passes all checks ends the
                                    // search with success.
                                    return "";
                                }
                            }
                        }
                    }
                }
                else if (CheckType == "2")//尾注
                {
                    // Endnotes follow the same two modes as footnotes, reading the settings
                    // through Range.Endnotes.
                    Endnotes FN = WordDoc.Endnotes;
                    // As with footnotes, a document with no endnotes fails before any mode is
                    // chosen.
                    if (FN.Count == 0)
                    {
                        return vApt.ErrorInfo;
                    }
                    for (int i = 1; i <= FN.Count; i++)
                    {
                        Endnote tNote = FN[i];
                        if (tNote.Range.Endnotes == null)
                        {
                            continue;
                        }
                        if (CheckName == "")//只考虑属性
                        {
                            if (Position != "")//检查尾注位置
                            {
                                // For endnotes, "0" fails on end-of-section placement and
                                // "9999999" fails on end-of-document placement.
                                if (Position == "0" && tNote.Range.Endnotes.Location == WdEndnoteLocation.wdEndOfSection ||
                                    Position == "9999999" && tNote.Range.Endnotes.Location == WdEndnoteLocation.wdEndOfDocument)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (NumruleCheck && tNote.Range.Endnotes.NumberingRule != Numrule)//检查编号
                            {         //0：贯穿，1:节，2，页
                                return vApt.ErrorInfo;
                            }
                            if (SnstyleCheck && (int)tNote.Range.Endnotes.NumberStyle != Snstyle)//检查尾注样式
                            { //【样式】0：阿拉伯数字;1：大写罗马数字;2：小写罗马数字;3：大写英文字母;4：小写英文字母
                                return vApt.ErrorInfo;
                            }
                            if (Sfstart != "")//检查尾注起始编号
                            {
                                if (Sfstart != tNote.Range.Endnotes.StartingNumber.ToString())
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (ReferencedText != "")//检查尾注引用文字
                            {
                                if (ReferencedText != tNote.Reference.Text.Replace("\r", "").Trim())
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            // The same font settings are applied to endnote text, so one rule can
                            // describe both kinds of note.
                            if (GetNoteFontResult(WordDoc, tNote.Range.Font, TextEffectText, BTfontsizestr,
                            BTisbold, BTisstrike,
                            BTfontnamestr, BTUnderlineCheck, BTUnderline, BTUnderlineColorText, BTcolorCheck, BTcolorType,
                            BTcolortext, BTCRstr, BTunderline,
                            BTFAstr, BTbackcolortext, BTbold, BTitalic, BTstrike) == false)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        else
                        {
                            // As in the footnote branch, a note whose text matches but fails a
                            // check only moves the loop on.
                            if (CheckName == tNote.Range.Text.Replace("\r", "").Trim())
                            {
                                if (Position != "")//检查尾注位置
                                {
                                    if (Position == "0" && tNote.Range.Endnotes.Location == WdEndnoteLocation.wdEndOfSection ||
                                        Position == "9999999" && tNote.Range.Endnotes.Location == WdEndnoteLocation.wdEndOfDocument)
                                    {
                                        continue;
                                    }
                                }
                                if (NumruleCheck && tNote.Range.Endnotes.NumberingRule != Numrule)//检查编号
                                {         //0：贯穿，1:节，2，页
                                    continue;
                                }
                                if (SnstyleCheck && (int)tNote.Range.Endnotes.NumberStyle != Snstyle)//检查尾注样式
                                { //【样式】0：阿拉伯数字;1：大写罗马数字;2：小写罗马数字;3：大写英文字母;4：小写英文字母
                                    continue;
                                }
                                if (Sfstart != "")//检查尾注起始编号
                                {
                                    if (Sfstart != tNote.Range.Endnotes.StartingNumber.ToString())
                                    {
                                        continue;
                                    }
                                }
                                if (ReferencedText != "")//检查尾注引用文字
                                {
                                    if (ReferencedText != tNote.Reference.Text.Replace("\r", "").Trim())
                                    {
                                        continue;
                                    }
                                }
                                if (GetNoteFontResult(WordDoc, tNote.Range.Font, TextEffectText, BTfontsizestr,
                                BTisbold, BTisstrike,
                                BTfontnamestr, BTUnderlineCheck, BTUnderline, BTUnderlineColorText, BTcolorCheck, BTcolorType,
                                BTcolortext, BTCRstr, BTunderline,
                                BTFAstr, BTbackcolortext, BTbold, BTitalic, BTstrike) == true)
                                {
                                    return "";
                                }
                            }
                        }
                    }
                }
                // This is reached after a full loop or an unknown type. With no name given it
                // means nothing failed, so the result is "". With a name given it means no note
                // matched and passed, so the result is ErrorInfo.
                if (CheckName == "")
                {
                    return "";
                }
                else
                {
                    return vApt.ErrorInfo;
                }
            }
            catch (System.Exception ex)
            {
                // Callers get the exception text as the result, so any non-empty string reads as a
                // failed check.
                return ex.Message;
            }
        }

        /// <summary>
        /// Unlike FootEndNote, this is an instance method. The work runs inside
        /// ComDynamicInvoke.Dyanmic, which hands the lambda the document as a dynamic object, and
        /// the lambda's string becomes the result.
        /// </summary>
        public  string TextFormat(Document wordDoc, Appointer vApt)
        {
            return ComDynamicInvoke.Dyanmic(wordDoc, (dynamic WordDoc) =>
            {
                try
                {
                    // Attributes[1] is the paragraph selector and Attributes[0] the alignment as
                    // an integer. A missing attribute or a non-numeric alignment throws and
                    // returns the exception message.
                    string CheckName = vApt.Attributes[1];
                    WdParagraphAlignment CheckType = (WdParagraphAlignment)System.Convert.ToInt32(vApt.Attributes[0]);
                    bool bCheckName = false;
                    // The selector is resolved against the current paragraph count. If the helper
                    // sets bCheckName, the selector is treated as invalid and the check fails.
                    List<int> Nums = DratetraWordHelper.GetNumByString(CheckName, WordDoc.Paragraphs.Count, ref bCheckName);
                    if (bCheckName)
                    {
                        return vApt.ErrorInfo;
                    }
                    // A 0 in the resolved list means the whole document, so only the alignment of
                    // the entire Paragraphs collection is compared and the other numbers are
                    // ignored.
                    if (Nums.Contains(0))
                    {
                        if (WordDoc.Paragraphs.Alignment != CheckType) { return vApt.ErrorInfo; }
                    }
                    else
                    {
                        foreach (var vNum in Nums)
                        {
                            // Each chosen number must be present in this document's paragraph
                            // mapping. A number with no entry fails the check before its alignment
                            // is read.
                            if (ParagrapNumMapping[WordDoc].ContainsKey(vNum) == false)
                            {
                                return vApt.ErrorInfo;
                            }

                            // Both sides are cast to int, so the comparison works on the numeric
                            // alignment value whatever type the mapped paragraph's Alignment has.
                            if ((int)(ParagrapNumMapping[WordDoc][vNum].Alignment) != (int)CheckType)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                    }
                    // This is reached only when the whole-document alignment matched or every
                    // chosen paragraph matched.
                    return "";
                }
                catch (System.Exception ex)
                {
                    return ex.Message;
                }
            });
        }
    }
}
