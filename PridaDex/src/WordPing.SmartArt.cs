/*
 * Checks whether the document holds an inline SmartArt graphic matching a category, a layout name
 * and optional node criteria. It returns an empty string on success, and vApt.ErrorInfo or an
 * exception message otherwise. Criteria come from vApt.Attributes (category.layout and optional
 * node text) and from KEY=value pairs in AdditionalAttributes. Inline shapes are scanned in order,
 * and the first one matching category and layout settles the result unless its org chart check
 * finds no qualifying node.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
namespace PridaDex
{
    public partial class WordPing : IPing
    {
        public static string SetSmartArt(Document WordDoc, Appointer vApt)
        {
            try
            {
                string type = "";
                string layout = "";
                // The text before the first '.' is the category and the rest is the layout name,
                // both trimmed and upper-cased: " hierarchy . org " gives "HIERARCHY" and "ORG".
                // Without a '.', IndexOf returns -1, Substring throws, and the catch returns the
                // exception message.
                type = vApt.Attributes[0].Substring(0, vApt.Attributes[0].IndexOf('.')).Trim().ToUpper();
                layout = vApt.Attributes[0].Substring(vApt.Attributes[0].IndexOf('.') + 1).Trim().ToUpper();
                string nodeText = "";
                if (vApt.Attributes.Count > 1)
                {
                    nodeText = vApt.Attributes[1];
                }
                MsoOrgChartLayoutType msoOrgChartLayoutType = MsoOrgChartLayoutType.msoOrgChartLayoutDefault;
                string orgChartLayoutText = "";
                string autoShapeType = "";
                string layoutTypeText = "";
                string key = "";
                string value = "";
                // Each entry is split at its first '=' into an upper-cased key and a trimmed
                // value; unrecognised keys are ignored, and an entry with no '=' or an F value
                // that is not an integer throws into the catch.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    key = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();
                    value = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    switch (key)
                    {
                        case "F":
                            orgChartLayoutText = value;
                            msoOrgChartLayoutType = (MsoOrgChartLayoutType)int.Parse(value);
                            break;
                        case "SH":
                            autoShapeType = value;
                            break;
                        case "LT":
                            layoutTypeText = value;
                            break;
                    }
                }
                // Category aliases are mapped through SmartArtCategory; names not in the map are
                // compared as given.
                if (DratetraWordHelper.SmartArtCategory.ContainsKey(type))
                {
                    type = DratetraWordHelper.SmartArtCategory[type];
                }
                for (int j = 1; j <= WordDoc.InlineShapes.Count; j++)
                {
                    InlineShape inlineShape = WordDoc.InlineShapes.get_Item(j);
                    if (inlineShape.Type == WdInlineShapeType.wdInlineShapeSmartArt && inlineShape.HasSmartArt == MsoTriState.msoTrue)
                    {
                        // An empty type or layout matches any shape; otherwise the upper-cased
                        // Word category and layout name must equal them.
                        if (!(type != "") || !(inlineShape.SmartArt.Layout.Category.ToUpper() != type))
                        {
                            if (!(layout != "") || !(inlineShape.SmartArt.Layout.Name.ToUpper() != layout))
                            {
                                // With no node text, any node with the requested org chart layout
                                // passes; with node text, the first node whose text equals it
                                // decides, and a layout mismatch there fails at once. If no node
                                // qualifies, the search moves on to the next shape.
                                if (orgChartLayoutText != "")
                                {
                                    bool flag = false;
                                    for (int k = 1; k <= inlineShape.SmartArt.AllNodes.Count; k++)
                                    {
                                        SmartArtNode smartArtNode = inlineShape.SmartArt.AllNodes[k];
                                        if (nodeText == "")
                                        {
                                            if (smartArtNode.OrgChartLayout != msoOrgChartLayoutType)
                                            {
                                                continue;
                                            }
                                            flag = true;
                                            break;
                                        }
                                        if (nodeText != "" && smartArtNode.TextFrame2.TextRange.Text == nodeText)
                                        {
                                            if (smartArtNode.OrgChartLayout != msoOrgChartLayoutType)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            flag = true;
                                            break;
                                        }
                                    }
                                    if (!flag)
                                    {
                                        continue;
                                    }
                                }
                                // This check passes only for a node whose text equals nodeText,
                                // whose SH key exists in AutoShapeTypes and whose AutoShapeType
                                // matches, so an empty nodeText always fails; either way this
                                // shape settles the result.
                                if (autoShapeType != "")
                                {
                                    bool result = false;
                                    for (int l = 1; l <= inlineShape.SmartArt.AllNodes.Count; l++)
                                    {
                                        SmartArtNode smartArtNode2 = inlineShape.SmartArt.AllNodes[l];
                                        if (nodeText != "" && smartArtNode2.TextFrame2.TextRange.Text == nodeText && WordPing.AutoShapeTypes.ContainsKey(autoShapeType) && smartArtNode2.Shapes.AutoShapeType == WordPing.AutoShapeTypes[autoShapeType])
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                    return (!result) ? vApt.ErrorInfo : "";
                                }
                                // An LT value is not evaluated; the result carries ErrorInfo with
                                // a note appended.
                                if (layoutTypeText != "")
                                {
                                    return vApt.ErrorInfo + "  暂未判断该属性";
                                }
                                return "";
                            }
                        }
                    }
                }
                // Reached when no inline SmartArt shape passed the category, layout and org chart
                // checks.
                return vApt.ErrorInfo;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
