/*
 * Checks a Word document against rules held in an Appointer and returns the Appointer's error
 * text, an exception message or an empty string on success. Watermark reads rule codes from the
 * Appointer's Attributes and AdditionalAttributes, then looks at header and footer shapes for a
 * picture or text watermark. PageHeadFoot reads its codes the same way, then checks either the
 * first section's page border or the text, font and alignment of a header or footer. Both methods
 * move the active window's view and selection as they work, so they depend on the document having
 * an active window.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using System.IO;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// 核对文档中的水印
        /// </summary>
        /// <param name="WordDoc">Word文档</param>
        /// <param name="vApt">核对器</param>
        /// <returns>返回错误信息，为空则成功</returns>
        public static string Watermark(Document WordDoc, Appointer vApt)
        {
            // Every exit sets rtn before reaching fini: the error text on a failed rule, the
            // exception message from the catch, or "" when all checks pass.
            string rtn;
            try
            {
                #region 参数
                // Attributes[0] must exist and parse as an integer, otherwise the exception is
                // caught and its message becomes the result.
                WatermarkType item_type = (WatermarkType)Convert.ToInt32(vApt.Attributes[0]);//类型
                string item_text = "";
                if (vApt.Attributes.Count > 1)
                    item_text = vApt.Attributes[1];//文字
                //以下是扩展属性
                string item_picture = "";//图片名
                string item_brightness = "";//亮度
                string item_contrast = "";//对比度
                string item_ds = "";//填充颜色
                string item_fontname = "";//字体
                string item_fontsize = "";//字号
                float item_transparency = -1;//透明度
                float item_rotation_angle = -1;//旋转角度
                string xxtype;//属性种类
                string value;//属性值
                // Each additional attribute is a code followed by a value, such as "FN=Arial", and
                // the prefix tests run in order. Any code starting with "N" is taken as the
                // picture name before the other codes are looked at.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("N"))//N=
                    {
                        item_picture = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        continue;
                    }
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FC"))//FC
                    {
                        // Only the two code letters are cut off, so any "=" or operator after "FC"
                        // stays in the value passed to CompareColor.
                        value = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        item_ds = value;
                        continue;
                    }
                    // An attribute with no "=" gives IndexOf -1, and Substring throws, so the
                    // method returns the exception message.
                    xxtype = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();//原属性名
                    if (xxtype == "FS")
                    {
                        // As with FC, the text after "FS" keeps its operator, for example "FS>=12"
                        // gives ">=12" for CompareNumber.
                        item_fontsize  = vApt.AdditionalAttributes[i].Substring(2).Trim();
                    }
                    else
                    {
                        value = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();//原属性值
                        switch (xxtype.ToUpper())
                        {
                            case "FN":
                                item_fontname = value;
                                break;
                            case "E":
                                item_brightness = value;
                                break;
                            case "Z":
                                item_contrast = value;
                                break;
                            case "FT":
                                item_transparency = float.Parse(value);
                                break;
                            case "FR":
                                // The rotation code is a flag and not an angle: "0" expects 315
                                // degrees and any other value expects 0.
                                if (value == "0")
                                    item_rotation_angle = 315;
                                else
                                    item_rotation_angle = 0;
                                break;
                        }
                    }
                }
                #endregion
                WordDoc.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                #region 判断
                // A type of None only fails when the header seen from the current page holds at
                // least one shape; with no shapes it passes through the later checks unchanged.
                if (item_type == WatermarkType.None && WordDoc.Application.Selection.HeaderFooter.Shapes.Count > 0)//不检查水印，但有水印存在
                {
                    rtn = vApt.ErrorInfo;//没有检测到错误，而事实上却有错误
                    goto fini;
                }
                // The picture file is looked up next to the document, as WordDoc.Path plus a
                // backslash plus the name.
                if (item_picture != "" && !File.Exists(WordDoc.Path + "\\" + item_picture))//检查图片水印，但没有该文件
                {
                    rtn = vApt.ErrorInfo + ". 图片文件：" + WordDoc.Path + "\\" + item_picture + "不存在";
                    goto fini;
                }
                // flag marks that one shape matched the expected watermark; the loop stops at the
                // first match.
                bool flag = false;
                WordDoc.Content.Select();
                WordDoc.Application.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
                foreach (Shape shp in WordDoc.Application.Selection.HeaderFooter.Shapes)
                {
                    // A picture shape is only examined when a picture name, contrast or brightness
                    // code was given; otherwise it is skipped without being counted as a match.
                    if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture && item_type == WatermarkType.Picture)
                    {
                        if (item_picture != "" || item_contrast != "" || item_brightness != "")
                        {
                            if (item_brightness != "")
                            {
                                // Brightness codes are compared after rounding to two decimals:
                                // "0" needs 0.50 and "1" needs 0.85, and other code values do not
                                // filter the shape.
                                if (item_brightness == "0" && shp.PictureFormat.Brightness.ToString("F2") != "0.50")
                                    continue;
                                if (item_brightness == "1" && shp.PictureFormat.Brightness.ToString("F2") != "0.85")
                                    continue;
                            }
                            // These lines change the document itself. Brightness and contrast are
                            // both set to 0.5, and the shape is turned into an inline shape so it
                            // can be selected and copied.
                            shp.PictureFormat.Brightness = 0.5F;
                            shp.PictureFormat.Contrast = 0.5F;
                            float w = shp.Width;
                            shp.ConvertToInlineShape().Select();
                            WordDoc.Application.Selection.Copy();
                            // The clipboard image is what gets compared with the file.
                            // System.Windows.Forms.Clipboard needs the calling thread to be STA.
                            System.Drawing.Image img_doc = System.Windows.Forms.Clipboard.GetImage();
                            if (item_picture != "")
                            {
                                System.Drawing.Image img_special = System.Drawing.Image.FromFile(WordDoc.Path + "\\" + item_picture);
                                // With a contrast code the image sizes must match exactly as well;
                                // in every case CompareImage decides, and a rejected shape lets
                                // the loop try the next one.
                                if ((item_contrast != "" && (img_doc.Width != img_special.Width || img_doc.Height != img_special.Height)) || !DratetraWordHelper.CompareImage(img_doc, img_special))
                                {
                                    continue;
                                }
                                else
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            else
                                System.Windows.Forms.Clipboard.Clear();
                            continue;
                        }
                    }

                    // The first text-effect shape found decides the result: any property that
                    // differs returns the error at once, and no other shape is tried.
                    if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect && item_type == WatermarkType.Text)//检查文本水印
                    {
                        if (item_text != "" && shp.TextEffect.Text != item_text)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_fontname != "" && shp.TextEffect.FontName != item_fontname)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_fontsize != "" && !CompareNumber(WordDoc.Application,shp.TextEffect.FontSize, item_fontsize,null))
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_ds != "" && !DratetraWordHelper.CompareColor(shp.Fill.ForeColor.RGB, item_ds))
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        // Rotation and transparency must match exactly as floats, for example FR=0
                        // needs Rotation to equal 315.
                        if (item_rotation_angle != -1 && shp.Rotation.CompareTo(item_rotation_angle) != 0)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_transparency != -1 && shp.Fill.Transparency.CompareTo(item_transparency) != 0)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }

                        flag = true;
                        break;
                    }
                }
                // No matching shape for a Picture or Text rule is an error; a None rule reaches
                // this point only when no shapes were found.
                if (!flag && item_type != WatermarkType.None)
                {
                    rtn = vApt.ErrorInfo;
                    goto fini;
                }
                #endregion
                rtn = "";
            }
            catch (Exception ex)
            {
                rtn = ex.Message;
            }
            fini:
            return rtn;
        }

        /// <summary>
        /// 核对文档中的页眉和页脚
        /// </summary>
        /// <param name="WordDoc">Word文档</param>
        /// <param name="vApt">核对器</param>
        /// <returns>返回错误信息，为空则成功</returns>
        public static string PageHeadFoot(Document WordDoc, Appointer vApt)
        {
            string rtn;
            string value;
            try
            {
                #region 参数
                // Attributes are positional: [0] chooses border, header or footer, [1] the match
                // mode (default Contain), [2] the expected text and [3] the paragraph alignment as
                // a WdParagraphAlignment integer, where an empty string turns that check off.
                PageHeaderFooterType index = (PageHeaderFooterType)Convert.ToInt32(vApt.Attributes[0]);//类型
                MatchType item_matchtype = MatchType.Contain;//匹配模式
                if (vApt.Attributes.Count > 1)
                    item_matchtype = (MatchType)Convert.ToInt32(vApt.Attributes[1]);
                string item_text = "";
                if (vApt.Attributes.Count > 2)
                    item_text = vApt.Attributes[2];
                //水平对齐
                bool f_alignment = false;
                WdParagraphAlignment wpa = WdParagraphAlignment.wdAlignParagraphRight;
                if (vApt.Attributes.Count > 3 && vApt.Attributes[3] != "")
                {
                    f_alignment = true;
                    wpa = (WdParagraphAlignment)int.Parse(vApt.Attributes[3]);
                }
                if (vApt.Attributes.Count > 4)
                    Convert.ToInt32(vApt.Attributes[4]);

                string item_fontname = "";
                string item_fontsize = "";
                string item_color = "";
                bool item_linestyle = false;
                WdLineStyle item_wdls = WdLineStyle.wdLineStyleDashDot;
                string item_borders = "";
                string item_shadow = "";
                bool item_IsLinewidth = false;
                WdLineWidth item_linewidth = WdLineWidth.wdLineWidth025pt;
                string item_page = "";
                string xxtype;//属性种类
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // The FS value may start with one of the comparison operators. The first entry
                    // of ComparisonOperators, in list order, that occurs anywhere in the value is
                    // taken. When the rest is a FontDictionary key, it is replaced by the mapped
                    // size and the operator is put back in front, so list order matters where one
                    // operator contains another.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FS"))//FS
                    {
                        value = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        string str = "";
                        for (int j = 0; j < DratetraWordHelper.ComparisonOperators.Count; j++)
                        {
                            if (value.Contains(DratetraWordHelper.ComparisonOperators[j]))
                            {
                                str = DratetraWordHelper.ComparisonOperators[j];
                                break;
                            }
                        }
                        if (DratetraWordHelper.FontDictionary.ContainsKey(str == "" ? value : value.Replace(str,"")))
                            item_fontsize = str + DratetraWordHelper.FontDictionary[str == "" ? value : value.Replace(str, "")].ToString();
                        else
                            item_fontsize = value;
                        continue;
                    }
                    // BC and FN, like FS, keep everything after the two code letters, so an
                    // operator such as "=" or "<>" stays at the front of the value.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("BC"))//BC
                    {
                        value = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        item_color = value;
                        continue;
                    }
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("FN"))//FN
                    {
                        value = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        item_fontname = value;
                        continue;
                    }
                    xxtype = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();//原属性名
                    value = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();//原属性值
                    switch (xxtype.ToUpper())
                    {
                        // LS and BW set a flag as well as the enum, because the enum defaults
                        // would otherwise be taken for real expectations.
                        case "LS":
                            item_linestyle = true;
                            item_wdls = (WdLineStyle)int.Parse(value);
                            break;
                        case "BN":
                            item_borders = value;
                            break;
                        case "BS":
                            item_shadow = value;
                            break;
                        case "BW":
                            item_IsLinewidth = true;
                            item_linewidth = (WdLineWidth)int.Parse(value);
                            break;
                        case "P":
                            item_page = value;
                            break;
                    }
                }
                #endregion
                // Border checks look only at the first section's Borders. BN "0" demands no
                // borders and "1" at least one, and BS "0" and "1" do the same for the shadow.
                if (index == PageHeaderFooterType.Border)
                {
                    Borders border = WordDoc.Sections[1].Borders;
                    if (item_borders != "")
                    {
                        if (item_borders == "0" && border.Count > 0)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_borders == "1" && border.Count == 0)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                    if (item_IsLinewidth && border.OutsideLineWidth != item_linewidth)
                    {
                        rtn = vApt.ErrorInfo;
                        goto fini;
                    }
                    if (item_linestyle && border.OutsideLineStyle != item_wdls)
                    {
                        rtn = vApt.ErrorInfo;
                        goto fini;
                    }
                    if (item_shadow != "")
                    {
                        if (item_shadow == "0" && border.Shadow == true)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        if (item_shadow == "1" && border.Shadow == false)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                    // The colour rule is passed both the RGB outside colour and the colour index,
                    // and CompareColor makes the decision.
                    if (item_color != "" && !DratetraWordHelper.CompareColor(border.OutsideColor, item_color, true, border.OutsideColorIndex))
                    {
                        rtn = vApt.ErrorInfo;
                        goto fini;
                    }
                }
                else
                {
                    Range range = null;
                    // With no page code, or "0", the first section's primary header or footer is
                    // used, whichever page it prints on.
                    if (item_page == "" || item_page == "0")
                    {
                        if (index == PageHeaderFooterType.Header)
                            range = WordDoc.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                        else
                            range = WordDoc.Sections[1].Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                    }
                    else
                    {
                        //选取指定的页
                        WdStatistic wd = WdStatistic.wdStatisticPages;
                        // A page number beyond the page count is an error; a value that is not an
                        // integer throws, and its message is returned.
                        int pageNumber = WordDoc.ComputeStatistics(wd, ref Missing);
                        if (int.Parse(item_page) > pageNumber)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                        //跳转到了当前页
                        object go_Go_To_What = WdGoToItem.wdGoToPage, go_Go_To_Which_One = WdGoToDirection.wdGoToAbsolute, go_Go_To_Number = 1, Unit = 0, Count = 0;
                        // This first GoTo goes to a page with the absolute direction; if the
                        // selection already ends on the wanted page, that page's header or footer
                        // is used.
                        WordDoc.ActiveWindow.Selection.GoTo(ref go_Go_To_What, ref go_Go_To_Which_One, ref Count, ref Unit);
                        if (WordDoc.ActiveWindow.Selection.get_Information(WdInformation.wdActiveEndPageNumber).ToString() == item_page)
                        {
                            WordDoc.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                            if (index == PageHeaderFooterType.Header)
                                WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                            else
                                WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
                            // The HeaderFooter range is only available after SeekView has moved
                            // into the header or footer of the page holding the selection.
                            range = WordDoc.ActiveWindow.Selection.HeaderFooter.Range;
                        }
                        else
                        {
                            // Otherwise the selection steps one page at a time, relative to where
                            // it is, for at most pageNumber steps. It stops at the first page
                            // whose number matches, and range stays null if none does.
                            go_Go_To_Which_One = WdGoToDirection.wdGoToRelative;
                            for (int i = 1; i <= pageNumber; i++)
                            {
                                string xx = i.ToString();
                                WordDoc.ActiveWindow.Selection.GoTo(ref go_Go_To_What, ref go_Go_To_Which_One, ref go_Go_To_Number, ref Missing);
                                if (WordDoc.ActiveWindow.Selection.get_Information(WdInformation.wdActiveEndPageNumber).ToString() == item_page)
                                {
                                    WordDoc.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                                    if (index == PageHeaderFooterType.Header)
                                        WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                                    else
                                        WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekCurrentPageFooter;
                                    range = WordDoc.ActiveWindow.Selection.HeaderFooter.Range;
                                    break;
                                }
                            }
                        }
                        WordDoc.ActiveWindow.Selection.get_Information(WdInformation.wdActiveEndPageNumber);
                    }
                    if (range == null)
                    {
                        rtn = vApt.ErrorInfo;
                        goto fini;
                    }
                    // Paragraph marks are removed before matching, so a header holding "Title\r"
                    // compares as "Title".
                    string veb_value = range.Text.Replace("\r", "");
                    string Index = "";
                    // Only the first field counts. A PAGE field's result is removed from the text
                    // when the text starts or ends with it, so "Page 3" with result "3" becomes
                    // "Page ". Any other field type replaces the whole text with its result.
                    if (range.Fields.Count > 0)
                    {
                        if (range.Fields[1].Type == WdFieldType.wdFieldPage)
                            Index = range.Fields[1].Result.Text;
                        else
                            veb_value = range.Fields[1].Result.Text;
                    }
                    if (Index != "")
                        if (veb_value.StartsWith(Index) || veb_value.EndsWith(Index))
                            veb_value = veb_value.Replace(Index, "");
                    // Whole requires the text to be exactly equal to the expected text, and
                    // Contain requires the text to contain it; an empty expected text always
                    // satisfies Contain, and other match types skip the text check.
                    if (item_matchtype == MatchType.Whole)
                    {
                        if (veb_value != item_text)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                    else if (item_matchtype == MatchType.Contain)
                    {
                        if (!veb_value.Contains(item_text))
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                    Font font = range.Font;
                    if (item_fontname != "")
                    {
                        // The font name code needs a leading "=" (the East Asian font name must
                        // equal the rest) or "<>" (it must differ); any other form runs no name
                        // check.
                        if ((item_fontname.StartsWith("=") && font.NameFarEast != item_fontname.Replace("=", "")) || (item_fontname.StartsWith("<>") && font.NameFarEast == item_fontname.Replace("<>", "")))
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                    // Word reports wdUndefined (9999999) as the size of a range with mixed font
                    // sizes, and that value is what CompareNumber receives.
                    if (item_fontsize != "" && !CompareNumber(WordDoc.Application,font.Size, item_fontsize,null))
                    {
                        rtn = vApt.ErrorInfo;
                        goto fini;
                    }
                    if (f_alignment)
                    {
                        if (range.ParagraphFormat.Alignment != wpa)
                        {
                            rtn = vApt.ErrorInfo;
                            goto fini;
                        }
                    }
                }
                rtn = "";
                // Jumping to fini from inside try still runs the finally block first, so the view
                // is reset on every path, including errors.
                goto fini;
            }
            catch (Exception ex)
            {
                rtn = ex.Message;
                goto fini;
            }
            finally
            {
                // The view goes back to the main document, and the selection is moved with a GoTo
                // using wdGoToPercent and wdGoToFirst, undoing the header or footer navigation
                // done above.
                WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;
                object Go_To_Which_One = 0, Go_To_What = WdGoToItem.wdGoToPercent, Go_To_Number = WdGoToDirection.wdGoToFirst;
                WordDoc.ActiveWindow.Selection.GoTo(ref Go_To_What, ref Go_To_Number, ref Missing, ref Go_To_Which_One);
                WordDoc.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;
            }
        fini:
            return rtn;
        }
    }
}
