/*
 * Decides whether a Word Font matches a set of expected font settings, returning true only when
 * every supplied criterion holds. A criterion is skipped when its argument is an empty string,
 * 12345 or a false flag. The first mismatch returns false at once, so later properties are not
 * read. Size and colour comparisons are handed to CompareNumber and
 * DratetraWordHelper.CompareColor.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
namespace PridaDex
{
    public partial class WordPing : IPing
    {
        private static bool GetNoteFontResult(Document WordDoc, Font font, string name, string size, int bold, int italic, string color, bool ulflag, WdUnderline underline, string ulcolor, bool emarkflag, string emark, string fa, string fl, string fh, string fd, string fw, string fo, string fm, string fr)
        {
            if (name != "")
            {
                // A leading "=" requires NameFarEast to equal the name with every "=" removed, and
                // a leading "<>" requires it to differ; for example "<>X" fails only when
                // NameFarEast is "X". A name with neither prefix passes without a check.
                if (name.StartsWith("=") && font.NameFarEast != name.Replace("=", "") || name.StartsWith("<>") && font.NameFarEast == name.Replace("<>", ""))
                {
                    return false;
                }
            }
            if (size != "" && !CompareNumber(WordDoc.Application, font.Size, size, null))
            {
                return false;
            }
            // 12345 means the style is not checked; otherwise the value must equal Word's exactly,
            // so bold = -1 requires font.Bold to be -1.
            if (bold != 12345 && font.Bold != bold)
            {
                return false;
            }
            if (italic != 12345 && font.Italic != italic)
            {
                return false;
            }
            if (color != "" && !DratetraWordHelper.CompareColor(font.Color, color, true, font.ColorIndex))
            {
                return false;
            }
            if (ulflag && font.Underline != underline)
            {
                return false;
            }
            if (ulcolor != "" && !DratetraWordHelper.CompareColor(font.UnderlineColor, ulcolor, false, WdColorIndex.wdBlack))
            {
                return false;
            }
            // An emark of "0" requires no emphasis mark and "1" requires any nonzero mark; other
            // strings pass even when emarkflag is set.
            if (emarkflag && (emark == "0" && font.EmphasisMark != 0 || emark == "1" && font.EmphasisMark == 0))
            {
                return false;
            }
            if (fa != "")
            {
                if (fa == "1" && font.Animation == WdAnimation.wdAnimationNone || fa == "0" && font.Animation != WdAnimation.wdAnimationNone)
                {
                    return false;
                }
            }
            if (fl != "")
            {
                // Line and TextShadow report MsoTriState values, so "1" fails only on msoFalse (0)
                // and "0" fails only on msoTrue.
                if (fl == "1" && (int)font.Line.Visible == 0 || fl == "0" && font.Line.Visible == MsoTriState.msoTrue)
                {
                    return false;
                }
            }
            if (fh != "")
            {
                // These properties use -1 for on and 0 for off; "1" fails only on 0 and "0" only
                // on -1, so any other property value, and any flag other than "1" or "0", passes.
                if (fh == "1" && font.Hidden == 0 || fh == "0" && font.Hidden == -1)
                {
                    return false;
                }
            }
            if (fd != "")
            {
                if (fd == "1" && font.StrikeThrough == 0 || fd == "0" && font.StrikeThrough == -1)
                {
                    return false;
                }
            }
            if (fw != "")
            {
                if (fw == "1" && (int)font.TextShadow.Visible == 0 || fw == "0" && font.TextShadow.Visible == MsoTriState.msoTrue)
                {
                    return false;
                }
            }
            if (fo != "")
            {
                if ((fo == "1" && font.Outline == 0) || (fo == "0" && font.Outline == -1))
                {
                    return false;
                }
            }
            if (fm != "")
            {
                if ((fm == "1" && font.Emboss == 0) || (fm == "0" && font.Emboss == -1))
                {
                    return false;
                }
            }
            if (fr != "")
            {
                if ((fr == "1" && font.Engrave == 0) || (fr == "0" && font.Engrave == -1))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
