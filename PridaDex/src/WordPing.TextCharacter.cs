/*
 * Checks the character formatting of a Word document against a rule object. It returns an empty
 * string when the rule holds, the rule's error text when it fails, or an exception message if
 * anything throws. The first attribute picks the target: a numeric value names paragraphs, and
 * anything else is literal text found through a per-document mapping of text to paragraphs. The
 * additional attributes are parsed once into expected font name, Western font name, size, bold,
 * italic, colours, underline, emphasis mark, enclosed-character type and style, and text-shadow
 * settings, with unset values meaning the check is skipped. Each target range is tested for
 * enclosed-character fields first and font properties afterwards, and the first failing test ends
 * the method.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PridaDex
{
    /// <summary>
    /// 检查文件
    /// </summary>
    public partial class WordPing : IPing
    {
        /// <summary>
        /// Returns at the first failed check, so once one test fails, the rest of that range and
        /// any later ranges are not examined.
        /// </summary>
        public string TextCharacter(Microsoft.Office.Interop.Word.Document wordDoc, Appointer vApt)
        {
            try
            {
                // dWord lets the character branch and the size comparison reach Fields and
                // Application late-bound.
                dynamic dWord = wordDoc;
                string Paragraphs = "";
                string Characters = "";
                // Attributes[0] alone chooses the mode: a value such as "3" is treated as a
                // paragraph spec, while a non-numeric value such as "ab" is treated as the exact
                // text to find.
                if (IsNumeric(vApt.Attributes[0]))
                {
                    Paragraphs = vApt.Attributes[0];
                }
                else
                {
                    Characters = vApt.Attributes[0];
                }
                string Name = ""; //字体名称
                string NameAscii = ""; //西文字体
                string Font = "";  //字号(大小)
                // 12345 is a sentinel meaning not checked; a request stores -1 for on and 0 for
                // off, matching how Word reports Bold and Italic as integers.
                int Bold = 12345; //是否加粗
                int Italic = 12345; //是否斜体
                string UnderlineColor = ""; //下划线颜色
                string Color = ""; //字体颜色
                // The Underline, EncloseStyle and EnclosureType defaults are read only when the
                // matching Use or check flag is set, so the defaults themselves never decide a
                // result.
                WdUnderline Underline = WdUnderline.wdUnderlineNone; //下划线类型
                string EmphasisMark = ""; //着重号
                bool UseUnderline = false; //是否检查下划线
                bool UseEmphasisMark = false; //是否检查着重号
                bool checkEnclosureType = false; //是否检查圈型类型
                bool checkEncloseStyle = false; //是否检查带圈样式
                WdEncloseStyle EncloseStyle = WdEncloseStyle.wdEncloseStyleNone; //圈型样式
                WdEnclosureType EnclosureType = WdEnclosureType.wdEnclosureCircle; //圈型类型
                string WordText = "";
                string WordSpace = "";
                // Prefixes are tested in order and case-insensitively, so "FEN" must come before
                // "F" or a Western-font entry would be read as a font name; entries matching none
                // of the prefixes are parsed as case-sensitive key=value pairs.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("S"))
                    {
                        string sValue = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        string strAttr = "";
                        // The first operator in ComparisonOperators found anywhere in the value is
                        // kept. It is stripped only to look up the size name, then put back in
                        // front of the looked-up value so CompareNumber still sees it. With no
                        // operator, or a name not in FontDictionary, the raw text is passed on.
                        foreach (string strAttrOne in DratetraWordHelper.ComparisonOperators)
                        {
                            if (sValue.Contains(strAttrOne))
                            {
                                strAttr = strAttrOne;
                                break;
                            }
                        }
                        if (DratetraWordHelper.FontDictionary.ContainsKey(strAttr == "" ? sValue : sValue.Replace(strAttr, "")))
                        {
                            Font = strAttr + DratetraWordHelper.FontDictionary[strAttr == "" ? sValue : sValue.Replace(strAttr, "")].ToString();
                        }
                        else
                        {
                            Font = sValue;
                        }
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("C"))
                    {
                        Color = vApt.AdditionalAttributes[i].Substring(1).Trim();
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("UC"))
                    {
                        UnderlineColor = vApt.AdditionalAttributes[i].Substring(2).Trim();
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FEN"))
                    {
                        NameAscii = vApt.AdditionalAttributes[i].Substring(3).Trim();
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("F"))
                    {
                        Name = vApt.AdditionalAttributes[i].Substring(1).Trim();
                    }
                    else
                    {
                        // An entry with no '=' gives IndexOf -1, so Substring throws and the catch
                        // below turns that into the returned message; unknown keys fall through
                        // the switch and are ignored.
                        int nIndex = vApt.AdditionalAttributes[i].IndexOf('=');
                        string sKey = vApt.AdditionalAttributes[i].Substring(0, nIndex).Trim();
                        string sValue = vApt.AdditionalAttributes[i].Substring(nIndex + 1).Trim();
                        switch (sKey)
                        {
                            case "B":
                                // Any value other than "1", including "0" or an empty value,
                                // requests "not bold".
                                if (sValue == "1")
                                {
                                    Bold = -1;
                                }
                                else
                                {
                                    Bold = 0;
                                }
                                break;
                            case "I":
                                if (sValue == "1")
                                {
                                    Italic = -1;
                                }
                                else
                                {
                                    Italic = 0;
                                }
                                break;
                            case "U":
                                UseUnderline = true;
                                // The number is cast directly to WdUnderline, so it must be the
                                // numeric value of one of Word's underline constants; non-numeric
                                // text throws.
                                Underline = (WdUnderline)int.Parse(sValue);
                                break;
                            case "E":
                                UseEmphasisMark = true;
                                EmphasisMark = sValue;
                                break;
                            case "WT":
                                WordText = sValue;
                                break;
                            case "WS":
                                WordSpace = sValue;
                                break;
                            // The value has the form (style,type), with either part optional. For
                            // example, "(1,2)" becomes "1,2", giving style 1 from the first
                            // character and type 2 from the text after the comma; "(,2)" checks
                            // only the type and "(1,)" only the style. Without a comma, "(1)" sets
                            // both to 1, since IndexOf returns -1 and Substring(0) keeps the whole
                            // string.
                            case "O":
                                sValue = sValue.Replace("(", "").Replace(")", "").Replace(" ", "");
                                if (sValue.StartsWith(","))
                                {
                                    checkEncloseStyle = false;
                                }
                                else
                                {
                                    checkEncloseStyle = true;
                                    EncloseStyle = (WdEncloseStyle)int.Parse(sValue.Substring(0, 1));
                                }
                                if (sValue.EndsWith(","))
                                {
                                    checkEnclosureType = false;
                                }
                                else
                                {
                                    checkEnclosureType = true;
                                    EnclosureType = (WdEnclosureType)int.Parse(sValue.Substring(sValue.IndexOf(",") + 1));
                                }
                                break;
                        }
                    }
                }
                if (Paragraphs != "")
                { //段落属性检查

                    int ParagrapsCount = wordDoc.Paragraphs.Count;

                    bool blRes = false;
                    // When GetNumByString sets blRes, the rule fails before any paragraph is read.
                    List<int> resList = DratetraWordHelper.GetNumByString(Paragraphs, ParagrapsCount, ref blRes);

                    if (blRes)
                    {
                        return (vApt.ErrorInfo);
                    }

                    foreach (int iPara in resList)
                    {
                        Range range1;
                        // Paragraph number 0 stands for the whole document content, since Word's
                        // Paragraphs collection starts at 1.
                        if (iPara != 0)
                        {
                            range1 = wordDoc.Paragraphs[iPara].Range;
                        }
                        else
                        {
                            range1 = wordDoc.Content;
                        }
                        // objFont describes the whole range; when a property varies across it,
                        // Word reports an undefined value, so such a range fails an equality check
                        // on that property.
                        Microsoft.Office.Interop.Word.Font objFont = ComDynamicInvoke.Dyanmic<Range, dynamic>(range1, GetFontMember);

                        #region 带圈判断
                        Fields wdyfield = ComDynamicInvoke.Dyanmic<Range, dynamic>(range1, GetFieldsMember);
                        if (checkEnclosureType || checkEncloseStyle)
                        {
                            int fnum = 0;
                            // Word collections are one-based, so j runs from 1 to Count inclusive.
                            for (int j = 1; j <= wdyfield.Count; j++)
                            {
                                Field field = wdyfield[j];
                                Range fieldCode = ComDynamicInvoke.Dyanmic<Field, dynamic>(field, GetCodeMember);
                                string tempstr1 = fieldCode.Text;
                                // Only fields whose code starts with the overlay form " eq \o\ac("
                                // count as enclosed characters; other fields in the range are
                                // ignored.
                                if (tempstr1.StartsWith(" eq \\o\\ac("))
                                {
                                    fnum++;
                                }
                            }
                            // A requested style of None demands that the range has no enclosed-character fields.
                            // Any other style, or a type alone, demands at least one.
                            if ((checkEncloseStyle && EncloseStyle == WdEncloseStyle.wdEncloseStyleNone && fnum > 0) || ((!checkEncloseStyle || EncloseStyle != WdEncloseStyle.wdEncloseStyleNone) && fnum == 0))
                            {
                                return (vApt.ErrorInfo);
                            }


                            // Every enclosed-character field in the range must then match, so one
                            // mismatch fails the rule; the text branch instead needs one match per
                            // searched character.
                            for (int j = 1; j <= wdyfield.Count; j++)
                            {
                                Field fd = wdyfield[j];
                                Range range2 = ComDynamicInvoke.Dyanmic<Field, dynamic>(fd, GetCodeMemberAlt);
                                if (range2.Text.StartsWith(" eq \\o\\ac("))
                                {
                                    // In a code such as " eq \o\ac(○,字)", one-based character 11
                                    // is the enclosing shape and character 13 is the enclosed
                                    // character. Character 2 lies inside the "eq" keyword, and
                                    // only its font size is used here.
                                    Range r2 = ComDynamicInvoke.Dyanmic<Range, Microsoft.Office.Interop.Word.Characters>(range2, GetCharactersFirst)[2]; //圈字符
                                    Range r4 = ComDynamicInvoke.Dyanmic<Range, Microsoft.Office.Interop.Word.Characters>(range2, GetCharactersSecond)[11]; //样式
                                    int Num1 = -1;
                                    // Shapes map to 0 to 3 in the order circle, square, triangle,
                                    // diamond; any other shape leaves -1, which matches no
                                    // requested type and so fails a type check.
                                    if (r4.Text == "○") { Num1 = 0; }
                                    else if (r4.Text == "□") { Num1 = 1; }
                                    else if (r4.Text == "△") { Num1 = 2; }
                                    else if (r4.Text == "◇") { Num1 = 3; }

                                    int Num2 = -1; //带圈字符大小
                                    // Equal sizes give 1 and differing sizes give 2; that number
                                    // is then compared with the numeric value of the requested
                                    // WdEncloseStyle.
                                    if (ComDynamicInvoke.Dyanmic<Range, Microsoft.Office.Interop.Word.Font>(r2, GetFontObject).Size != ComDynamicInvoke.Dyanmic<Range, Microsoft.Office.Interop.Word.Font>(r4, GetFontObjectAlt).Size) { Num2 = 2; }
                                    else { Num2 = 1; }

                                    if (checkEnclosureType)
                                    {
                                        //开启带圈批注才去判断类型是否一致
                                        if ((int)EnclosureType != Num1)
                                        {
                                            return (vApt.ErrorInfo);
                                        }
                                    }

                                    if (checkEncloseStyle)
                                    {
                                        //开启带圈批注才去判断带圈字符大小
                                        if ((int)EncloseStyle != Num2)
                                        {
                                            return (vApt.ErrorInfo);
                                        }
                                    }
                                }

                            }
                        }

                        #endregion


                        // A name without a leading "=" or "<>" sets no check at all; this
                        // comparison is case-sensitive, unlike the Western-font one below.
                        if (Name != "")
                        {//字体判断
                            if ((Name.StartsWith("=")) && (objFont.Name != Name.Replace("=", ""))) //等于
                            {
                                return (vApt.ErrorInfo);
                            }
                            else if ((Name.StartsWith("<>")) && (objFont.Name == Name.Replace("<>", ""))) //不等于
                            {
                                return (vApt.ErrorInfo);
                            }
                        }

                        if (NameAscii != "")
                        {
                            // Western font names are compared case-insensitively in this branch.
                            if ((NameAscii.StartsWith("=")) && (objFont.NameAscii.ToUpper() != NameAscii.Replace("=", "").ToUpper())) //等于
                            {
                                return (vApt.ErrorInfo);
                            }
                            else if ((NameAscii.StartsWith("<>")) && (objFont.NameAscii.ToUpper() == NameAscii.Replace("<>", "").ToUpper())) //不等于
                            {
                                return (vApt.ErrorInfo);
                            }
                        }

                        // Each clause applies only when its expectation was set. EmphasisMark "0"
                        // demands no mark and "1" demands any mark; other values impose nothing.
                        // CompareTextShadow is called for every range whether or not WT or WS were
                        // given, so it decides what empty settings mean.
                        if ((Font != "" && !CompareNumber(dWord.Application, objFont.Size, Font)) || ((Bold != 12345) && (objFont.Bold != Bold)) || (Italic != 12345 && objFont.Italic != Italic) || (Color != "" && !DratetraWordHelper.CompareColor(objFont.Color, Color, true, objFont.ColorIndex)) || (UseUnderline && objFont.Underline != Underline) || (UnderlineColor != "" && !DratetraWordHelper.CompareColor(objFont.UnderlineColor, UnderlineColor, false, WdColorIndex.wdBlack)) || (UseEmphasisMark && ((EmphasisMark == "0" && objFont.EmphasisMark != WdEmphasisMark.wdEmphasisMarkNone) || (EmphasisMark == "1" && objFont.EmphasisMark == WdEmphasisMark.wdEmphasisMarkNone))) || (!CompareTextShadow(WordText, WordSpace, ComDynamicInvoke.Dyanmic<Microsoft.Office.Interop.Word.Font, dynamic>(objFont, GetTextShadow))))
                        {
                            return (vApt.ErrorInfo);
                        }
                    }
                }
                else if (Characters != "")
                {
                    // blEnclose stays true unless some searched character lacks a matching
                    // enclosed field.
                    bool blEnclose = true;
                    #region 带圈判断
                    Fields wdyfield;
                    if (checkEnclosureType || checkEncloseStyle)
                    {
                        int fnum = 0;
                        // The count looks at every field in the whole document, not only the
                        // located text. It counts each pairing of a searched character with a
                        // field whose enclosed character equals it; for example, searching "ab" in
                        // a document with two enclosed "a" fields gives 2.
                        for (int i = 0; i < Characters.Length; i++)
                        {
                            String CharactersJ = Characters.Substring(i, 1);
                            for (int j = 1; j <= dWord.Fields.Count; j++)
                            {
                                Field field = dWord.Fields[j];
                                string tempstr1 = field.Code.Text;
                                if (tempstr1.StartsWith(" eq \\o\\ac("))
                                {
                                    Range range2 = field.Code.Characters[13];
                                    if (CharactersJ == range2.Text)
                                    {
                                        fnum++;
                                    }
                                }
                            }
                        }
                        if ((checkEncloseStyle && EncloseStyle == WdEncloseStyle.wdEncloseStyleNone && fnum > 0) || ((!checkEncloseStyle || EncloseStyle != WdEncloseStyle.wdEncloseStyleNone) && fnum == 0))
                        {
                            return (vApt.ErrorInfo);
                        }
                        // Each character of the text needs at least one enclosed field holding
                        // that character with a matching type and style. continue moves on to the
                        // next field after a mismatch, and break stops at the first match.
                        for (int i = 0; i < Characters.Length; i++)
                        {
                            String CharactersJ = Characters.Substring(i, 1);
                            bool bRes = false;
                            wdyfield = dWord.Fields;
                            for (int j = 1; j <= wdyfield.Count; j++)
                            {
                                Range range2 = ComDynamicInvoke.Dyanmic<Field, Range>(wdyfield[j], GetCodeRange);
                                if (range2.Text.StartsWith(" eq \\o\\ac("))
                                {
                                    Range r1 = range2.Characters[2];
                                    Range r2 = range2.Characters[11];   //样式
                                    Range r3 = range2.Characters[13];
                                    if (CharactersJ == r3.Text)
                                    {

                                        int Num1 = -1;
                                        if (r2.Text == "○") { Num1 = 0; }
                                        else if (r2.Text == "□") { Num1 = 1; }
                                        else if (r2.Text == "△") { Num1 = 2; }
                                        else if (r2.Text == "◇") { Num1 = 3; }

                                        int Num2 = -1; //带圈字符大小

                                        if (r1.Font.Size != r2.Font.Size) { Num2 = 2; }
                                        else { Num2 = 1; }

                                        if (checkEnclosureType && (int)EnclosureType != Num1) //开启带圈批注才去判断类型是否一致
                                        {
                                            continue;
                                        }

                                        if (checkEncloseStyle && EncloseStyle != (WdEncloseStyle)Num2) //开启带圈批注才去判断带圈字符大小
                                        {
                                            continue;
                                        }
                                        bRes = true;
                                        break;
                                    }

                                }
                            }
                            // One character without a match marks the whole enclosure test as
                            // failed and stops the search.
                            if (!bRes)
                            {
                                blEnclose = false;
                                break;
                            }
                        }
                    }
                    #endregion

                    if ((checkEnclosureType || checkEncloseStyle) && blEnclose == false)
                    {
                        return (vApt.ErrorInfo);
                    }
                    bool blCharFun = false;
                    // The mapping, keyed by document and then by the searched text, lists
                    // candidate paragraphs, each with the offset of the text within it; the first
                    // paragraph whose characters all pass satisfies the rule.
                    foreach (Paragraph Paragraph1 in ParagrapSubstringMapping[dWord][Characters].Keys)
                    {
                        int keyObject = ParagrapSubstringMapping[dWord][Characters][Paragraph1];
                        bool blRF;
                        blRF = true; //断字第一个字是否符合
                        Microsoft.Office.Interop.Word.Font Font1;
                        Range range1 = ComDynamicInvoke.Dyanmic<Paragraph, dynamic>(Paragraph1, GetRangeMember);
                        ComDynamicInvoke.Dyanmic<Range, dynamic>(range1, GetCharacters);
                        // The offset counts the characters before the match, so Word's one-based
                        // positions offset+1 through offset+Length cover the text; for example,
                        // offset 4 with a text length of 3 checks characters 5, 6 and 7.
                        for (int j = keyObject + 1; j <= Characters.Length + keyObject; j++)
                        {
                            // blRF is cleared before each character and set again only after all
                            // its checks pass, so a break leaves it false and the paragraph is
                            // rejected.
                            blRF = false;
                            Font1 = ComDynamicInvoke.Dyanmic<Range, dynamic>(Paragraph1.Range.Characters[j], GetFont);
                            if (Name != "")
                            {
                                if ((Name.StartsWith("=")) && (Font1.Name != Name.Replace("=", "")))
                                {//等于
                                    // A font name mismatch only rejects this paragraph, so a later
                                    // candidate can still match.
                                    break;
                                }
                                else if ((Name.StartsWith("<>")) && (Font1.Name == Name.Replace("<>", "")))
                                {
                                    break;//不等于
                                }
                            }

                            if (NameAscii != "")
                            {
                                // A Western font mismatch, by contrast, fails the whole rule
                                // immediately, and here the comparison is case-sensitive.
                                if ((NameAscii.StartsWith("=")) && (Font1.NameAscii != NameAscii.Replace("=", "")))
                                {
                                    return (vApt.ErrorInfo);//等于
                                }
                                else if ((NameAscii.StartsWith("<>")) && (Font1.NameAscii == NameAscii.Replace("<>", "")))
                                {
                                    return (vApt.ErrorInfo);//不等于
                                }
                            }

                            if ((Font != "" && !CompareNumber(dWord.Application, Font1.Size, Font)) || ((Bold != 12345) && (Font1.Bold != Bold)) || (Italic != 12345 && Font1.Italic != Italic) || (Color != "" && !DratetraWordHelper.CompareColor(Font1.Color, Color, true, Font1.ColorIndex)) || (UseUnderline && Font1.Underline != Underline) || (UnderlineColor != "" && !DratetraWordHelper.CompareColor(Font1.UnderlineColor, UnderlineColor, false, WdColorIndex.wdBlack)) || (UseEmphasisMark && ((EmphasisMark == "0" && Font1.EmphasisMark != WdEmphasisMark.wdEmphasisMarkNone) || (EmphasisMark == "1" && Font1.EmphasisMark == WdEmphasisMark.wdEmphasisMarkNone))) || (checkEnclosureType || checkEncloseStyle) && blEnclose == false)
                            {
                                break;
                            }
                            blRF = true;
                        }
                        // The text-shadow test reads the font of the whole paragraph range, not of
                        // the found characters, and a failure returns the error even if a later
                        // paragraph would have passed.
                        if (!CompareTextShadow(WordText, WordSpace, ComDynamicInvoke.Dyanmic<Microsoft.Office.Interop.Word.Font, dynamic>(ComDynamicInvoke.Dyanmic<Range, Microsoft.Office.Interop.Word.Font>(range1, GetWordFont), GetTextShadow2)))
                        {
                            return (vApt.ErrorInfo);
                        }
                        if (blRF)
                        {
                            blCharFun = true;
                            break;
                        }
                    }
                    // If no candidate paragraph passes, including when the mapping lists none, the
                    // rule fails.
                    if (!blCharFun)
                    {
                        return (vApt.ErrorInfo);
                    }
                    return ("");
                }
                // Reached when every listed paragraph passed, or when the first attribute set
                // neither Paragraphs nor Characters.
                return ("");
            }
            catch (Exception ex)
            {
                // Any exception, whether from COM calls, number parsing or lookups, is reported as
                // its message instead of the rule's ErrorInfo, so callers get a non-empty string
                // either way.
                return ex.Message;
            }
        }
    }
}
