/*
 * Holds shared static lookup tables and constants for this part of WordPing, which works with Word
 * through COM interop. It maps Word highlight colour indexes, list levels and cover-type codes to
 * values, and keeps the file extensions, an XML package namespace and the Missing placeholder. All
 * members are static, so every instance and caller in the process sees the same data, and a change
 * through a public setter affects every later user.
 */
using System.Collections.Generic;

using Microsoft.Office.Interop.Word;
using _Application = Microsoft.Office.Interop.Word.Application;
using Word = Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing:IPing
    {
        /// <summary>
        /// DOCUMENTSTYLE集合
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> m_DocStyleSets { get; set; } = null;
        /// <summary>
        /// Namespace URI of the Office flat XML package format (pkg:package), the form Word uses
        /// when it exposes document content as a single XML string.
        /// </summary>
        private const string WordOpenXmlPackageNamepace = "http://schemas.microsoft.com/office/2006/xmlPackage";
        /// <summary>
        /// Extension is stored upper-case with its leading dot, and this property is static, so a
        /// new value affects every WordPing user.
        /// </summary>
        private static string FileExtension { get; set; } = ".DOC";
        /// <summary>
        /// The Open XML counterpart of FileExtension, also kept upper-case with a leading dot.
        /// </summary>
        private static string FileExtensionX { get; set; } = ".DOCX";
        /// <summary>
        /// WORD高亮颜色对应索引
        /// </summary>
        public static Dictionary<Word.WdColorIndex, int> WordColorIndex { get; set; } = new Dictionary<Word.WdColorIndex, int>()
        {
            {WdColorIndex.wdAuto, -16777216},
            {WdColorIndex.wdBlack, 0},
            {WdColorIndex.wdBlue, 16711680},
            {WdColorIndex.wdBrightGreen, 65280},
            {WdColorIndex.wdDarkBlue, 8388608},
            {WdColorIndex.wdDarkRed, 128},
            {WdColorIndex.wdDarkYellow, 32896},
            {WdColorIndex.wdGray25, 12566463},
            {WdColorIndex.wdGray50, 8421504},
            {WdColorIndex.wdGreen, 32768},
            {WdColorIndex.wdPink, 16711935},
            {WdColorIndex.wdRed, 255},
            {WdColorIndex.wdTeal, 8421376},
            {WdColorIndex.wdTurquoise, 16776960},
            {WdColorIndex.wdViolet, 8388736},
            {WdColorIndex.wdWhite, 16777215},
            {WdColorIndex.wdYellow, 65535}
        };
        /// <summary>
        /// List缩进列表
        /// </summary>
        public static Dictionary<int, int> Lists { get; } = new Dictionary<int, int>
        {
            {0, 0},
            {1, 61548},
            {2, 61550},
            {3, 61557},
            {4, 61548},
            {5, 61692},
            {6, 61656},
            {7, 61618},
        };

        #region WORD算法

        /// <summary>
        /// Held as a boxed object so it can be passed by ref to Word interop methods, where
        /// System.Reflection.Missing.Value tells COM to use the default for an optional parameter.
        /// </summary>
        static object Missing = System.Reflection.Missing.Value;
        /// <summary>
        /// 封面的类型
        /// </summary>
        /// <remarks>
        /// 1110010000：奥斯汀
        /// 1001111000:运动型
        /// 1010111111|对比度
        /// 1011110000|朴素型
        /// 1011110111|危险性
        /// 1100010000|堆积型
        /// 1100011000|子目表型
        /// 1101110000|小室型
        /// 1101110100|瓷砖型
        /// 1110001000|新闻纸
        /// 1110011000|现代型
        /// 1110111000|传统型
        /// 1111001000|年刊型
        /// 1111111000|拼版型
        /// </remarks>
        public static Dictionary<string, string> CoverTypes { get; set; } = new Dictionary<string, string>() { 
            {"1110010000","奥斯汀"},{"1001111000","运动型"},{"1010111111","对比度"},{"1011110000","朴素型"},{"1011110111","危险性"},{"1100010000","堆积型"},{"1100011000","子目表型"},{"1101110000","小室型"},{"1101110100","瓷砖型"},{"1110001000","新闻纸"},{"1110011000","现代型"},{"1110111000","传统型"},{"1111001000","年刊型"},{"1111111000","拼版型"} };

        #endregion
    }
}
