/*
 * Checks the formatting of a Word document against rules carried in an Appointer. Each public
 * method reads positional Attributes and "key=value" AdditionalAttributes, and picks paragraphs
 * from a scope string through DratetraWordHelper.GetNumByString. It then reads Word interop
 * objects for those paragraphs, or for the characters of a target text inside them. Each returns
 * an empty string when all checked items match, vApt.ErrorInfo at the first mismatch or unusable
 * scope, and the exception message when anything throws, because each body sits in one try/catch.
 * The methods read the document and do not change it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Application = Microsoft.Office.Interop.Word.Application;

namespace PridaDex
{
    public partial class WordPing: IPing
    {
        /// <summary>
        /// Returns true when the shadow fits both expectations: WT is a category string and WS is a
        /// number string. An empty expectation skips that part. The category is worked out first,
        /// then the number, which is rebuilt for inner shadows.
        /// </summary>
        private static bool CompareTextShadow(string WT, string WS, Microsoft.Office.Interop.Word.ShadowFormat Shadow)
        {
            // ST starts as the raw shadow type number and may be shifted or replaced below before
            // it is compared with WS.
            int ST = (int)Shadow.Type;
            MsoShadowStyle SS = Shadow.Style;
            string st = "";
            // Type values 21 to 29 give category "2". Values 39 to 43 give category "4" and shift
            // the number up by two, so type 40 must be expected as WS "42".
            if (ST >= 21 && ST <= 29)
            {
                st = "2";
            }
            if (ST >= 39 && ST <= 43)
            {
                st = "4";
                ST = ST + 2;
            }
            // Visibility is tested after the type ranges, so it overrides them. A hidden shadow is
            // category "1" whatever its type, and a visible inner-style shadow is category "3". A
            // type outside both ranges that is neither hidden nor inner leaves the category empty,
            // which fails any non-empty WT.
            if (Shadow.Visible == MsoTriState.msoFalse)
            {
                st = "1";
            }
            if (Shadow.Visible == MsoTriState.msoTrue)
            {
                if (Shadow.Style == MsoShadowStyle.msoShadowStyleInnerShadow)
                {
                    st = "3";
                }
            }            
            // The category check returns before any offset work, so a wrong category fails no
            // matter what WS says.
            if (WT != "" )
            {
                if (st != WT)
                {
                    return false;
                }
            }            
            // For inner shadows the number is rebuilt from the signs of the offsets as a 3×3 grid
            // from 31 to 39. OffsetY chooses the row (negative, zero, positive) and OffsetX the
            // column. For example, OffsetX 2 and OffsetY -3 give 33, and zero offsets give 35.
            if (st == "3")
            {
                int x = Shadow.OffsetX.CompareTo(0);
                int y = Shadow.OffsetY.CompareTo(0);
                if (x < 0 && y < 0)
                {
                    ST = 31;
                }
                else if (x == 0 && y < 0)
                {
                    ST = 32;
                }
                else if (x > 0 && y < 0)
                {
                    ST = 33;
                }
                else if (x < 0 && y == 0)
                {
                    ST = 34;
                }
                else if (x == 0 && y == 0)
                {
                    ST = 35;
                }
                else if (x > 0 && y == 0)
                {
                    ST = 36;
                }
                else if (x < 0 && y > 0)
                {
                    ST = 37;
                }
                else if (x == 0 && y > 0)
                {
                    ST = 38;
                }
                else if (x > 0 && y > 0)
                {
                    ST = 39;
                }
            }
            // WS is compared as text against the number's decimal form, so "033" does not match
            // 33.
            if (WS != "")
            {
                if (WS != ST.ToString())
                {
                    return false;
                }
            }
            
            return true;
        }
        /// <summary>
        /// 上下标
        /// </summary>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string SetScript(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string str = vApt.Attributes[0];
                string type = vApt.Attributes[1];
                int num = int.Parse(vApt.Attributes[2]);
                // position is a running count of matches that is not reset per paragraph, so num 3
                // can fall on the first match in a later paragraph.
                int position = 0;
                //首先是找到标注为num=numbre的字符位置
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    Paragraph paragraph = WordDoc.Paragraphs[i];
                    string text = paragraph.Range.Text;
                    // An empty str counts one match per paragraph and checks no character, so the
                    // rule fails.
                    int position1 = text.IndexOf(str);//获取字符串的位置
                    //查找所有，可能有重复，必须都找到
                    while (position1 >= 0)
                    {
                        // With str "ab" and num 2, a paragraph "xab ab" matches at offsets 1 and
                        // 4. The second match makes position 2 and checks Characters[5] and [6],
                        // because Characters is 1-based and text offset p maps to index p + 1.
                        position++;
                        if (position == num)
                        {
                            for (int j = position1 + 1; j <= str.Length + position1; j++)
                            {
                                string ch = paragraph.Range.Characters[j].Text;
                                Microsoft.Office.Interop.Word.Font font = paragraph.Range.Characters[j].Font;

                                // Word reports -1 for a set font flag, so finding one character
                                // with the flag ends the whole check with a pass.
                                if (type == "1" && font.Superscript == -1)//上标
                                {
                                    return "";
                                }
                                if (type == "2" && font.Subscript == -1)//下标
                                {
                                    return "";
                                }
                            }
                        }
                        // The search restarts after the whole match, so overlapping occurrences
                        // such as "aa" in "aaa" count once.
                        position1 = str.Length == 0 ? -1 : text.IndexOf(str, position1 + str.Length);
                    }
                }
                // Reached when no occurrence number num was found, or when its characters lacked
                // the flag.
                return vApt.ErrorInfo;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 边框底纹 边框底纹 ab02边框底纹属性,"2",ba,S1,S2,BC1,ST1,SC1 ab03边框底纹属性,"1",string1,ba,S1,S2,BC1,ST1,SC1
        /// </summary>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string BorderShading(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string str = vApt.Attributes[0];
                string type = "";//属性类型：2份或1个
                int num = 0;//第几条段落或第几个字符
                string strForm = "";//格式字符
                // With exactly two attributes the second one is the type, and no number or text is
                // set. With one attribute the type stays empty, which selects the paragraph
                // checks.
                if (vApt.Attributes.Count > 2)
                {
                    type = vApt.Attributes[2];
                    if (IsNumeric(vApt.Attributes[1]))//属性，判断numbre是不是数字
                    {
                        num = int.Parse(vApt.Attributes[1]);
                    }
                    else //当是字符时
                    {
                        strForm = vApt.Attributes[1];
                    }
                }
                else if (vApt.Attributes.Count > 1)
                {
                    type = vApt.Attributes[1];
                }

                //处理额外属性
                string b = "";
                string bt = "";
                bool bH = false;
                // These enum values are only defaults. bH, bW and s record whether the matching
                // key was supplied, because any enum value could be a real expectation.
                WdLineStyle bl = WdLineStyle.wdLineStyleDashDot;
                bool bW = false;
                WdLineWidth bw = WdLineWidth.wdLineWidth025pt;
                string bc = "";
                bool s = false;
                WdTextureIndex ss = WdTextureIndex.wdTexture10Percent;
                string st = "";
                string sc = "";
                string skind = "";
                string stemp = "";
                //循环处理，每次一个字符串
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // BC, ST and SC are matched by prefix before the generic "key=value" split.
                    // The text after the two letters is kept as is, including any "=", and handed
                    // to CompareColor. The keys B, BT, BL, BW and S never start with these
                    // prefixes, so they reach the switch below.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("BC"))
                    {
                        stemp = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        bc = stemp;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("ST"))
                    {
                        stemp = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        st = stemp;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("SC"))
                    {
                        stemp = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        sc = stemp;
                    }
                    else
                    {
                        // Entries here must contain "=". Without it IndexOf gives -1, Substring
                        // throws, and the catch returns the exception message. BL, BW and S values
                        // are parsed as integers and cast to the Word enums.
                        skind = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                        stemp = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        switch (skind.ToUpper())
                        {
                            case "B":
                                b = stemp;
                                break;
                            case "BT":
                                bt = stemp;
                                break;
                            case "BL":
                                bH = true;
                                bl = (WdLineStyle)int.Parse(stemp);
                                break;
                            case "BW":
                                bW = true;
                                bw = (WdLineWidth)int.Parse(stemp);
                                break;
                            case "S":
                                s = true;
                                ss = (WdTextureIndex)int.Parse(stemp);
                                break;
                            default:
                                break;
                        }
                    }
                }
                bool result = false;
                // When GetNumByString sets result to true, the scope is treated as unusable. A
                // first list element of 0 is treated below as selecting every paragraph.
                List<int> numArray = DratetraWordHelper.GetNumByString(str, WordDoc.Paragraphs.Count, ref result);
                if (result)
                {
                    return vApt.ErrorInfo;
                }
                //当停止字符不是1开头能数组是没有1时对数组进行加1
                if (num > 1 && numArray[0] != 0)
                {
                    for (int i = numArray[0]; i < num; i++)
                    {
                        numArray.Add(i + 1);
                    }
                }

                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    // A paragraph is checked when the scope text is empty, the list starts with 0,
                    // or the list contains its 1-based index.
                    if (str == "" || numArray[0] == 0 || numArray.Contains(i))
                    {
                        //当处理的段落
                        if (type == "2" || type == "")
                        {
                            Paragraph paragraph = WordDoc.Paragraphs[i];
                            string text = paragraph.Range.Text;
                            Borders borders = paragraph.Range.Borders;
                            Shading shading = paragraph.Range.Shading;
                            //验证线型
                            if (b != "")//验证段落是边框，如果是0就是需要无边框，1是需要有边框，不输入是忽略
                            {
                                // B "0" requires no outside border and "1" requires one. Any other
                                // B value makes no check.
                                if ((b == "0" && borders.OutsideLineStyle != WdLineStyle.wdLineStyleNone) || (b == "1" && borders.OutsideLineStyle == WdLineStyle.wdLineStyleNone))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (bt != "")//验证是立体处理
                            {
                                // At paragraph level BT must be "0" or "1", and any other value
                                // fails the rule. The character branch ignores other values.
                                if (bt != "0" && bt != "1")
                                {
                                    return vApt.ErrorInfo;
                                }
                                if ((bt == "0" && borders.Shadow) || (bt == "1" && borders.Shadow == false))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            //是否验证线型
                            if (bH == true)
                            {
                                // BL and BW compare the outside border line style and width
                                // exactly against the parsed enum values.
                                if (bl != borders.OutsideLineStyle)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            //是否验证线宽
                            if (bW == true)
                            {
                                if (bw != borders.OutsideLineWidth)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            //是否检查色彩
                            if (bc != "")
                            {
                                // Each colour check gives CompareColor both the colour property
                                // and its matching colour index: the border outside colour for BC,
                                // the shading foreground for ST and the shading background for SC.
                                if (!DratetraWordHelper.CompareColor(borders.OutsideColor, bc, true, borders.OutsideColorIndex))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (s == true)
                            {
                                // S compares the shading texture with the enum value parsed from
                                // its number.
                                if (ss != shading.Texture)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (st != "")
                            {
                                if (!DratetraWordHelper.CompareColor(shading.ForegroundPatternColor, st, true, shading.ForegroundPatternColorIndex))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (sc != "")
                            {
                                if (!DratetraWordHelper.CompareColor(shading.BackgroundPatternColor, sc, true, shading.BackgroundPatternColorIndex))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                        }
                        else if (type == "1" || type == "")
                        {
                            Paragraph paragraph = WordDoc.Paragraphs[i];
                            // Without target text, the whole paragraph text minus its paragraph
                            // mark is checked. Each paragraph uses its own text.
                            string strText = strForm;
                            if (strText == "")
                            {
                                strText = paragraph.Range.Text.Replace("\r", "");
                            }
                            // Only the first occurrence of the target text in each paragraph is
                            // checked. A scoped paragraph without it fails the rule.
                            int strPosition = paragraph.Range.Text.IndexOf(strText);
                            if (strPosition < 0)
                            {
                                //段落不一致
                                return vApt.ErrorInfo;
                            }
                            //文字范围
                            for (int j = strPosition + 1; j <= strText.Length + strPosition; j++)
                            {
                                string ch = paragraph.Range.Characters[j].Text;
                                Microsoft.Office.Interop.Word.Font pFont = paragraph.Range.Characters[j].Font;

                                Borders borders = pFont.Borders;
                                Shading shading = pFont.Shading;
                                //验证线型
                                if (b != "")//验证段落是边框，如果是0就是需要无边框，1是需要有边框，不输入是忽略
                                {
                                    if ((b == "0" && borders.OutsideLineStyle != WdLineStyle.wdLineStyleNone) || (b == "1" && borders.OutsideLineStyle == WdLineStyle.wdLineStyleNone))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (bt != "")//验证是立体处理
                                {
                                    if ((bt == "0" && borders.Shadow) || (bt == "1" && borders.Shadow == false))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                //是否验证线型
                                if (bH == true)
                                {
                                    if (bl != borders.OutsideLineStyle)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                //是否验证线宽
                                if (bW == true)
                                {
                                    if (bw != borders.OutsideLineWidth)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                //验证颜色
                                if (bc != "")
                                {
                                    if (!DratetraWordHelper.CompareColor(borders.OutsideColor, bc, true, borders.OutsideColorIndex))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (s == true)
                                {
                                    if (ss != shading.Texture)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (st != "")
                                {
                                    if (!DratetraWordHelper.CompareColor(shading.ForegroundPatternColor, st, true, shading.ForegroundPatternColorIndex))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (sc != "")
                                {
                                    if (!DratetraWordHelper.CompareColor(shading.BackgroundPatternColor, sc, true, shading.BackgroundPatternColorIndex))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reaching here means every scoped paragraph or character passed every requested
                // check. A scope that selects no paragraph also passes.
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 项目符号和编号
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string ItemBulletNumber(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {                
                string scope = vApt.Attributes[0];
                string type = vApt.Attributes[1];//类型1项目符号，2编号
                int num = int.Parse(vApt.Attributes[2]);//0完全删除项目符号 1圆点，2菱形，3破折号，4箭头，5仿宋体对号，6Wingdings对号，7方形，8笑脸，9Wingdings复选框
                string IsBeginOrder = "";//1表示从新开始
                if (vApt.Attributes.Count > 3)
                {
                    IsBeginOrder = vApt.Attributes[3];
                }
                //处理额外属性
                string C = "";//颜色
                string A = "";//缩进，缩进是否为（756.85pt）形式
                string kind = "";
                string stemp = "";                
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // Any extra entry starting with C or c is the colour, and everything after its
                    // first letter is passed on. Other entries need "=", and only the exact,
                    // case-sensitive key A is kept.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("C"))
                    {
                        stemp = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        C = stemp;
                    }
                    else
                    {
                        kind = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                        stemp = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        if (kind == "A")
                        {
                            A = stemp;
                        }
                    }
                }
                bool result = false;
                List<int> numArray = DratetraWordHelper.GetNumByString(scope, WordDoc.Paragraphs.Count, ref result);
                if (result)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    if (scope == "" || numArray[0] == 0 || numArray.Contains(i))
                    {
                        ListFormat listFormat = WordDoc.Paragraphs[i].Range.ListFormat;
                        if (A != "")
                        {
                            // The indent is taken from the first paragraph of this paragraph's
                            // list, not from the paragraph itself. It is taken as an absolute
                            // value, so a hanging indent of -18 compares as 18. A paragraph
                            // outside any list fails an indent check.
                            if (listFormat.ListType == WdListType.wdListNoNumbering || !CompareNumber(WordDoc.Application, Math.Abs(listFormat.List.ListParagraphs[1].FirstLineIndent), A, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (type == "1")//项目符号
                        {
                            // Style 0 requires that the paragraph is not in a list.
                            if (num == 0)//测试全部，如果是全部段落都是这也是错。
                            {
                                if (listFormat.ListType != WdListType.wdListNoNumbering)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            else if (0 < num && num <= 7)//因为已经可以处理的序号就7个
                            {
                                // Style 4 is checked only as a picture bullet. Styles 1 to 3 and 5
                                // to 7 compare the first character of the list string with the
                                // Lists entry for that number.
                                if (num == 4)//4的类型比较特殊
                                {
                                    if (listFormat.ListType != WdListType.wdListPictureBullet)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                else
                                {
                                    if (listFormat.ListString == null || listFormat.ListString.Length == 0)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                    ushort index = listFormat.ListString[0];
                                    if (Lists[num] != index)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                            }
                            else if (num == 8)
                            {
                                // Style 8 is tested in the same way as style 4.
                                if (listFormat.ListType != WdListType.wdListPictureBullet)//笑脸必须中wd类型
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            else if (num == 9)
                            {
                                // Style 9 passes only when the first character of the list string
                                // matches none of the Lists values. Style numbers above 9 make no
                                // bullet check.
                                if (listFormat.ListString == null)
                                {
                                    return vApt.ErrorInfo;
                                }
                                char index = listFormat.ListString[0];
                                foreach (var item in Lists.Values)
                                {
                                    if (item == index)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                            }
                        }
                        else if (type == "2")//序号
                        {
                            // Style 0 first requires that there is no list. Every style, 0
                            // included, must then equal the code that GetListNoByListString
                            // derives from the list string.
                            if (num == 0)
                            {
                                if (listFormat.ListType != WdListType.wdListNoNumbering)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            Application WordApp = WordDoc.Application;
                            object listStyle = WordApp.Selection.Range.ListStyle;
                            if (num != GetListNoByListString(listFormat.ListString))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        // The restart value is compared only at the paragraph whose index equals
                        // the first scope entry, and only when that entry is not 0. For example, a
                        // restart value of "1" fails when that paragraph shows list value 3.
                        if (numArray[0] != 0 && i == numArray[0])//编号递增
                        {
                            if (IsBeginOrder != "" && int.Parse(IsBeginOrder) != listFormat.ListValue)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        // The colour is taken from level 1 of the list template whatever the
                        // paragraph's own level is. A paragraph with no list template fails a
                        // colour check.
                        Microsoft.Office.Interop.Word.Font font = listFormat.ListTemplate == null ? null : listFormat.ListTemplate.ListLevels[1].Font;
                        if (C != "")
                        {
                            if (font == null || !DratetraWordHelper.CompareColor(font.Color, C, true, font.ColorIndex))
                            {
                                return vApt.ErrorInfo;
                            }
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
        //获取序号标识
        private static int GetListNoByListString(string ListString)
        {
            int i = 0;
            if (ListString.Contains("."))
            {
                if (IsNumeric(ListString.Substring(0, ListString.IndexOf("."))))
                {
                    i = 1;
                }
                else if (IsA_Z(ListString.Substring(0, ListString.IndexOf("."))))
                {
                    i = 4;
                }
                else if (Isa_z(ListString.Substring(0, ListString.IndexOf("."))))
                {
                    i = 7;
                }
            }
            else if (ListString.Contains(")"))
            {
                if (ListString.Contains("("))
                {
                    i = 5;
                }
                else if (IsNumeric(ListString.Substring(0, ListString.IndexOf(")"))))
                {
                    i = 2;
                }
                else if (Isa_z(ListString.Substring(0, ListString.IndexOf(")"))))
                {
                    i = 6;
                }
            }
            else if (ListString.Contains("、"))
            {
                i = 3;
            }
            return i;
        }
        /// <summary>
        /// 分栏
        /// </summary>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string ColumnBreak(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string scope = vApt.Attributes[0];
                // A non-numeric column count throws, and the catch returns the exception message.
                int num = int.Parse(vApt.Attributes[1]);
                string vLines = vApt.Attributes[2];

                string IsBeginRef = "";//1表示左起，2表示右起
                if (vApt.Attributes.Count > 3)
                {
                    IsBeginRef = vApt.Attributes[3];
                }
                //处理额外属性
                string W1 = "";
                string W2 = "";
                string W3 = "";
                string W4 = "";
                string W5 = "";
                string kind = "";
                string stemp = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    kind = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                    stemp = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    // Keys here are case-sensitive and W is another name for W1. A later entry
                    // overwrites an earlier one with the same key.
                    switch (kind)
                    {
                        case "W1":
                            W1 = stemp;
                            break;
                        case "W":
                            W1 = stemp;
                            break;
                        case "W2":
                            W2 = stemp;
                            break;
                        case "W3":
                            W3 = stemp;
                            break;
                        case "W4":
                            W4 = stemp;
                            break;
                        case "S":
                            W5 = stemp;
                            break;
                        default:
                            break;
                    }
                }
                bool result = false;
                List<int> numArray = DratetraWordHelper.GetNumByString(scope, WordDoc.Paragraphs.Count, ref result);
                if (result)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    if (scope == "" || numArray[0] == 0 || numArray.Contains(i))
                    {
                        string pareg = WordDoc.Paragraphs[i].Range.Text;
                        TextColumns textColumns = WordDoc.Paragraphs[i].Range.PageSetup.TextColumns;
                        // The column count must match exactly before any other column check is
                        // made.
                        if (num != textColumns.Count)
                        {
                            return vApt.ErrorInfo;
                        }
                        //分隔线是否
                        if (vLines != "")
                        {
                            // LineBetween is an integer in which -1 means a separator line is
                            // drawn and 0 means none.
                            if ((vLines == "0" && textColumns.LineBetween == -1) || (vLines == "1" && textColumns.LineBetween == 0))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        //验证每一栏宽度                    
                        if (W1 != "")
                        {
                            // W1 to W4 test the widths of columns 1 to 4 by position, while S
                            // tests only the SpaceAfter of column 1.
                            if (!CompareNumber(WordDoc.Application, textColumns[1].Width, W1, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (W2 != "")
                        {
                            if (!CompareNumber(WordDoc.Application, textColumns[2].Width, W2, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (W3 != "")
                        {
                            if (!CompareNumber(WordDoc.Application, textColumns[3].Width, W3, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (W4 != "")
                        {
                            if (!CompareNumber(WordDoc.Application, textColumns[4].Width, W4, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (W5 != "")
                        {
                            if (!CompareNumber(WordDoc.Application, textColumns[1].SpaceAfter, W5, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (IsBeginRef != "")
                        {
                            // Pattern "3" requires every column to have exactly the first column's
                            // width, compared as floats.
                            if (IsBeginRef == "3")
                            {
                                float LastWidth = textColumns[1].Width;
                                for (int j = 2; j <= textColumns.Count; j++)
                                {
                                    if (LastWidth != textColumns[j].Width)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }

                            }
                            else
                            {
                                // Patterns "1" and "2" need at least two columns, and the first
                                // two widths must differ. "1" fails when column 1 is wider and "2"
                                // fails when it is narrower, so widths 100 and 200 pass "1" and
                                // fail "2". Equal widths fail both. Any other pattern value passes
                                // only with two or more columns whose first two differ.
                                if (textColumns.Count >= 2)
                                {
                                    if (textColumns[1].Width != textColumns[2].Width)
                                    {
                                        if (IsBeginRef == "1" && textColumns[1].Width > textColumns[2].Width)
                                        {
                                            return vApt.ErrorInfo;
                                        }
                                        if (IsBeginRef == "2" && textColumns[1].Width < textColumns[2].Width)
                                        {
                                            return vApt.ErrorInfo;
                                        }
                                    }
                                    else
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                else
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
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
        /// <summary>
        /// Attributes are the scope, the type ("1" spacing, "2" position, "3" scaling), a tag and
        /// an expected number. With five values the fourth is a target text and the fifth the
        /// number; with four values the fourth is the number. Without target text the paragraph
        /// range's font is tested. Otherwise every character of the first occurrence of that text
        /// in each scoped paragraph is tested.
        /// </summary>
        public static string CharFormat(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string scope = vApt.Attributes[0];//用于处理段落
                string style = "";//字符 
                string type = vApt.Attributes[1];//即为属性类型：0正常1间距2位置3缩放  对字符间距和字符缩放的效果是一样的
                string tag = vApt.Attributes[2];//标志位：1升高或加宽，2降低或紧缩，缩放时为缩放比例
                string number = "";
                if (vApt.Attributes.Count > 4)
                {
                    style = vApt.Attributes[3];
                    number = vApt.Attributes[4];
                }
                else if (vApt.Attributes.Count > 3)
                {
                    number = vApt.Attributes[3];
                }
                bool result = false;
                // As in the other checks, a first list element of 0 or an empty scope selects
                // every paragraph.
                List<int> numArray = DratetraWordHelper.GetNumByString(scope, WordDoc.Paragraphs.Count, ref result);
                if (result)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    if (scope == "" || numArray[0] == 0 || numArray.Contains(i))
                    {
                        Microsoft.Office.Interop.Word.Font font;
                        //段落
                        if (style == "")
                        {
                            font = WordDoc.Paragraphs[i].Range.Font;
                            string pareg = WordDoc.Paragraphs[i].Range.Text;
                            if (type == "1")//间距
                            {
                                // Tag "2" puts a minus sign in front of the expected number, so
                                // condensed spacing of 1.5 is checked as "-1.5". A tag other than
                                // "1" or "2" skips the spacing and position checks.
                                if ((tag == "1" && (!CompareNumber(WordDoc.Application, font.Spacing, number, null))) || //间距加宽
                                    (tag == "2" && (!CompareNumber(WordDoc.Application, font.Spacing, "-" + number, null))))//间距缩小
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (type == "2")//位置
                            {
                                if ((tag == "1" && (!CompareNumber(WordDoc.Application, font.Position, number, null))) ||//升高
                                    (tag == "2" && (!CompareNumber(WordDoc.Application, font.Position, "-" + number, null)))) //降低
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            if (type == "3")//缩放
                            {
                                // For scaling, the tag itself is the percentage and number is not
                                // used: tag "150" must equal Scaling 150. A non-numeric tag
                                // throws, and the exception message is returned.
                                if (int.Parse(tag) != font.Scaling)
                                {
                                    return vApt.ErrorInfo;
                                }
                            }

                        }
                        else
                        {
                            Microsoft.Office.Interop.Word.Paragraph pPara = WordDoc.Paragraphs[i];
                            // Only the first occurrence of the target text is examined, and a
                            // scoped paragraph that lacks it fails.
                            int strPosition = pPara.Range.Text.IndexOf(style);
                            if (strPosition < 0)
                            {
                                return vApt.ErrorInfo;
                            }
                            //文字范围
                            for (int j = strPosition + 1; j <= style.Length + strPosition; j++)
                            {
                                string ch = pPara.Range.Characters[j].Text;
                                font = pPara.Range.Characters[j].Font;
                                if (type == "1")//间距
                                {
                                    if ((tag == "1" && (!CompareNumber(WordDoc.Application, font.Spacing, number, null))) || //间距加宽
                                        (tag == "2" && (!CompareNumber(WordDoc.Application, font.Spacing, "-" + number, null))))//间距缩小
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (type == "2")//位置
                                {
                                    if ((tag == "1" && (!CompareNumber(WordDoc.Application, font.Position, number, null))) ||//升高
                                        (tag == "2" && (!CompareNumber(WordDoc.Application, font.Position, "-" + number, null)))) //降低
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (type == "3")//缩放
                                {
                                    if (int.Parse(tag) != font.Scaling)
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                            }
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
        /// <summary>
        /// 检查拼音
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string InsertPinyin(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string scope = vApt.Attributes[0];
                string style = "";
                if (vApt.Attributes.Count > 1)
                {
                    style = vApt.Attributes[1];
                }
                //额外属性处理
                string S = "";//对应带汉语拼音的字符大小，这个大小默认和字符的大小是一样的，两字格字符是12磅相应的拼音大小为24
                string T = "";//对应带汉语拼音的第几个拼音,默认为1.1 EQ \o(\S(上一行文字),\S(下一行拼音))
                string kind = "";
                string stemp = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // Any entry starting with S or s is the size. After its first letter, the
                    // first ComparisonOperators entry found in the text is set aside and the rest
                    // is looked up in FontDictionary. When the lookup succeeds, the operator is
                    // put back in front of the dictionary value.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("S"))
                    {
                        stemp = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        string Symbol = "";
                        for (int j = 0; j < DratetraWordHelper.ComparisonOperators.Count; j++)//检查操作符号的位置
                        {
                            if (stemp.Contains(DratetraWordHelper.ComparisonOperators[j]))
                            {
                                Symbol = DratetraWordHelper.ComparisonOperators[j];
                                break;
                            }
                        }
                        if (DratetraWordHelper.FontDictionary.ContainsKey(Symbol == "" ? stemp : stemp.Replace(Symbol, "")))
                        {
                            //\s \Do(hps10,4pt)'
                            S = Symbol + DratetraWordHelper.FontDictionary[Symbol == "" ? stemp : stemp.Replace(Symbol, "")].ToString();
                        }
                        else
                        {
                            S = stemp;
                        }
                        // Any "=" is then removed, and the value is doubled and truncated to match
                        // the half-point HPS switch in the field code. When the text is not a
                        // FontDictionary key, "S=10.5" keeps "=10.5", becomes "10.5", and the
                        // expected marker is "HPS21".
                        S = S.Replace("=", "");
                        int tint = (int)(float.Parse(S) * 2);
                        S = tint.ToString();
                    }
                    else
                    {
                        kind = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                        stemp = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        if (kind == "T")
                        {
                            // T is shifted down by one, so T=1 expects "JC0" and T=3 expects
                            // "JC2". A non-numeric T throws, and the message is returned.
                            T = "JC" + (int.Parse(stemp) - 1).ToString();
                        }
                    }
                }
                bool result = false;
                List<int> numArray = DratetraWordHelper.GetNumByString(scope, WordDoc.Paragraphs.Count, ref result);
                if (result)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    if (scope == "" || numArray[0] == 0 || numArray.Contains(i))
                    {
                        Paragraph paragraph = WordDoc.Paragraphs[i];
                        if (style == "")//检查段落
                        {
                            // In paragraph mode every field of the paragraph must contain both
                            // markers, matched as substrings of the upper-cased field code. A
                            // paragraph with no fields passes.
                            for (int j = 1; j <= paragraph.Range.Fields.Count; j++)
                            {
                                string text = paragraph.Range.Fields[j].Code.Text.ToUpper();
                                if (T != "")
                                {
                                    if (!text.Contains(T.ToUpper()))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                                if (S != "")
                                {
                                    if (!text.Contains("HPS" + S))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                }
                            }

                        }
                        else//检查字符
                        {
                            // The offset comes from GetParagraphText while the characters are read
                            // from the range, so offset p is taken as Characters[p + 1].
                            int strPosition = GetParagraphText(paragraph).IndexOf(style);
                            if (strPosition < 0)
                            {
                                return vApt.ErrorInfo;
                            }
                            //文字范围
                            for (int j = strPosition + 1; j <= style.Length + strPosition; j++)
                            {
                                string ch = paragraph.Range.Characters[j].Text;
                                // Every character of the target must lie in at least one field,
                                // and only the first field at that character is examined.
                                if (paragraph.Range.Characters[j].Fields.Count > 0)
                                {
                                    string text = paragraph.Range.Characters[j].Fields[1].Code.Text.ToUpper();
                                    if (T != "")
                                    {
                                        if (!text.ToUpper().Contains(T.ToUpper()))
                                        {
                                            return vApt.ErrorInfo;
                                        }
                                    }
                                    if (S != "")
                                    {
                                        if (!text.Contains("HPS" + S))
                                        {
                                            return vApt.ErrorInfo;
                                        }
                                    }
                                }
                                else
                                {
                                    // A target character outside any field fails the rule, even
                                    // when no S or T marker is expected.
                                    return vApt.ErrorInfo;
                                }
                            }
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
    }
}
