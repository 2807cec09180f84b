/*
 * Private enums nested in the partial WordPing class, with explicit values that leave gaps.
 */
using Wellazo.Drawing;
using Wellazo.Office;
using Microsoft.Office.Interop.Word;
using Paragraphs = Microsoft.Office.Interop.Word.Paragraphs;
using System.IO;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// None is 0 and Even is 3, so 2 names no member.
        /// </summary>
        private enum OddEvenType
        {
            None,

            Odd = 1,

            Even = 3
        }

        private enum MatchType
        {
            Whole,

            Contain
        }

        private enum WatermarkType
        {
            None,

            Picture,

            Text
        }

        /// <summary>
        /// No member is 0, so a default-initialized value is unnamed.
        /// </summary>
        private enum PageSetupType
        {
            Margins = 1,

            Gutter = 2,

            Paper = 3,

            CutterPosition = 5,

            Orientation = 6,

            MarginType = 7,

            HeaderFooterPading = 8
        }

        /// <summary>
        /// Values 0, 3 and 4 name no member.
        /// </summary>
        private enum PageHeaderFooterType
        {
            Header = 1,

            Footer = 2,

            Border = 5,
        }
    }
}
