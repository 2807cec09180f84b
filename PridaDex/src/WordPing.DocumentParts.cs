/*
 * Checks properties of an open Word document against expected values taken from an Appointer and
 * reports the result as a string. An empty string means the check passed, the Appointer's
 * ErrorInfo means it failed, and an exception message means the check could not run. Each
 * string-returning check reads its main expectation from Attributes[0] and, where needed, extra
 * "KEY=value" pairs from AdditionalAttributes, then inspects the document through Word interop or
 * its flat WordOpenXML. The bool-returning table helpers compare one cell or table with expected
 * font, padding, shading and border values and return false at the first mismatch. GetGlowRes and
 * GetAttrValueStringByFont serve text-effect comparisons, and apart from InsertCover reading the
 * CoverTypes lookup, each method works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Data;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using Wellazo.Office.Core;
using Application = Microsoft.Office.Interop.Word.Application;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using PridaDex;

namespace PridaDex
{
    public partial class WordPing : IPing
    {

        #region 段落
        /// <summary>
        /// 段落
        /// </summary>
        private static string Paragraph(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            // The try turns any failure, such as a non-numeric Attributes[0] or a COM error, into
            // a returned message instead of an exception, so the caller gets a string in every
            // case.
            try
            {
                //获取属性值
                int attrValue = Convert.ToInt32(vApt.Attributes[0]);
                int paraCount = WordDoc.Paragraphs.Count;
                // An empty document still reports one paragraph that holds only the paragraph mark
                // "\r". If nothing is left after that mark is removed, the document counts as zero
                // paragraphs. A single paragraph with text, such as "Hi\r", keeps the count at 1.
                if (paraCount == 1&&WordDoc.Paragraphs[1].Range.Text.Replace("\r","").Length==0)         //如果文档无段落则返回0
                {
                    paraCount = 0;
                }
                // The comparison is exact equality: expecting 3 when the document has 4 paragraphs
                // fails, just as expecting 5 would.
                if (paraCount != attrValue)
                {
                    return vApt.ErrorInfo;
                }

                return "";
            }
            catch (Exception ex)
            {
                // Only the message is passed back, so the caller cannot tell a failed expectation
                // from a runtime error except by comparing the text with ErrorInfo.
                return ex.Message;
            }
        }

        #endregion

        #region 根据表格单元格地址返回行和列
        /// <summary>
        /// 根据表格单元格地址返回行和列
        /// </summary>
        public static int[] GetRowColByTableAdress(string Adress)
        {
            // The result layout is [row, column], both as parsed. A 0 in either slot means that
            // part of the address was absent.
            int[] res = new int[2];
            // Upper-casing first lets "b3" and "B3" parse the same way, and trimming removes
            // surrounding spaces before the letter scan begins.
            Adress = Adress.ToUpper().Trim();
            string strR = "";		//列地址
            string strC = "";	//行地址
            //---------------------------------
            for (int i = 0; i < Adress.Length; i++)
            {
                char s = Adress[i];
                // 65 to 90 are the character codes of 'A' to 'Z'. The scan stops at the first
                // character outside that range, so letters that come after the digits are never
                // collected.
                if (s < 65 || s > 90)
                {
                    break;
                }
                strR += s;
            }
            if (strR == "")
            {
                res[1] = 0;
            }
            else
            {
                // Only the first collected letter sets the column, as its offset from code 64:
                // "C7" gives column 3. Any further letters stay in strR only so that its length
                // marks where the digits begin.
                res[1] = strR[0] - 64;
            }
            //---------------------------------
            if (Adress.Length == strR.Length)
            {
                // An address made only of letters, such as "D", yields row 0.
                res[0] = 0;
            }
            else if (Adress.Length > strR.Length)
            {
                // Everything after the letters is parsed as the row, so "B12" gives [12, 2]. A
                // remainder that is not an integer, such as "B1x", makes int.Parse throw to the
                // caller, because this method has no catch.
                strC = Adress.Substring(strR.Length);
                res[0] = int.Parse(strC);
            }
            //======================================================================
            return res;
        }
        #endregion

        #region 对照表格字符
        /// <summary>
        /// 对照表格字符
        /// </summary>
        public static bool GetTableCharacterRes(Microsoft.Office.Interop.Word.Document WordDoc, Microsoft.Office.Interop.Word.Table Item,
                                 Microsoft.Office.Interop.Word.Cell Cell, string Name, string Size, int Bold, int Italic,
                                 string Color, bool UlFlag, Microsoft.Office.Interop.Word.WdUnderline UnderLine,
                                 string TP, string BP, string LP, string RP, string AF, string DR,
                                 Microsoft.Office.Interop.Word.WdTextOrientation DrOri)
        {
            // Font and text are read from the whole cell range, so a cell with mixed formatting is
            // judged by what Word reports for the range as a whole.
            Microsoft.Office.Interop.Word.Font font = Cell.Range.Font;
            string s = Cell.Range.Text;

            //验证字体名称
            if (Name != "")
            {
                // Name carries an operator prefix. "=X" requires the East Asian font name to equal
                // X, and "<>X" requires it to differ. A Name with neither prefix performs no
                // check. Replace strips every occurrence of the operator, not only the leading
                // one.
                if ((Name.StartsWith("=") && font.NameFarEast != Name.Replace("=", ""))||(Name.StartsWith("<>") && font.NameFarEast == Name.Replace("<>", "")))
                {
                    return false;
                }

            }

            //验证字号
            if (Size != "")
            {
                // Size, like the padding strings below, is an expression passed to CompareNumber
                // together with the Word application, and CompareNumber decides whether the
                // measured value satisfies it.
                if (!CompareNumber(WordDoc.Application, font.Size, Size))
                {
                    return false;
                }

            }

            //验证加粗和倾斜
            if (Bold != 12345)
            {
                // Bold reaches this test only when it is not the 12345 sentinel that switches the
                // check off. Otherwise it must equal font.Bold exactly.
                if (font.Bold != Bold)            //加粗于否
                {
                    return false;
                }
            }
            // Italic uses the same 12345 sentinel as Bold to mean the check is skipped.
            if (Italic != 12345)
            {
                if (font.Italic != Italic)         //倾斜于否
                {
                    return false;
                }
            }

            //验证颜色
            if (Color != "")
            {
                // Colour matching is delegated to DratetraWordHelper.CompareColor, which receives
                // the font's ColorIndex as well as its Color.
                if (!DratetraWordHelper.CompareColor(font.Color, Color, true, font.ColorIndex))
                {
                    return false;
                }
            }

            //验证下划线
            if (UlFlag)
            {
                // UlFlag alone decides whether underline is checked, because every WdUnderline
                // value, including none, can be a valid expectation.
                if (font.Underline != UnderLine)
                {
                    return false;
                }
            }

            //验证表的内边距
            if (TP != "")
            {
                // The four padding checks run in the order top, bottom, left, right. Each is
                // skipped when its string is empty, and the first side that fails ends the method.
                if (!CompareNumber(WordDoc.Application, Cell.TopPadding, TP))
                {
                    return false;
                }
            }

            if (BP != "")
            {
                if (!CompareNumber(WordDoc.Application, Cell.BottomPadding, BP))
                {
                    return false;
                }
            }

            if (LP != "")
            {
                if (!CompareNumber(WordDoc.Application, Cell.LeftPadding, LP))
                {
                    return false;
                }
            }

            if (RP != "")
            {
                if (!CompareNumber(WordDoc.Application, Cell.RightPadding, RP))
                {
                    return false;
                }
            }

            // DR only switches the orientation check on. The expected orientation comes from
            // DrOri, and the content of DR itself is never compared.
            if (DR != "")
            {
                if (DrOri != Cell.Range.Orientation)
                {
                    return false;
                }
            }
            // Reaching this line means every requested property matched. With every check switched
            // off, the method returns true.
            return true;
        }
        #endregion

        #region 表格底纹和边框
        /// <summary>
        /// 表格底纹和边框
        /// </summary>
        public static bool GetTableBorderRes(Microsoft.Office.Interop.Word.Document WordDoc, Microsoft.Office.Interop.Word.Cell cell, string flag, string attrvalue, Microsoft.Office.Interop.Word.WdBorderType bordertype,
            bool sstyleflag, WdTextureIndex sstyle, string sccolor, string tccolor, string lv, bool blineflag, WdLineStyle bline,
                                bool bwidthflag, WdLineWidth bwidth, string scolor, Word.Table table = null)
        {
            //---------------------------------
            //底纹都获取1个，边框分三种情况获取1个
            //-----------------------------------
            //底纹验证
            if (flag == "0")
            {
                // Shading is read from the cell by default, but a supplied table replaces it, so
                // the same parameters can test either scope.
                Shading tmpshading = cell.Shading;
                if (table != null)
                {
                    tmpshading = table.Shading;
                }
                // sstyleflag gates the texture check because a texture of none is itself a
                // legitimate expectation.
                if (sstyleflag)
                {
                    if (sstyle != tmpshading.Texture)
                        return false;
                }
                if (sccolor != "")
                {
                    // The background colour is first converted through DocumentHelper.ShadingColor
                    // using the document's theme colour scheme. The foreground colour below is
                    // compared directly, together with its ColorIndex.
                    if (!DratetraWordHelper.CompareColor(Wellazo.Office.Core.DocumentHelper.ShadingColor(WordDoc.DocumentTheme.ThemeColorScheme, (int)tmpshading.BackgroundPatternColor), sccolor))
                    {
                        return false;
                    }
                }
                if (tccolor != "")
                {
                    if (!DratetraWordHelper.CompareColor(tmpshading.ForegroundPatternColor, tccolor,
                        true, tmpshading.ForegroundPatternColorIndex))
                    {
                        return false;
                    }
                }

            } //==========================
            //边框验证
            else if (flag == "1")
            {
                // attrvalue selects the borders to test. "2" tests the inside borders of a whole
                // table, "1" tests the outside borders, and any other value tests the single
                // border named by bordertype.
                if (attrvalue == "2")
                {
                    // Inside borders are read only at table level, so without a table this case
                    // fails outright.
                    if (table != null)
                    {
                        //存在横内边框或竖内边框
                        if (table.Borders.HasHorizontal || table.Borders.HasVertical)
                        {
                            // When both inner directions exist, each is checked against the same
                            // expectations and both must pass. When only one direction exists,
                            // only that one is checked.
                            if (table.Borders.HasHorizontal)
                            {
                                //验证横内边框
                                Border border = table.Borders[WdBorderType.wdBorderHorizontal];
                                if (lv != "")
                                {
                                    // lv is a presence test. "0" requires the border to be absent
                                    // (line style none), and "1" requires it to be present. Any
                                    // other non-empty value checks nothing here.
                                    if ((lv == "0" && border.LineStyle != WdLineStyle.wdLineStyleNone) || (lv == "1" && border.LineStyle == WdLineStyle.wdLineStyleNone))
                                    {
                                        return false;
                                    }
                                }
                                // Line style and width are compared as exact Word enum values,
                                // each only when its flag is set, because any enum value can be a
                                // legitimate expectation.
                                if (blineflag)
                                {
                                    if (bline != border.LineStyle)
                                    {
                                        return false;
                                    }
                                }
                                if (bwidthflag)
                                {
                                    if (bwidth != border.LineWidth)
                                    {
                                        return false;
                                    }
                                }
                                if (scolor != "")
                                {
                                    if (!DratetraWordHelper.CompareColor(border.Color, scolor, true, border.ColorIndex))
                                    {
                                        return false;
                                    }
                                }
                            }
                            if (table.Borders.HasVertical)
                            {
                                //验证竖内边框
                                Border borderv = table.Borders[WdBorderType.wdBorderVertical];
                                // The vertical inner border is held to the same lv, style, width
                                // and colour expectations as the horizontal one.
                                if (lv != "")
                                {
                                    if ((lv == "0" && borderv.LineStyle != WdLineStyle.wdLineStyleNone) || (lv == "1" && borderv.LineStyle == WdLineStyle.wdLineStyleNone))
                                    {
                                        return false;
                                    }
                                }
                                if (blineflag)
                                {
                                    if (bline != borderv.LineStyle)
                                    {
                                        return false;
                                    }
                                }
                                if (bwidthflag)
                                {
                                    if (bwidth != borderv.LineWidth)
                                    {
                                        return false;
                                    }
                                }
                                if (scolor != "")
                                {
                                    if (!DratetraWordHelper.CompareColor(borderv.Color, scolor, true, borderv.ColorIndex))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A table with neither horizontal nor vertical inner borders fails the
                            // inside-border case, whatever the other expectations are.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                } //外边框
                else if (attrvalue == "1")
                {
                    // Outside borders are read from the cell unless a table is supplied, in the
                    // same way as the shading case.
                    Borders borders = cell.Borders;
                    if (table != null)
                    {
                        borders = table.Borders;
                    }
                    if (lv != "")
                    {
                        // Outside borders are tested through the combined Outside* properties of
                        // Borders, not side by side.
                        if ((lv == "0" && borders.OutsideLineStyle != WdLineStyle.wdLineStyleNone) || (lv == "1" && borders.OutsideLineStyle == WdLineStyle.wdLineStyleNone))
                        {
                            return false;
                        }
                    }
                    if (blineflag)
                    {
                        if (bline != borders.OutsideLineStyle)
                        {
                            return false;
                        }
                    }
                    if (bwidthflag)
                    {
                        if (bwidth != borders.OutsideLineWidth)
                        {
                            return false;
                        }
                    }
                    if (scolor != "")
                    {
                        if (!DratetraWordHelper.CompareColor(borders.OutsideColor, scolor, true, borders.OutsideColorIndex))
                        {
                            return false;
                        }
                    }
                } //全部边框
                else
                {
                    // For any other attrvalue, bordertype picks a single border. It is taken from
                    // the table when one is supplied and from the cell otherwise.
                    Border border = cell.Borders[bordertype];
                    if (table != null)
                    {
                        border = table.Borders[bordertype];
                    }
                    if (lv != "")
                    {
                        if ((lv == "0" && border.LineStyle != WdLineStyle.wdLineStyleNone) || (lv == "1" && border.LineStyle == WdLineStyle.wdLineStyleNone))
                        {
                            return false;
                        }
                    }
                    if (blineflag)
                    {
                        if (bline != border.LineStyle)
                        {
                            return false;
                        }
                    }
                    if (bwidthflag)
                    {
                        if (bwidth != border.LineWidth)
                        {
                            return false;
                        }
                    }
                    if (scolor != "")
                    {
                        if (!DratetraWordHelper.CompareColor(border.Color, scolor, true, border.ColorIndex))
                        {
                            return false;
                        }
                    }
                }
            }

            // flag values other than "0" and "1" test nothing and end here as a pass.
            return true;
        }

        #endregion

        #region GetGlowRes
        /// <summary>
        /// Turns GlowType, a 1-based preset number, into an expected radius and theme colour, then
        /// compares both with the glow. Each group of six consecutive presets shares one radius and
        /// steps through six theme colours.
        /// </summary>
        public static bool GetGlowRes(Microsoft.Office.Interop.Word.GlowFormat GlowFormat, string GlowType)
        {
            //小光：5 中等光：8 大光：11 其他光：18
            //1-6 小光 SmGlow;7-12 中等光 MdGlow;13-18 大光 BgGlow;19-24 其他光 OtGlow  其中1-3 7-9 13-15 19-21 暖光 4-6...蓝光等
            float[] GlowRadius = new float[]{5,8,11,18};
            int tmp = 0;
            // DivRem splits the zero-based preset into a radius group and a position within it.
            // GlowType "8" gives 7 / 6 = 1 remainder 1, so the radius is GlowRadius[1] = 8. A
            // GlowType above 24 indexes past the four radii and throws, and a non-numeric GlowType
            // makes int.Parse throw.
            float GR1 = GlowRadius[Math.DivRem(int.Parse(GlowType) - 1, 6, out tmp)];
            // The remainder, 0 to 5, is shifted by 4 to form the theme colour index, so preset "8"
            // expects WdThemeColorIndex value 5.
            Microsoft.Office.Interop.Word.WdThemeColorIndex GR2 = (Microsoft.Office.Interop.Word.WdThemeColorIndex)(tmp + 4);
            // The radius is compared with float equality, so the glow must match the preset size
            // exactly.
            if (GlowFormat.Radius == GR1 && GlowFormat.Color.ObjectThemeColor == GR2)         //大小主题颜色
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 获取字体样式对应的AttrValue
        /// <summary>
        /// Serialises the font's text effects into a fixed-position string. Each value is preceded
        /// by "|", so splitting the result on '|' gives an empty first element followed by 37
        /// fields in the order fill, gradient, glow, shadow, 3-D, outline and reflection.
        /// </summary>
        public static string GetAttrValueStringByFont(Microsoft.Office.Interop.Word.Font font)
        {
            string AttrValue = "";

            Microsoft.Office.Interop.Word.FillFormat ff = font.Fill;
            //70
            Microsoft.Office.Core.MsoFillType ffType = font.Fill.Type;
            // Enum values are written by member name, for example msoFillSolid. Numbers use plain
            // ToString, so decimal separators follow the current culture.
            AttrValue += "|" + ffType.ToString();
            //71
            float ffT = ff.Transparency;
            AttrValue += "|" + ffT.ToString();
            //72
            int ffRgb = ff.ForeColor.RGB;       //随主题颜色变化而变化
            AttrValue += "|" + ffRgb.ToString();
            //73
            if (ffType == Microsoft.Office.Core.MsoFillType.msoFillSolid)
            {
                Microsoft.Office.Interop.Word.WdThemeColorIndex ffThc = ff.ForeColor.ObjectThemeColor;       //对于主题颜色
                AttrValue += "|" + ffThc.ToString();
            }
            else
            {
                AttrValue += "|null";
            }
            //73
            if (ff.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)   //74-78
            {
                float filGa = ff.GradientAngle;
                AttrValue += "|" + filGa.ToString();
                Microsoft.Office.Core.MsoGradientColorType filGct = ff.GradientColorType;
                AttrValue += "|" + filGct.ToString();
                float filGd = ff.GradientDegree;
                AttrValue += "|" + filGd.ToString();
                Microsoft.Office.Core.MsoGradientStyle filGs = ff.GradientStyle;
                AttrValue += "|" + filGs.ToString();
                int filGv = ff.GradientVariant;
                AttrValue += "|" + filGv.ToString();
            }
            else
            {
                AttrValue += "|null";
                AttrValue += "|null";
                AttrValue += "|null";
                AttrValue += "|null";
                AttrValue += "|null";
            }
            //79
            Microsoft.Office.Interop.Word.GlowFormat glFo = font.Glow;
            // Glow contributes six fields: radius, transparency, colour type, RGB, theme colour
            // and brightness. They are written whether or not a glow is applied.
            float glR = glFo.Radius;
            AttrValue += "|" + glR.ToString();
            float glT = glFo.Transparency;
            AttrValue += "|" + glT.ToString();
            Microsoft.Office.Core.MsoColorType glCt = glFo.Color.Type;
            AttrValue += "|" + glCt.ToString();
            int glCr = glFo.Color.RGB;
            AttrValue += "|" + glCr.ToString();
            Microsoft.Office.Interop.Word.WdThemeColorIndex glCm = glFo.Color.ObjectThemeColor;
            AttrValue += "|" + glCm.ToString();
            float glCb = glFo.Color.Brightness;
            AttrValue += "|" + glCb.ToString();
            //80
            Microsoft.Office.Interop.Word.ShadowFormat shFo = font.TextShadow;
            // Shadow contributes six fields, in the order blur, colour, type, transparency, style
            // and size.
            float shBlur = shFo.Blur;
            AttrValue += "|" + shBlur.ToString();
            int shC = shFo.ForeColor.RGB;
            AttrValue += "|" + shC.ToString();
            Microsoft.Office.Core.MsoShadowType shT = shFo.Type;
            AttrValue += "|" + shT.ToString();
            float shTr = shFo.Transparency;
            AttrValue += "|" + shTr.ToString();
            Microsoft.Office.Core.MsoShadowStyle shS = shFo.Style;
            AttrValue += "|" + shS.ToString();
            float shSi = shFo.Size;
            AttrValue += "|" + shSi.ToString();
            //81
            Microsoft.Office.Interop.Word.ThreeDFormat threeD = font.ThreeD;
            float treeDd = threeD.Depth;
            AttrValue += "|" + treeDd.ToString();
            Microsoft.Office.Core.MsoTriState treeDv = threeD.Visible;
            AttrValue += "|" + treeDv.ToString();
            float treeDla = threeD.LightAngle;
            AttrValue += "|" + treeDla.ToString();

            // Rotation is read only when the 3-D formatting is visible. Otherwise three "0" fields
            // are written, so the string has the same number of fields either way.
            if (font.ThreeD.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)   //3维的前提为文本可见
            {
                float treeDrx = font.ThreeD.RotationX;
                AttrValue += "|" + treeDrx.ToString();
                float treeDry = font.ThreeD.RotationY;
                AttrValue += "|" + treeDry.ToString();
                float treeDrz = font.ThreeD.RotationZ;
                AttrValue += "|" + treeDrz.ToString();
            }
            else
            {
                AttrValue += "|0";      //为默认值
                AttrValue += "|0";
                AttrValue += "|0";
            }

            //82
            Microsoft.Office.Interop.Word.LineFormat liFo = font.Line;
            // The text outline (Line) contributes five fields, ending with its RGB colour.
            Microsoft.Office.Core.MsoLineDashStyle liDs = liFo.DashStyle;
            AttrValue += "|" + liDs.ToString();
            float liW = liFo.Weight;
            AttrValue += "|" + liW.ToString();
            float liT = liFo.Transparency;
            AttrValue += "|" + liT.ToString();
            Microsoft.Office.Core.MsoLineStyle liSt = liFo.Style;
            AttrValue += "|" + liSt.ToString();
            int liRGB = liFo.ForeColor.RGB;
            AttrValue += "|" + liRGB.ToString();
            //83
            Microsoft.Office.Interop.Word.ReflectionFormat refFo = font.Reflection;
            // Reflection contributes the last five fields. No separator follows the final value.
            float refBlur = refFo.Blur;
            AttrValue += "|" + refBlur.ToString();
            float refOffset = refFo.Offset;
            AttrValue += "|" + refOffset.ToString();
            float refSize = refFo.Size;
            AttrValue += "|" + refSize.ToString();
            float refTransparency = refFo.Transparency;
            AttrValue += "|" + refTransparency.ToString();
            Microsoft.Office.Core.MsoReflectionType refType = refFo.Type;
            AttrValue += "|" + refType.ToString();

            // Fields are located only by their position, so adding, removing or reordering any
            // field shifts every field after it.
            return AttrValue;
        }
        #endregion

        #region 名称
        /// <summary>
        /// 名称
        /// </summary>
        public static string Name(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // Attributes[0] is a file name resolved against the folder of the open document.
                // Path.Combine returns it unchanged when it is already an absolute path.
                string attrValue = vApt.Attributes[0];
                string strFile = Path.Combine(WordDoc.Path, attrValue);
                // The check passes only when that file exists on disk. File.Exists returns false
                // rather than throwing for a malformed path or one it cannot access.
                if (!File.Exists(strFile))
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

        #region 插入封面页

        /// <summary>
        /// 插入封面页
        /// </summary>
        public static string InsertCover(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // flag "1" expects a cover page to be present and "0" expects none. The remaining
                // expectations come from AdditionalAttributes.
                string flag = vApt.Attributes[0];
                string type = "";
                string year = "";
                string title = "";
                string author = "";
                string company = "";
                string date = "";
                string key = "";
                string value = "";
                for (int n = 0; n < vApt.AdditionalAttributes.Count; n++)
                {
                    // Each additional attribute is split at its first '=': "T=Annual report" gives
                    // key "T" and value "Annual report". Keys are upper-cased, so "tp" and "TP"
                    // select the same case. An entry with no '=' makes Substring throw, and the
                    // catch returns that message.
                    key = vApt.AdditionalAttributes[n].Substring(0, vApt.AdditionalAttributes[n].IndexOf("=")).Trim().ToUpper();
                    value = vApt.AdditionalAttributes[n].Substring(vApt.AdditionalAttributes[n].IndexOf("=") + 1).Trim();
                    // Unknown keys are ignored, and a repeated key keeps its last value.
                    switch (key)
                    {
                        case "TP":
                            type = value;
                            break;
                        case "Y":
                            year = value;
                            break;
                        case "T":
                            title = value;
                            break;
                        case "A":
                            author = value;
                            break;
                        case "C":
                            company = value;
                            break;
                        case "D":
                            date = value;
                            break;
                        default:
                            break;
                    }
                }
                // A cover is considered present only when this exact docPartGallery element text
                // occurs in the document's WordOpenXML. Its position is irrelevant; only whether
                // it is found matters.
                int index = WordDoc.WordOpenXML.IndexOf("<w:docPartGallery w:val=\"Cover Pages\"/>");
                // With flag "1" a missing cover fails, and with flag "0" a present cover fails. In
                // every other case the code goes on to check the cover's contents.
                if ((flag == "0" && index > 0) || (flag == "1" && index < 0))
                {
                    return vApt.ErrorInfo;
                }
                else
                {
                    //-------------------------------------
                    int[] keyIndex = new int[10];
                    for (int i = 0; i < keyIndex.Length; i++)
                    {
                        keyIndex[i] = 0;
                    }
                    //-------------------------------------
                    //---循环遍历封面形状
                    foreach (Microsoft.Office.Interop.Word.Shape shp in WordDoc.Shapes)//遍历document中的每一个shape
                    {
                        // Content controls inside the text frames of ungrouped shapes are examined
                        // here. Shapes whose text frame has no text are skipped.
                        if (shp.Type != MsoShapeType.msoGroup)
                        {
                            if (shp.TextFrame.HasText != 0)
                            {
                                foreach (Microsoft.Office.Interop.Word.ContentControl cc in shp.TextFrame.TextRange.ContentControls)
                                {
                                    // A control's Title selects its slot. For title, year,
                                    // company, author and date, a non-empty expected value must
                                    // equal the control's text exactly, including case, or the
                                    // whole check fails at once.
                                    switch (cc.Title)
                                    {
                                        case "标题":
                                            keyIndex[0] = 1;
                                            if (title != "" && title != cc.Range.Text)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                        case "副标题":
                                            keyIndex[1] = 1;
                                            break;
                                        case "摘要":
                                            keyIndex[2] = 1;
                                            break;
                                        case "年份":
                                            keyIndex[3] = 1;
                                            if (year != "" && year != cc.Range.Text)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                        case "公司":
                                            keyIndex[4] = 1;
                                            if (company != "" && company != cc.Range.Text)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                        case "作者":
                                            keyIndex[5] = 1;
                                            if (author != "" && author != cc.Range.Text)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                        case "日期":
                                            keyIndex[6] = 1;
                                            if (date != "" && date != cc.Range.Text)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                        case "地址":
                                            keyIndex[7] = 1;
                                            break;
                                        case "电话":
                                            keyIndex[8] = 1;
                                            break;
                                        case "传真":
                                            keyIndex[9] = 1;
                                            break;
                                        default:
                                            break;
                                    }
                                    //---针对无名称的时间内容控件
                                    if (cc.Type == WdContentControlType.wdContentControlDate && cc.Title == null)
                                    {
                                        keyIndex[6] = 1;

                                        if (date != "" && date != cc.Range.Text)
                                        {
                                            return vApt.ErrorInfo;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //存在组合封面
                            for (int i = 1; i <= shp.GroupItems.Count; i++)
                            {
                                // Grouped shapes are searched one level deep: each item of the
                                // group is examined the same way, but a group nested inside the
                                // group is skipped. GroupItems.get_Item takes its 1-based index by
                                // reference, boxed as an object.
                                object itemIndex = i;
                                Microsoft.Office.Interop.Word.Shape shp2 = shp.GroupItems.get_Item(ref itemIndex);
                                if (shp2.Type != MsoShapeType.msoGroup)
                                {
                                    if (shp2.TextFrame.HasText != 0)
                                    {
                                        foreach (Microsoft.Office.Interop.Word.ContentControl cc in shp2.TextFrame.TextRange.ContentControls)
                                        {
                                            switch (cc.Title)
                                            {
                                                case "标题":
                                                    keyIndex[0] = 1;
                                                    if (title != "" && title != cc.Range.Text)
                                                    {
                                                        return vApt.ErrorInfo;
                                                    }
                                                    break;
                                                case "副标题":
                                                    keyIndex[1] = 1;
                                                    break;
                                                case "摘要":
                                                    keyIndex[2] = 1;
                                                    break;
                                                case "年份":
                                                    keyIndex[3] = 1;
                                                    if (year != "" && year != cc.Range.Text)
                                                    {
                                                        return vApt.ErrorInfo;
                                                    }
                                                    break;
                                                case "公司":
                                                    keyIndex[4] = 1;
                                                    if (company != "" && company != cc.Range.Text)
                                                    {
                                                        return vApt.ErrorInfo;
                                                    }
                                                    break;
                                                case "作者":
                                                    keyIndex[5] = 1;
                                                    if (author != "" && author != cc.Range.Text)
                                                    {
                                                        return vApt.ErrorInfo;
                                                    }
                                                    break;
                                                case "日期":
                                                    keyIndex[6] = 1;
                                                    if (date != "" && date != cc.Range.Text)
                                                    {
                                                        return vApt.ErrorInfo;
                                                    }
                                                    break;
                                                case "地址":
                                                    keyIndex[7] = 1;
                                                    break;
                                                case "电话":
                                                    keyIndex[8] = 1;
                                                    break;
                                                case "传真":
                                                    keyIndex[9] = 1;
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //--循环遍历封面内容控件
                    foreach (Microsoft.Office.Interop.Word.ContentControl cc in WordDoc.ContentControls)
                    {
                        switch (cc.Title)
                        {
                            case "标题":
                                keyIndex[0] = 1;
                                if (title != "" && title != cc.Range.Text)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case "副标题":
                                keyIndex[1] = 1;
                                break;
                            case "摘要":
                                keyIndex[2] = 1;
                                break;
                            case "年份":
                                keyIndex[3] = 1;
                                if (year != "" && year != cc.Range.Text)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case "公司":
                                keyIndex[4] = 1;
                                if (company != "" && company != cc.Range.Text)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case "作者":
                                keyIndex[5] = 1;
                                if (author != "" && author != cc.Range.Text)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case "日期":
                                keyIndex[6] = 1;
                                if (date != "" && date != cc.Range.Text)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case "地址":
                                keyIndex[7] = 1;
                                break;
                            case "电话":
                                keyIndex[8] = 1;
                                break;
                            case "传真":
                                keyIndex[9] = 1;
                                break;
                            default:
                                break;
                        }
                    }
                    //---对比封面类型
                    if (type != "")
                    {
                        // The found slots are joined into a ten-character pattern. For example,
                        // finding title, subtitle, company, author and date gives "1100111000".
                        String curKey = "";
                        String curType = "";
                        for (int i = 0; i < keyIndex.Length; i++)
                        {
                            curKey += keyIndex[i].ToString();
                        }
                        // Each of these two patterns maps to more than one cover type, so the
                        // number of rectangle auto shapes tells them apart: 0, 3 or 4 for
                        // "1100111000", and 2 or 4 for "1110000000".
                        if (curKey == "1100111000" || curKey == "1110000000")
                        {
                            int rir = 0;
                            for (int i = 1; i <= WordDoc.Shapes.Count; i++)
                            {
                                object itemIndex = i;
                                // Only shapes in the document's top-level Shapes collection are
                                // counted, so rectangles inside a group do not add to rir.
                                if (WordDoc.Shapes.get_Item(ref itemIndex).AutoShapeType == Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle)
                                {
                                    rir++;
                                }
                            }
                            // A rectangle count not listed here leaves curType empty, so the
                            // non-empty expected type then fails.
                            if (curKey == "1100111000")
                            {
                                if (rir == 0)
                                {
                                    curType = "边线型";
                                }
                                else if (rir == 3)
                                {
                                    curType = "飞越型";
                                }
                                else if (rir == 4)
                                {
                                    curType = "细条纹";
                                }
                            }
                            else
                            {
                                if (rir == 2)
                                {
                                    curType = "网格";
                                }
                                else if (rir == 4)
                                {
                                    curType = "透视";
                                }
                            }
                        }
                        else if (CoverTypes.ContainsKey(curKey))
                        {
                            // Every other pattern is looked up in CoverTypes. A pattern missing
                            // from it leaves curType empty, and the check fails.
                            curType = CoverTypes[curKey];
                        }
                        // The expected type must equal the derived cover name exactly.
                        if (type != curType)
                        {
                            return vApt.ErrorInfo;
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #endregion

        #region 应用主题

        /// <summary>
        /// 应用主题
        /// </summary>
        public static string TheMe(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                //---获取属性值
                string flag = vApt.Attributes[0];
                string pageSize = "";
                if (vApt.Attributes.Count > 1)
                {
                    pageSize = vApt.Attributes[1];
                }
                // WordOpenXML gives the whole document as a flat XML package, so the theme can be
                // read without saving the file. Each pkg:part keeps its XML content under
                // pkg:xmlData.
                XDocument xml = XDocument.Parse(WordDoc.WordOpenXML);
                XNamespace pkg = "http://schemas.microsoft.com/office/2006/xmlPackage";//新建文档主题所在xml中节点xmlns:pkg="http://schemas.microsoft.com/office/2006/xmlPackage名称空间
                // For each part, the first element inside its xmlData is taken as that part's
                // root. These queries are lazy and run only when ToList is called below.
                var queryContainer = from p in xml.Root.Elements(pkg + "part")
                                     select new
                                     {
                                         Desc = p,
                                         Content = p.DescendantsAndSelf().First(s => s.Name == pkg + "xmlData").Descendants().First()
                                     };
                // Elements are matched by local name, so the namespace of the theme part does not
                // matter here.
                var query = from v in queryContainer.Where(z => z.Content.Name.LocalName == "theme").SelectMany(z => z.Content.Elements().Where(e => e.Name.LocalName == "themeElements"))
                            select v.Parent;
                // Each result is a theme root element that has a themeElements child. Only the
                // first one found is compared below.
                List<XElement> lstRes = query.ToList();
                // With flag "1", a document without a theme part fails immediately.
                if (lstRes.Count == 0 && flag == "1")
                {
                    return vApt.ErrorInfo;
                }
                else if ((flag == "0" && !lstRes.First().Attribute("name").Value.StartsWith("Office 主题")) || (flag == "1" && lstRes.First().Attribute("name").Value.StartsWith("Office 主题")))
                {
                    // The name attribute is tested by prefix, so any name beginning with the
                    // default-theme text counts as the default theme, whatever follows it.
                    return vApt.ErrorInfo;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        #endregion

        #region 插入超链接

        /// <summary>
        /// 插入超链接
        /// </summary>
        public static string InsertLink(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                // flag "0" expects the document to contain no hyperlinks and "1" expects at least
                // one. The keys T and W give an optional expected screen tip and address.
                string flag = vApt.Attributes[0];
                string title = "";
                string web = "";
                string key = "";
                string value = "";
                for (int n = 0; n < vApt.AdditionalAttributes.Count; n++)
                {
                    // Attributes are parsed as in InsertCover: split at the first '=', key trimmed
                    // and upper-cased, value trimmed. An entry without '=' throws and is reported
                    // through the catch.
                    key = vApt.AdditionalAttributes[n].Substring(0, vApt.AdditionalAttributes[n].IndexOf("=")).Trim().ToUpper();
                    value = vApt.AdditionalAttributes[n].Substring(vApt.AdditionalAttributes[n].IndexOf("=") + 1).Trim();
                    switch (key)
                    {
                        case "T":
                            title = value;
                            break;
                        case "W":
                            web = value;
                            break;
                        default:
                            break;
                    }
                }
                // A hyperlink count that contradicts flag fails before any individual link is
                // examined.
                if ((flag == "0" && WordDoc.Hyperlinks.Count > 0) || (flag == "1" && WordDoc.Hyperlinks.Count == 0))
                {
                    return vApt.ErrorInfo;
                }
                else
                {
                    // One hyperlink that meets both expectations is enough to pass. An empty
                    // expectation matches any link, and a non-empty title requires a non-null
                    // ScreenTip equal to it.
                    foreach (Hyperlink link in WordDoc.Hyperlinks)
                    {
                        if (title == "" || (link.ScreenTip != null && title == link.ScreenTip))
                        {
                            if (web == "" || web == link.Address)
                            {
                                return "";
                            }
                        }
                    }
                    // Reached when no hyperlink satisfied both the title and the address
                    // expectations.
                    return vApt.ErrorInfo;
                }

            }
            catch (Exception ex)
            {
                // As in the other checks, a COM or parsing error is returned as its message rather
                // than rethrown.
                return ex.Message;
            }
        }
        #endregion

    }
}
