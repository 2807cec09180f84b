/*
 * Checks whether a Word document contains a text box or WordArt text effect whose text matches an
 * expected string, and whether that shape's formatting meets a set of expected conditions.
 * InsertWordArt first parses the Appointer's AdditionalAttributes into expectation strings. It
 * then scans the document's shapes for the first text box or text effect whose text equals
 * Attributes[0], and tests each requested expectation against it in turn, using CompareNumber,
 * CompareColor, GetGlowRes and the WordArtTypes table. It returns an empty string when every
 * requested check passes, vApt.ErrorInfo when no shape matches or a check fails, and an
 * exception's message when any step throws.
 */
using System;
using System.Linq;

using Wellazo;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// Expectations left empty, or left at the 12345 sentinel, are skipped. An Appointer with
        /// no additional attributes therefore only tests that a text box or text effect with the
        /// expected text exists.
        /// </summary>
        public static string InsertWordArt(Document wordDoc, Appointer vApt)
        {
            // The checks run inside a lambda whose dynamic parameter is used as the document, and
            // the lambda's string result is what this method returns.
            return ComDynamicInvoke.Dyanmic<Document, string>(wordDoc, (dynamic WordDoc) =>
            {
                int j;
                int wait, waitnow;
                string res_cfont = "", res_align = "", res_valign = "", res_tca = "", res_indent = "", res_weight = "", res_shadow = "";
                string key, value, sw;
                int index;
                try
                {
                    // This is the expected shape text, compared below with the shape's text after
                    // its carriage returns are removed.
                    string content_str = vApt.Attributes[0];

                    String str1 = "";

                    String str2 = "";

                    str1 = "";
                    res_cfont = "";
                    int bold = 12345, itatic = 12345;
                    string uniline_str = "";
                    string color_str = "";

                    // Each entry is classified case-insensitively by its first letter, in the
                    // order S, C, L, then F except F1. Everything else is split as key=value, so
                    // an entry starting with S, for example, never reaches the switch.
                    for (int z = 0; z < vApt.AdditionalAttributes.Count; ++z)
                    {

                        if (vApt.AdditionalAttributes[z].ToUpper().StartsWith("S"))
                        {
                            str2 = vApt.AdditionalAttributes[z].Substring(1).Trim();

                            sw = "";
                            // The operator found is the first one in ComparisonOperators list
                            // order that appears anywhere in the text.
                            for (index = 0; index < DratetraWordHelper.ComparisonOperators.Count; index++)
                            {
                                if (str2.Contains(DratetraWordHelper.ComparisonOperators[index]))
                                {
                                    sw = DratetraWordHelper.ComparisonOperators[index];
                                    break;
                                }
                            }
                            // The operand without its operator is looked up in FontDictionary, and
                            // on a hit the operator is put back in front of the mapped value. With
                            // operator = and an entry k -> v, 'S=k' yields '=v'. On a miss the raw
                            // text, operator included, is kept.
                            if (DratetraWordHelper.FontDictionary.ContainsKey(sw == "" ? str2 : str2.Replace(sw, "")))
                            {
                                res_cfont = sw + DratetraWordHelper.FontDictionary[sw == "" ? str2 : str2.Replace(sw, "")];
                            }
                            else
                            {
                                res_cfont = str2;
                            }
                            

                            continue;
                        }

                        if (vApt.AdditionalAttributes[z].ToUpper().StartsWith("C"))
                        {
                            str2 = vApt.AdditionalAttributes[z].Substring(1).Trim();
                            color_str = str2;
                            continue;
                        }

                        if (vApt.AdditionalAttributes[z].ToUpper().StartsWith("L"))
                        {
                            str2 = vApt.AdditionalAttributes[z].Substring(1).Trim();
                            uniline_str = str2;
                            continue;
                        }

                        // F1 is excluded here so that it falls through to the key=value switch as
                        // the first-line indent.
                        if (vApt.AdditionalAttributes[z].ToUpper().StartsWith("F") && !vApt.AdditionalAttributes[z].ToUpper().StartsWith("F1"))
                        {
                            str2 = vApt.AdditionalAttributes[z].Substring(1).Trim();
                            str1 = str2;
                            continue;
                        }

                        // For an entry without '=', IndexOf returns -1 and Substring throws, so
                        // the catch below returns that exception's message. Keys are matched
                        // case-sensitively, and unknown keys are ignored.
                        key = vApt.AdditionalAttributes[z].Substring(0, vApt.AdditionalAttributes[z].IndexOf("=")).Trim();
                        value = vApt.AdditionalAttributes[z].Substring(vApt.AdditionalAttributes[z].IndexOf("=") + 1).Trim();

                        switch (key)
                        {
                            case "B":
                                if (value == "1")
                                {
                                    bold = -1;
                                }
                                else
                                {
                                    bold = 0;
                                }

                                break;


                            case "I":
                                if (value == "1")
                                {
                                    itatic = -1;
                                }
                                else
                                {
                                    itatic = 0;
                                }
                                break;

                            case "F1":
                                res_indent = value;
                                break;

                            case "P":
                                res_tca = value;
                                break;

                            case "V":
                                res_align = value;
                                break;

                            case "T":
                                res_valign = value;
                                break;

                            case "W":
                                res_weight = value;
                                break;

                            case "TL":
                                res_shadow = value;
                                break;

                        }
                    }

                    wait = 0;
                    // Shapes is a 1-based COM collection. This pass only counts text boxes and
                    // text effects, so a document with none fails early.
                    for (waitnow = 1; waitnow <= WordDoc.Shapes.Count; waitnow++)
                    {
                        if (WordDoc.Shapes[waitnow].Type == MsoShapeType.msoTextBox || WordDoc.Shapes[waitnow].Type == MsoShapeType.msoTextEffect)
                        {
                            wait = wait + 1;
                        }
                    }
                    if (wait == 0)
                    {
                        return vApt.ErrorInfo;
                    }


                    // At least one shape exists here, so index 1 is valid. The search stops at the
                    // first text box or text effect whose text matches, even if that shape then
                    // fails a check.
                    j = 1;

                    while (true)
                    {
                        Microsoft.Office.Interop.Word.Shape oShape = (Microsoft.Office.Interop.Word.Shape)(WordDoc.Shapes[j]);
                        // Word ends paragraph text with char 13, so it is stripped before the
                        // exact comparison with content_str.
                        if ((oShape.Type == MsoShapeType.msoTextBox || oShape.Type == MsoShapeType.msoTextEffect) && oShape.TextFrame.TextRange.Text.Replace(((char)13).ToString(), "") == content_str)
                        {

                            Paragraph p = oShape.TextFrame.TextRange.Paragraphs[1];

                            Microsoft.Office.Interop.Word.Font ifont;
                            ifont = oShape.TextFrame.TextRange.Font;

                            if (str1 != "")
                            {
                                // str1 must start with = (the far-east font name must equal the
                                // rest) or with <> (it must differ), and any other form applies no
                                // check. Replace removes every occurrence of the operator, not
                                // only the leading one.
                                if ((str1.StartsWith("=") && ifont.NameFarEast != str1.Replace("=", "")) || (str1.StartsWith("<>") && ifont.NameFarEast == str1.Replace("<>", "")))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }

                            // res_cfont carries its own operator and is handed to CompareNumber
                            // together with the font size.
                            if (res_cfont != "" && !WordPing.CompareNumber(WordDoc.Application, ifont.Size, res_cfont))
                            {
                                return vApt.ErrorInfo;
                            }

                            if (bold != 12345 && ifont.Bold != bold)
                            {
                                return vApt.ErrorInfo;
                            }

                            if (itatic != 12345 && ifont.Italic != itatic)
                            {
                                return vApt.ErrorInfo;
                            }

                            // The font's Color and ColorIndex are both passed to CompareColor
                            // along with the expected C text.
                            if (color_str != "" && !DratetraWordHelper.CompareColor(ifont.Color, color_str, true, ifont.ColorIndex))
                            {

                                return vApt.ErrorInfo;
                            }
                            // The shape's Left is checked against V here, and its Top against T
                            // just below.
                            if (res_align != "" && !WordPing.CompareNumber(WordDoc.Application, oShape.Left, res_align))
                            {
                                return vApt.ErrorInfo;
                            }
                            if (res_valign != "" && !WordPing.CompareNumber(WordDoc.Application, oShape.Top, res_valign))
                            {
                                return vApt.ErrorInfo;
                            }


                            //第一行缩进
                            if (res_indent != "" && !WordPing.CompareNumber(WordDoc.Application, p.CharacterUnitFirstLineIndent, res_indent.Replace("字符", "").Trim()))
                            {
                                // Reached when the first paragraph's first-line indent, in
                                // character units, fails the F1 expectation once the unit suffix
                                // is removed.
                                return vApt.ErrorInfo;

                            }

                            // W is compared with the outline weight of the text after its unit
                            // suffix is stripped.
                            if (res_weight != "" && !WordPing.CompareNumber(WordDoc.Application, ifont.Line.Weight, res_weight.Replace("磅", "")))
                            {
                                return vApt.ErrorInfo;
                            }

                            //艺术字有无阴处效果判别
                            if (res_shadow != "")
                            {

                                // The TL value and the font's Glow format go to GetGlowRes, which
                                // decides whether this check passes.
                                if (!GetGlowRes(ifont.Glow, res_shadow))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            //艺术字有无线条判别
                            if (uniline_str != "" && !DratetraWordHelper.CompareColor(ifont.Line.ForeColor.RGB, uniline_str))
                            {
                                // Reached when the L color does not match the foreground RGB of
                                // the text outline.
                                return vApt.ErrorInfo;
                            }

                            //判断艺术字类型
                            if (res_tca != "")
                            {
                                // The font's attributes are reduced to a lookup key. The check
                                // fails if that key is absent from WordArtTypes or if its mapped
                                // type differs from P as a string.
                                String fontAttribute = GetAttrValueStringByFont(ifont);

                                if (!WordArtTypes.ContainsKey(fontAttribute) || !WordArtTypes[fontAttribute].ToString().Equals(res_tca))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }

                            // Every requested check passed for the first matching shape.
                            return "";
                        }

                        j = j + 1;
                        // Shapes.Count is read again on each pass, and the loop ends after the
                        // last shape if none matched.
                        if (j > WordDoc.Shapes.Count) { break; }
                    }

                    // Shapes exist, but none of the text boxes or text effects has the expected
                    // text.
                    return vApt.ErrorInfo;
                }
                catch (System.Exception ee)
                {
                    // Any COM or parsing exception is reported through its message instead of
                    // ErrorInfo, so a failure returns a non-empty string either way.
                    return ee.Message; 
                }
            });
        }
    }
}
