/*
 * Tests values from a Word document: whether four page margins match a named margin type, and
 * whether a string looks numeric, all uppercase A-Z or all lowercase a-z. The margin check reads
 * the shared static PageMarginTypes table and fills it on first use.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using Style = Microsoft.Office.Interop.Word.Style;
using System.Windows.Forms;

namespace PridaDex
{
    /// <summary>
    /// 文档自动硬件处理
    /// </summary>
    public partial class WordPing : IPing
    {


        /// <summary>
        /// 比较页边距是否和指定类型匹配
        /// </summary>
        static bool CompareMarginType(string MType, float Left, float Right, float Top, float Bottom)
        {
            // The table is filled lazily, so the first call populates it for all later calls.
            if (PageMarginTypes == null)
            {
                InitializeMarginTypes();
            }

            // An unknown margin type name returns false.
            if (!PageMarginTypes.ContainsKey(MType))
            {
                return false;
            }

            var that = PageMarginTypes[MType];
            string v;

            // Each margin is compared as a two-decimal string in left, right, top, bottom order;
            // for example, 2.5f becomes "2.50". The decimal separator follows the current culture.
            v = Left.ToString("F2");
            if (that[0] != v)
            {
                return false;
            }
            v = Right.ToString("F2");
            if (that[1] != v)
            {
                return false;
            }
            v = Top.ToString("F2");
            if (that[2] != v)
            {
                return false;
            }
            v = Bottom.ToString("F2");
            if (that[3] != v)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// 判断字符串是否全部为数字
        /// </summary>
        public static bool IsNumeric(string value)
        {
            // Every part of the pattern is optional, so "", "+" and "." match, as does "-3.5".
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }

        /// <summary>
        /// 判断字符串是否全部为字符A-Z，全部为大写
        /// </summary>
        public static bool IsA_Z(string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                // 65 to 90 is the ASCII range 'A' to 'Z'. An empty string returns true.
                if (value[i] > 90 || value[i] < 65)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判读字符是否全部为小写
        /// </summary>
        public static bool Isa_z(string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                // 97 to 122 is the ASCII range 'a' to 'z'. An empty string returns true.
                if (value[i] > 122 || value[i] < 97)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
