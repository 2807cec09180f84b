using System.Collections.Generic;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// 环绕方式，按 R 的取值 1 到 7 排列（与 InsertPhoto 相同）
        /// </summary>
        static readonly Word.WdWrapType[] WrapStyles = { Word.WdWrapType.wdWrapInline, Word.WdWrapType.wdWrapSquare, Word.WdWrapType.wdWrapTight,
            Word.WdWrapType.wdWrapThrough, Word.WdWrapType.wdWrapTopBottom, Word.WdWrapType.wdWrapBehind, Word.WdWrapType.wdWrapFront };

        /// <summary>
        /// The pictures of the document, inline and floating: size, wrap type (inline ones read as
        /// wdWrapInline) and border line.
        /// </summary>
        static List<(float Width, float Height, Word.WdWrapType Wrap, Word.LineFormat Line)> GetPictures(Word.Document WordDoc)
        {
            var pictures = new List<(float Width, float Height, Word.WdWrapType Wrap, Word.LineFormat Line)>();
            foreach (Word.InlineShape shape in WordDoc.InlineShapes)
            {
                if (shape.Type == Word.WdInlineShapeType.wdInlineShapePicture || shape.Type == Word.WdInlineShapeType.wdInlineShapeLinkedPicture)
                    pictures.Add((shape.Width, shape.Height, Word.WdWrapType.wdWrapInline, shape.Line));
            }
            foreach (Word.Shape shape in WordDoc.Shapes)
            {
                if (shape.Type == MsoShapeType.msoPicture || shape.Type == MsoShapeType.msoLinkedPicture)
                    pictures.Add((shape.Width, shape.Height, shape.WrapFormat.Type, shape.Line));
            }
            return pictures;
        }

        /// <summary>
        /// 插入剪贴画：剪贴画没有文件名，只查图片的版式和大小。A=0 嵌入型，A=1 浮动型；R=1 到 7 为环绕方式；
        /// W、H 后为宽、高的比较（如 W>100、H=3厘米）。有一张图片符合所给的全部条件即通过
        /// </summary>
        public static string InsertChoPic(Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string sWrapType = "", sWrapStyle = "", sWidth = "", sHeight = "";
                foreach (string attribute in vApt.AdditionalAttributes)
                {
                    // As in InsertPhoto: A and R take the text after "=", W and H everything after the letter.
                    switch (attribute.Substring(0, 1).ToUpper())
                    {
                        case "A":
                            sWrapType = attribute.Substring(attribute.IndexOf("=") + 1).Trim();
                            break;
                        case "R":
                            sWrapStyle = attribute.Substring(attribute.IndexOf("=") + 1).Trim();
                            break;
                        case "W":
                            sWidth = attribute.Substring(1);
                            break;
                        case "H":
                            sHeight = attribute.Substring(1);
                            break;
                    }
                }
                foreach (var picture in GetPictures(WordDoc))
                {
                    if ((sWrapType == "0" && picture.Wrap != Word.WdWrapType.wdWrapInline) || (sWrapType == "1" && picture.Wrap == Word.WdWrapType.wdWrapInline) ||
                        (sWrapStyle != "" && picture.Wrap != WrapStyles[int.Parse(sWrapStyle) - 1]) ||
                        (sWidth != "" && !CompareNumber(WordDoc.Application, picture.Width, sWidth)) ||
                        (sHeight != "" && !CompareNumber(WordDoc.Application, picture.Height, sHeight)))
                    {
                        continue;
                    }
                    return "";
                }
                return vApt.ErrorInfo;
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 剪贴画边框：B=0 无边框，B=1 有边框；BW 后为线宽的比较（如 BW=1.5磅）；BC 后为颜色（如 BC=255,0,0）；
        /// BS= 为线型（MsoLineDashStyle 的值）。有一张图片的边框符合所给的全部条件即通过
        /// </summary>
        public static string ChoPicFrame(Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string sBorder = "", sWeight = "", sColor = "", sStyle = "";
                foreach (string attribute in vApt.AdditionalAttributes)
                {
                    string sKey = attribute.ToUpper();
                    if (sKey.StartsWith("BW"))
                        sWeight = attribute.Substring(2).Trim();
                    else if (sKey.StartsWith("BC"))
                        sColor = attribute.Substring(2).Trim();
                    else if (sKey.StartsWith("BS"))
                        sStyle = attribute.Substring(2).Trim().TrimStart('=');
                    else if (sKey.StartsWith("B"))
                        sBorder = attribute.Substring(1).Trim().TrimStart('=');
                }
                foreach (var picture in GetPictures(WordDoc))
                {
                    bool visible = picture.Line.Visible == MsoTriState.msoTrue;
                    if ((sBorder == "0" && visible) || ((sBorder == "1" || sWeight != "" || sColor != "" || sStyle != "") && !visible) ||
                        (sWeight != "" && !CompareNumber(WordDoc.Application, picture.Line.Weight, sWeight)) ||
                        (sColor != "" && !DratetraWordHelper.CompareColor(picture.Line.ForeColor.RGB, sColor)) ||
                        (sStyle != "" && (int)picture.Line.DashStyle != int.Parse(sStyle)))
                    {
                        continue;
                    }
                    return "";
                }
                return vApt.ErrorInfo;
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
