/*
 * Checks whether a Word document meets conditions set by an Appointer: a linked inline object, a
 * SmartArt graphic, or the page background. Each method turns vApt.AdditionalAttributes (and, for
 * the background, vApt.Attributes[0]) into expected values, then inspects the document through the
 * Word interop object model. All three return an empty string when the check passes,
 * vApt.ErrorInfo when it fails, and an exception's message when one is caught. The methods keep no
 * state between calls, so they can be called in any order.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        #region 插入控件
        /// <summary>
        /// 检察插入对象是否满足条件
        /// </summary>
        /// <param name="vApt">创建候选项检查器</param>
        public static string InsertObject(Document WordDoc, Appointer vApt)
        {
            // An attribute too short for Substring, such as an empty string, throws, and the catch
            // returns that message as the result.
            try
            {
                //从创建候选项检查器解析的参数为：对象类型（活动链接图片/活动链接图片）、链接文件相对路径、宽度、长度、自动更新。
                string sLinkSource = ""; //链接文件相对路径
                string sWidth = ""; //宽度
                string sHeight = ""; //长度
                bool bLinkAutoUpdate = false; //自动更新
                bool bFirstChar = false; //是否有R属性（自动更新）
                // The T attribute can only set this same value, so the type searched for is always
                // wdInlineShapeLinkedOLEObject.
                WdInlineShapeType iType = WdInlineShapeType.wdInlineShapeLinkedOLEObject; //图片类型
                string attrbuteType = "";
                string sAttrbuteValue = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // The attribute kind is its first character upper-cased, so "w120" and "W120"
                    // both count as width.
                    attrbuteType = vApt.AdditionalAttributes[i].Substring(0, 1).ToUpper();
                    if (attrbuteType == "W" || attrbuteType == "H")
                    {
                        // W and H keep everything after the first character, so "W=120" passes
                        // "=120" on to CompareNumber unchanged, while "W120" passes "120".
                        sAttrbuteValue = vApt.AdditionalAttributes[i].Substring(1).Trim();
                    }
                    else
                    {
                        // Other kinds take the text after the first '='. With no '=', IndexOf
                        // gives -1, so the whole attribute, kind letter included, becomes the
                        // value.
                        sAttrbuteValue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    }
                    switch (attrbuteType)
                    {
                        case "T": //类型
                            if (sAttrbuteValue == "1")//对象类型（活动链接图片/活动链接图片）
                            {
                                iType = WdInlineShapeType.wdInlineShapeLinkedOLEObject; //活动链接图片
                            }
                            break;
                        case "N": //名称
                            sLinkSource = sAttrbuteValue;//链接文件相对路径
                            break;
                        case "W": //宽度
                            sWidth = sAttrbuteValue;
                            break;
                        case "H": //长度
                            sHeight = sAttrbuteValue;
                            break;
                        case "R": //自动更新
                            // bFirstChar records that R was given at all, so auto-update is
                            // checked only when asked for. Any value other than "0" means true.
                            bFirstChar = true;
                            if (sAttrbuteValue == "0")
                            {
                                bLinkAutoUpdate = false;
                            }
                            else
                            {
                                bLinkAutoUpdate = true;
                            }
                            break;
                    }
                }

                //检查文档中是否有对应控件
                bool ifFindObject = false;
                for (int i = 1; i <= WordDoc.InlineShapes.Count; i++)
                {
                    InlineShape lInShape4Cur = WordDoc.InlineShapes[i];
                    // Only the first shape of the wanted type is examined. Each mismatch below
                    // returns ErrorInfo at once and a full match breaks out, so later shapes are
                    // never tried.
                    if (lInShape4Cur.Type == iType)
                    {


                        // The link source comparison ignores case. With no N attribute,
                        // sLinkSource is empty, so the shape's source name must be empty too.
                        if (lInShape4Cur.LinkFormat.SourceName.ToUpper() != sLinkSource.ToUpper())
                        {
                                return vApt.ErrorInfo;
                        }
                        if (sHeight != "")
                        {
                            // CompareNumber decides whether the shape's height in points satisfies
                            // the H text.
                            if (!CompareNumber(WordDoc.Application, lInShape4Cur.Height, sHeight, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (sWidth != "")
                        {
                            if (!CompareNumber(WordDoc.Application, lInShape4Cur.Width, sWidth, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (bFirstChar)//有R属性，则要检查是否设定为自动更新
                        {
                            if (lInShape4Cur.LinkFormat.AutoUpdate != bLinkAutoUpdate)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        ifFindObject = true;
                        break;
                    }
                }
                if (ifFindObject == false)
                {
                    return vApt.ErrorInfo;
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 检察插入对象是否满足条件
        /// </summary>
        /// <param name="vApt">创建候选项检查器</param>
        public static string InsertSmartArt(Document WordDoc, Appointer vApt)
        {
            try
            {
                string cat = "";
                string name = "";
                string txt = "";
                string atrr = "";
                string sAttrbuteValue = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // Here the key is all text before '=', trimmed and upper-cased, so a longer
                    // key such as "TYPE" matches no case and is ignored. An attribute without '='
                    // makes Substring throw.
                    atrr = vApt.AdditionalAttributes[i].Substring(0,vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();
                    sAttrbuteValue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    switch (atrr)
                    {
                        case "T": //类型
                            // T holds "category.name" split at the first '.', with both parts
                            // upper-cased: "List.Vertical" gives cat "LIST" and name "VERTICAL". A
                            // value with no '.' throws.
                            cat = sAttrbuteValue.Substring(0, sAttrbuteValue.IndexOf('.')).Trim().ToUpper();
                            name = sAttrbuteValue.Substring(sAttrbuteValue.IndexOf('.') + 1).Trim().ToUpper();
                            break;
                        case "C": //内容
                            txt = sAttrbuteValue;
                            break;
                    }
                }

                // The SmartArtCategory dictionary may translate the parsed key into another
                // category string; keys it lacks are compared as parsed.
                if (DratetraWordHelper.SmartArtCategory.ContainsKey(cat))
                {
                    cat = DratetraWordHelper.SmartArtCategory[cat];
                }

                //检查文档中是否有对应控件
                bool ifFindObject = false;
                for (int i = 1; i <= WordDoc.InlineShapes.Count; i++)
                {
                    InlineShape lInShape4Cur = WordDoc.InlineShapes[i];
                    // Unlike InsertObject, a SmartArt shape that fails a check is skipped with
                    // continue, so the check passes if any SmartArt shape matches.
                    if (lInShape4Cur.Type == WdInlineShapeType.wdInlineShapeSmartArt && lInShape4Cur.HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        string realTxt = "";
                        // Text from each node, as GetSmartNodesText returns it, is joined with no
                        // separator, so the content check below is a substring search over the
                        // whole concatenation.
                        for (int j = 1; j <= lInShape4Cur.SmartArt.Nodes.Count; j++)
                        {
                            realTxt += GetSmartNodesText(lInShape4Cur.SmartArt.Nodes[j]);
                        }

                        // C lists expected texts separated by commas, and each piece must occur
                        // somewhere in realTxt: "A,B" passes against "ABC". Pieces are not
                        // trimmed, so a space after a comma is part of the search.
                        string[] strs = txt.Split(',');
                        bool same = true;
                        for (int j = 0; j < strs.Length; j++)
                        {
                            if (!realTxt.Contains(strs[j]))
                            {
                                same = false;
                            }
                        }
                        // An empty category or name means that part is not checked. The text
                        // result in same only counts when C was given.
                        if (cat != "" && lInShape4Cur.SmartArt.Layout.Category.ToUpper() != cat)
                        {
                            continue;
                        }
                        if (name != "" && lInShape4Cur.SmartArt.Layout.Name.ToUpper() != name)
                        {
                            continue;
                        }
                        if (txt != "" && !same)
                        {
                            continue;
                        }
                        ifFindObject = true;
                        break;
                    }
                }
                if (ifFindObject == false)
                {
                    return vApt.ErrorInfo;
                }

                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        public static string Background(Document wordDoc, Appointer vApt)
        {
            try
            {
                // The document is passed to the lambda as dynamic through the Dyanmic helper, so
                // Background, Fill and WordOpenXML are resolved at run time.
                return wordDoc.Dyanmic<Document, string>((dynamic WordDoc) =>
                {
                    MsoFillType fillType = MsoFillType.msoFillSolid;
                    bool isFill = false;

                    // Attributes[0] selects the required fill: "1" is picture and "2" is solid.
                    // Any other non-empty value still enables the check with the solid default,
                    // while an empty value skips every check and passes.
                    if (vApt.Attributes[0] != "")
                    {
                        isFill = true;
                        switch (vApt.Attributes[0])
                        {
                            case "1":
                                fillType = MsoFillType.msoFillPicture;
                                break;
                            case "2":
                                fillType = MsoFillType.msoFillSolid;
                                break;
                        }
                    }

                    string color = "";
                    string name = "";

                    for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                    {
                        // Prefixes match regardless of case. C keeps everything after its first
                        // character, N keeps the text after '=', and a later attribute of the same
                        // kind overwrites an earlier one.
                        if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("C"))
                        {
                            color = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        }
                        if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("N"))
                        {
                            name = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        }
                    }

                    if (isFill)
                    {
                        dynamic background = WordDoc.Background;
                        // The late-bound Fill.Type is cast back to MsoFillType so it can be
                        // compared with the requested type.
                        if (fillType != (MsoFillType)background.Fill.Type)
                        {
                            return vApt.ErrorInfo;
                        }

                        switch (fillType)
                        {
                            case MsoFillType.msoFillPicture:
                                if (name != "")
                                {
                                    // The picture name loses its extension at the last '.', so
                                    // "Sky.jpg" becomes "SKY". A name without '.' makes Substring
                                    // throw.
                                    name = name.Substring(0, name.LastIndexOf('.')).ToUpper();
                                    // The document's flat XML is cut before the first
                                    // "/w:background" and then from "w:background" onward, leaving
                                    // the opening background element. That element is searched,
                                    // ignoring case, for O:TITLE="SKY".
                                    string bg = WordDoc.WordOpenXML.Substring(0, WordDoc.WordOpenXML.IndexOf("/w:background"));
                                    if (!bg.Substring(bg.IndexOf("w:background")).ToUpper().Contains("O:TITLE=\"" + name.ToUpper() + "\""))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                break;
                            case MsoFillType.msoFillSolid:
                                // CompareColor judges whether the fill's RGB value matches the C
                                // text; an empty C skips the colour check.
                                if (color != "" && 
                                    !DratetraWordHelper.CompareColor(WordDoc.Background.Fill.ForeColor.RGB, color))
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                        }
                    }

                    return "";
                });
            }
            catch (Exception ex)
            {
                // Exceptions that reach here become the result text, as in the other two checks.
                return ex.Message;
            }
        }

    }
}
