/*
 * Runs two checks against an open Word document, guided by an Appointer instruction. Each returns
 * an empty string on pass, the instruction's ErrorInfo on fail, or the exception message if
 * anything inside throws. InsertTextFrame reads the expected text and formatting from the
 * instruction's attributes. It then collects text-bearing text boxes and auto shapes from the
 * floating shapes, descending up to two group levels, and passes on the first candidate that meets
 * every criterion. InsertDomain searches body fields, then inline-shape fields, then fields inside
 * text box and auto shape frames, comparing result text and mapped category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo;
using Wellazo.Windows;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;
using System.Drawing;
using Wellazo.Office;

namespace PridaDex
{
    /// <summary>
    /// Word检查插件
    /// </summary>
    public partial class WordPing : IPing
    {
        /// <summary>
        /// 插入文本框后执行的插件，返回检查结果
        /// </summary>
        /// <param name="WordDoc">word文件对象</param>
        /// <param name="vApt">检查指令</param>
        /// <returns></returns>
        public static string InsertTextFrame(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // Attributes[0] is the 1-based position of the shape to check within the collected
                // list, with 0 meaning any shape. Attributes[2] is the text the shape must
                // contain.
                int index = Convert.ToInt32(vApt.Attributes[0]);
                string text = vApt.Attributes[2];
                string font = "";
                string fontsize = "";
                string color = "";
                // 12345 is a sentinel meaning no bold requirement. A B entry replaces it with -1,
                // which is how Word reports true, or with 0. The italic field below works the same
                // way.
                int bold = 12345;
                int italic = 12345;
                string propertyname = "";
                string propertyvalue = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    if (vApt.AdditionalAttributes[i].Substring(0, 1).ToUpper() == "S")
                    {
                        // Both spellings yield the same value: "S=12" and "S12" both give "12".
                        if (vApt.AdditionalAttributes[i].Contains("="))
                            propertyvalue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        else
                            propertyvalue = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        // A named size found in FontDictionary becomes its numeric value. Any
                        // other text is kept as written and later handed to CompareNumber.
                        if (DratetraWordHelper.FontDictionary.ContainsKey(propertyvalue))
                            fontsize = DratetraWordHelper.FontDictionary[propertyvalue].ToString();
                        else
                            fontsize = propertyvalue;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("C"))
                    {
                        //是颜色属性，则“C”后面的字符为属性值
                        propertyvalue = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        color = propertyvalue;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("F"))
                    {
                        //是字体属性，则“F”后面的字符为属性值
                        propertyvalue = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        // The font value is only tested when it starts with "=" or "<>", as the
                        // check on the East Asian font name further down shows.
                        font = propertyvalue;
                    }
                    else
                    {
                        // An entry without "=" makes IndexOf return -1, and Substring(0, -1)
                        // throws, so one stray entry ends the whole check with the exception
                        // message.
                        propertyname = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();
                        propertyvalue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        switch (propertyname)
                        {
                            // "B=1" requires bold text; any other value requires non-bold text.
                            case "B":
                                {
                                    if (propertyvalue == "1")
                                        bold = -1;
                                    else
                                        bold = 0;
                                } break;
                            case "I":
                                {
                                    if (propertyvalue == "1")
                                        italic = -1;
                                    else
                                        italic = 0;
                                } break;
                        }
                    }
                }
                // Candidates are flattened in Shapes order, with group members inserted in place.
                // Example: a text box A followed by a group holding B and C gives [A, B, C], so an
                // index of 3 selects C.
                List<Microsoft.Office.Interop.Word.Shape> list = new List<Shape>();
                foreach (Microsoft.Office.Interop.Word.Shape shapes in WordDoc.Shapes)
                {
                    if ((shapes.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || shapes.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) && shapes.TextFrame.HasText != 0)
                    {
                        list.Add(shapes);
                    }
                    else if (shapes.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // GroupItems is 1-based, so the loop runs from 1 to Count inclusive.
                        for (int i = 1; i <= shapes.GroupItems.Count; i++)
                        {
                            Microsoft.Office.Interop.Word.Shape s = shapes.GroupItems.Item(i);
                            if ((s.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) && s.TextFrame.HasText != 0)
                            {
                                list.Add(s);
                            }
                            else if (s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                            {
                                // Only this second group level is scanned; a group nested inside
                                // it is not descended further.
                                for (int j = 1; j <= s.GroupItems.Count; j++)
                                {
                                    Microsoft.Office.Interop.Word.Shape s1 = s.GroupItems.Item(j);
                                    if ((s1.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox || s1.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape) && s1.TextFrame.HasText != 0)
                                    {
                                        list.Add(s1);
                                    }
                                }


                            }
                        }
                    }
                }
                bool find = false;
                // The counter is 1-based to match the instruction's index. An index larger than
                // the list length never matches, so the result is ErrorInfo.
                for (int i = 1; i <= list.Count; i++)
                {
                    if (index == 0 || i == index)
                    {
                        Microsoft.Office.Interop.Word.Shape shape = list[i - 1];
                        if (shape.TextFrame.HasText != 0)
                        {
                            // Paragraph marks are stripped before the search, so text broken
                            // across lines still matches: "ab\rcd" becomes "abcd", which contains
                            // "bc".
                            if (text == "" || shape.TextFrame.TextRange.Text.Replace("\r", "").Contains(text))
                            {
                                // A font value with neither prefix satisfies both halves of this
                                // test, so it passes for every shape.
                                if (font == "" || ((!font.StartsWith("=") || shape.TextFrame.TextRange.Font.NameFarEast == font.Replace("=", "")) && (!font.StartsWith("<>") || shape.TextFrame.TextRange.Font.NameFarEast != (font.Replace("<>", "")))))
                                {
                                    if (color == "" || DratetraWordHelper.CompareColor(shape.TextFrame.TextRange.Font.TextColor.RGB, color))
                                    {
                                        if (fontsize == "" || CompareNumber(WordDoc.Application, shape.TextFrame.TextRange.Font.Size, fontsize, null))
                                        {
                                            // Bold and italic are only checked after text, font,
                                            // color and size have matched. A mismatch here fails
                                            // the whole check at once instead of moving on to the
                                            // next candidate.
                                            if (bold != 12345 && shape.TextFrame.TextRange.Font.Bold != bold)
                                                return vApt.ErrorInfo;
                                            if (italic != 12345 && shape.TextFrame.TextRange.Font.Italic != italic)
                                                return vApt.ErrorInfo;
                                            find = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // find is set only when a candidate passed every criterion, including bold and
                // italic.
                return find ? "" : vApt.ErrorInfo;
            }
            catch (System.Exception e)
            {
                // Any exception, whether from a malformed attribute or a COM call, is returned as
                // the result string. It is therefore also a non-empty, failing result.
                return e.Message;
            }
        }
        /// <summary>
        /// 插入域后执行的插件，返回检查结果
        /// </summary>
        /// <param name="WordDoc">word文件对象</param>
        /// <param name="vApt">检查指令</param>
        /// <returns></returns>
        public static string InsertDomain(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // The expected type is upper-cased and compared with FieldCategory values. The
                // expected result text is compared exactly and case-sensitively. An empty result
                // text makes every test below false, so the method returns ErrorInfo.
                string DomainType = vApt.Attributes[0].ToUpper();
                string DomainResult = vApt.Attributes[1];
                bool found = false;
                //遍历所有域
                for (int i = 1; i <= WordDoc.Fields.Count; i++)
                {
                    Microsoft.Office.Interop.Word.Field field = WordDoc.Fields[i];
                    // Field types missing from FieldCategory are matched on result text alone,
                    // ignoring the expected type.
                    if (FieldCategory.ContainsKey(field.Type))
                    {
                        if (DomainType == FieldCategory[field.Type] && DomainResult != "" && DomainResult == field.Result.Text)
                        {
                            found = true;
                            break;
                        }
                    }
                    else
                    {
                        if (DomainResult != "" && DomainResult == field.Result.Text)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                // Returning here skips the inline-shape and floating-shape scans once a body field
                // has matched.
                if (found)
                    return "";
                //遍历所有独立的域shape
                for (int i = 1; i <= WordDoc.InlineShapes.Count; i++)
                {
                    // Inline shapes that carry no field give null here and are skipped.
                    Microsoft.Office.Interop.Word.Field field = WordDoc.InlineShapes[i].Field;
                    if (field != null)
                    {
                        if (FieldCategory.ContainsKey(field.Type))
                        {
                            if (DomainType == FieldCategory[field.Type] && DomainResult != "" && DomainResult == field.Result.Text)
                            {
                                found = true;
                                break;
                            }
                        }
                        else
                        {
                            if (DomainResult != "" && DomainResult == field.Result.Text)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                }
                if (found)
                    return "";
                //遍历所有shape中的域
                for (int i = 1; i <= WordDoc.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.Word.Shape shape = WordDoc.Shapes[i];
                    // Only text boxes and auto shapes have their TextFrame read; other floating
                    // shapes are skipped.
                    if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                        continue;
                    // The break inside this loop leaves only the loop over this frame's fields.
                    // The outer shape loop keeps running, but found stays true, so the final
                    // result is still a pass.
                    for (int m = 1; m <= shape.TextFrame.TextRange.Fields.Count; m++)
                    {
                        Microsoft.Office.Interop.Word.Field field = shape.TextFrame.TextRange.Fields[m];
                        if (field != null)
                        {
                            if (FieldCategory.ContainsKey(field.Type))
                            {
                                if (DomainType == FieldCategory[field.Type] && DomainResult != "" && DomainResult == field.Result.Text)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (DomainResult != "" && DomainResult == field.Result.Text)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Reaching here without a match in any of the three scans means the check failed.
                if (!found)
                    return vApt.ErrorInfo;
                return "";
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// These accessors resolve their member through dynamic late binding, so the object's real
        /// type is only checked when they are called. A missing member throws at run time, and
        /// accessors with an interop return type also convert the result to that type.
        /// </summary>
        private static ParagraphFormat ReadParagraphFormat(dynamic o) { return o.Format; }
        /// <summary>
        /// This has the same body as ReadParagraphFormat; the Alt, Second and Third variants below
        /// are likewise identical to their partners.
        /// </summary>
        private static ParagraphFormat ReadParagraphFormatAlt(dynamic o) { return o.Format; }
        /// <summary>
        /// Element returns null when the package part has no xmlData child in the
        /// WordOpenXmlPackageNamepace namespace; HasXmlData reports that case.
        /// </summary>
        private static ElementPair<XElement, XElement> WrapXmlPackage(XElement v) { return new ElementPair<XElement, XElement>(v, v.Element(XName.Get("xmlData", WordOpenXmlPackageNamepace))); }
        private static bool HasXmlData(ElementPair<XElement, XElement> a) { return a.Data != null; }
        /// <summary>
        /// This needs a pair whose Data is not null; a null Data throws NullReferenceException
        /// here.
        /// </summary>
        private static IEnumerable<XElement> GetThemeElements(ElementPair<XElement, XElement> a) { return a.Data.Elements(XName.Get("theme", @"http://schemas.openxmlformats.org/drawingml/2006/main")); }
        /// <summary>
        /// The pair argument is ignored, and k is returned unchanged.
        /// </summary>
        private static XElement PickElement(ElementPair<XElement, XElement> a, XElement k) { return k; }
        private static dynamic GetFontMember(dynamic o) { return o.Font; }
        private static dynamic GetFieldsMember(dynamic o) { return o.Fields; }
        private static dynamic GetCodeMember(dynamic o) { return o.Code; }
        private static dynamic GetCodeMemberAlt(dynamic o) { return o.Code; }

        private static Characters GetCharactersFirst(dynamic o) { return o.Characters; }
        private static Characters GetCharactersSecond(dynamic o) { return o.Characters; }
        private static Characters GetCharactersThird(dynamic o) { return o.Characters; }

        private static Microsoft.Office.Interop.Word.Font GetFontObject(dynamic o) { return o.Font; }
        private static Microsoft.Office.Interop.Word.Font GetFontObjectAlt(dynamic o) { return o.Font; }

        private static dynamic GetTextShadow(dynamic f) { return f.TextShadow; }

        /// <summary>
        /// Unlike GetCodeMember, this converts Code to a typed Range, so a non-range value throws
        /// at run time.
        /// </summary>
        private static Range GetCodeRange(dynamic o) { return o.Code; }
        private static dynamic GetRangeMember(dynamic o) { return o.Range; }
    }
}
