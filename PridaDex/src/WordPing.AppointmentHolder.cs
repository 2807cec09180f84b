/*
 * Checks whether a Word document contains a text box or text-effect shape whose text and
 * formatting meet the rule held in PendingAppointment. Validate first turns the rule's
 * AdditionalAttributes into optional constraints. Each constraint stays at an empty string, or at
 * the 12345 sentinel, when the rule does not set it. It then scans the shapes for the first one
 * whose text equals Attributes[0] and checks every constraint that was set against that shape's
 * font, position, paragraph indent, outline or glow. The result is an empty string on success, the
 * rule's ErrorInfo on a mismatch, or an exception message when anything throws.
 */
using System;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        private sealed partial class AppointmentHolder
        {
            /// <summary>
            /// The rule that Validate checks.
            /// </summary>
            internal Appointer PendingAppointment { get; set; }

            /// <summary>
            /// Only "" means the matching shape passed every set constraint, and any other string
            /// means failure. WordDoc is dynamic, so each member lookup on it is resolved at run
            /// time.
            /// </summary>
            internal string Validate(dynamic WordDoc)
            {
                try
                {
                    // The first attribute is the exact text the shape must hold; a rule with no
                    // attributes throws here and the catch returns that message.
                    string TextContent = PendingAppointment.Attributes[0];
                    string ZiShe = "";
                    string ZiHao = "";
                    // 12345 marks bold or italic as unconstrained; a parsed flag replaces it with
                    // -1 or 0, the values Word reports for true and false.
                    int Jia = 12345;
                    int Xie = 12345;
                    string YanSe = "";
                    string ZiTiXiaoGuo = "";
                    string Cuxian = "";
                    string TextGanRaoXiaoguo = "";
                    string Hengxian1YanSe = "";
                    string wordart_Jiaqiang = "";
                    string ZdyFangshi = "";
                    string TlWidth = "";
                    // Prefixes S, C, L and F are tested case-insensitively and the first branch
                    // that matches wins, so an entry starting with F1 falls through to the
                    // key=value branch.
                    for (int i = 0; i < PendingAppointment.AdditionalAttributes.Count; i++)
                    {
                        //如果无标记
                        if (PendingAppointment.AdditionalAttributes[i].ToUpper().StartsWith("S"))
                        {
                            string HzGuer = PendingAppointment.AdditionalAttributes[i].Substring(1).Trim();
                            string ComaO = "";
                            // The first operator in ComparisonOperators that appears anywhere in
                            // the value is taken, so list order decides between overlapping
                            // operators. For "S>=12", HzGuer is ">=12"; if ">=" is the first
                            // listed operator it contains, the lookup key becomes "12".
                            for (int j = 0; j < DratetraWordHelper.ComparisonOperators.Count; j++)
                            {
                                if (HzGuer.Contains(DratetraWordHelper.ComparisonOperators[j]))
                                {
                                    ComaO = DratetraWordHelper.ComparisonOperators[j];
                                    break;
                                }
                            }
                            // A size name found in FontDictionary is replaced by its mapped value
                            // with the operator kept in front; anything else, such as a plain
                            // number, is kept as written for CompareNumber.
                            if (DratetraWordHelper.FontDictionary.ContainsKey(ComaO == "" ? HzGuer : HzGuer.Replace(ComaO, "")))
                                ZiHao = ComaO + DratetraWordHelper.FontDictionary[ComaO == "" ? HzGuer : HzGuer.Replace(ComaO, "")].ToString();
                            else
                                ZiHao = HzGuer;
                        }
                        else if (PendingAppointment.AdditionalAttributes[i].ToUpper().StartsWith("C"))
                        {
                            string HzGuer = PendingAppointment.AdditionalAttributes[i].Substring(1).Trim();
                            YanSe = HzGuer;
                        }
                        else if (PendingAppointment.AdditionalAttributes[i].ToUpper().StartsWith("L"))
                        {
                            string StrTemp = PendingAppointment.AdditionalAttributes[i].Substring(1).Trim();
                            Hengxian1YanSe = StrTemp;
                        }
                        else if (PendingAppointment.AdditionalAttributes[i].ToUpper().StartsWith("F") && (!PendingAppointment.AdditionalAttributes[i].ToUpper().StartsWith("F1")))
                        {
                            string StrTemp = PendingAppointment.AdditionalAttributes[i].Substring(1).Trim();
                            ZiShe = StrTemp;
                        }
                        //如果有标记
                        else
                        {
                            // Entries here must read key=value. With no '=' IndexOf returns -1,
                            // Substring throws, and the catch returns that message. Keys are
                            // matched case-sensitively and unknown keys are ignored.
                            String StrTmpKey = PendingAppointment.AdditionalAttributes[i].Substring(0, PendingAppointment.AdditionalAttributes[i].IndexOf("=")).Trim();
                            string StrTmpValue = PendingAppointment.AdditionalAttributes[i].Substring(PendingAppointment.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                            switch (StrTmpKey)
                            {
                                case "B":
                                    // Only "1" turns the flag on: "B=1" gives -1, while "B=0" or
                                    // any other value gives 0.
                                    if (StrTmpValue == "1")
                                    {
                                        Jia = -1;
                                        break;
                                    }
                                    else
                                    {
                                        Jia = 0;
                                        break;
                                    }
                                case "I":
                                    if (StrTmpValue == "1")
                                    {
                                        Xie = -1;
                                        break;
                                    }
                                    else
                                    {
                                        Xie = 0;
                                        break;
                                    }
                                case "F1":
                                    ZiTiXiaoGuo = StrTmpValue;
                                    break;
                                case "P":
                                    TlWidth = StrTmpValue;
                                    break;
                                case "V":
                                    TextGanRaoXiaoguo = StrTmpValue;
                                    break;
                                case "T":
                                    Cuxian = StrTmpValue;
                                    break;
                                case "W":
                                    wordart_Jiaqiang = StrTmpValue;
                                    break;
                                case "TL":
                                    ZdyFangshi = StrTmpValue;
                                    break;
                            }
                        }
                    }
                    int fxStartId = 0;
                    // Word's Shapes collection is 1-based. This pass only checks whether any text
                    // box or text effect exists, so a document without one fails before any text
                    // is compared.
                    for (int shapeid = 1; shapeid <= WordDoc.Shapes.Count; shapeid++)
                    {
                        if (WordDoc.Shapes[shapeid].Type == MsoShapeType.msoTextBox || WordDoc.Shapes[shapeid].Type == MsoShapeType.msoTextEffect)
                            fxStartId++;
                    }
                    if (fxStartId == 0)
                        return PendingAppointment.ErrorInfo;
                    // Only the counted shape types are searched, and the first shape whose text
                    // matches decides the result.
                    for (int shapeid = 1; shapeid <= WordDoc.Shapes.Count; shapeid++)
                    {
                        Word.Shape objTxtBox = WordDoc.Shapes[shapeid];
                        if (objTxtBox.Type != MsoShapeType.msoTextBox && objTxtBox.Type != MsoShapeType.msoTextEffect)
                            continue;
                        // Paragraph marks are removed before the exact, case-sensitive comparison,
                        // so a box reading "Hello\r" matches the text "Hello".
                        if (objTxtBox.TextFrame.TextRange.Text.Replace("\r", "") == TextContent)
                        {
                            Word.Paragraph objparaformat = objTxtBox.TextFrame.TextRange.Paragraphs[1];
                            Word.Font objtxboxfont = objTxtBox.TextFrame.TextRange.Font;
                            if (ZiShe != "")
                            {
                                // && binds tighter than ||. "=Name" requires the East Asian font
                                // name to equal Name, "<>Name" requires it to differ, and a value
                                // with neither prefix checks nothing.
                                if (ZiShe.StartsWith("=") && objtxboxfont.NameFarEast != ZiShe.Replace("=", "") || ZiShe.StartsWith("<>") && objtxboxfont.NameFarEast == ZiShe.Replace("<>", ""))
                                    return PendingAppointment.ErrorInfo;
                            }
                            if (ZiHao != "" && !CompareNumber(WordDoc.Application, objtxboxfont.Size, ZiHao))
                                return PendingAppointment.ErrorInfo;
                            // Word reports mixed bold or italic within the range as neither -1 nor
                            // 0, so such text fails either setting.
                            if (Jia != 12345 && objtxboxfont.Bold != Jia)
                                return PendingAppointment.ErrorInfo;
                            if (Xie != 12345 && objtxboxfont.Italic != Xie)
                                return PendingAppointment.ErrorInfo;
                            if (YanSe != "" && !DratetraWordHelper.CompareColor(objtxboxfont.Color, YanSe, true, objtxboxfont.ColorIndex))
                                return PendingAppointment.ErrorInfo;
                            // V and T compare the shape's Left and Top positions, in points,
                            // against their condition strings.
                            if (TextGanRaoXiaoguo != "" && !CompareNumber(WordDoc.Application, objTxtBox.Left, TextGanRaoXiaoguo))
                                return PendingAppointment.ErrorInfo;
                            if (Cuxian != "" && !CompareNumber(WordDoc.Application, objTxtBox.Top, Cuxian))
                                return PendingAppointment.ErrorInfo;
                            // The unit suffixes 字符 and 磅 are stripped so only the number and any
                            // operator reach CompareNumber; this indent is measured in character
                            // units.
                            if (ZiTiXiaoGuo != "" && !CompareNumber(WordDoc.Application, objparaformat.CharacterUnitFirstLineIndent, ZiTiXiaoGuo.Replace("字符", "").Trim()))
                                return PendingAppointment.ErrorInfo;
                            if (wordart_Jiaqiang != "" && !CompareNumber(WordDoc.Application, objtxboxfont.Line.Weight, wordart_Jiaqiang.Replace("磅", "")))
                                return PendingAppointment.ErrorInfo;
                            if (ZdyFangshi != "" && !GetGlowRes(objtxboxfont.Glow, ZdyFangshi))
                                return PendingAppointment.ErrorInfo;
                            if (Hengxian1YanSe != "" && !DratetraWordHelper.CompareColor(objtxboxfont.Line.ForeColor.RGB, Hengxian1YanSe))
                                return PendingAppointment.ErrorInfo;
                            if (TlWidth != "")
                            {
                                // The font's attributes are turned into a key for WordArtTypes; a
                                // missing key, or a mapped value whose text differs from the P
                                // value, fails the check.
                                string strfont = GetAttrValueStringByFont(objtxboxfont);
                                if (!WordArtTypes.ContainsKey(strfont) || WordArtTypes[strfont].ToString() != TlWidth)
                                    return PendingAppointment.ErrorInfo;
                            }
                            // Only the first shape with matching text is judged; once it passes,
                            // later shapes with the same text are never examined.
                            return "";
                        }
                    }
                    // Reached when text boxes or text effects exist but none holds the expected
                    // text.
                    return PendingAppointment.ErrorInfo;
                }
                catch (Exception e)
                {
                    // Any COM or parsing failure is reported by its message rather than by
                    // ErrorInfo, so it still counts as a failure.
                    return e.Message;
                }
            }
        }
    }
}
