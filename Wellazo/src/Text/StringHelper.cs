/*
 * String helpers for concatenating mapped items of a sequence and for collapsing runs of one
 * repeated character.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Text
{
    public static class StringHelper
    {
        private static Func<T, string> DefaultExpression<T>()
        {
            return o => o.ToString();
        }

        public static string ConcatString<T>(this IEnumerable<T> t, Func<T, string> tostring = null)
        {
            // Without a selector, each item's ToString is used, joined with no separator.
            return string.Concat(t.Select(tostring ?? DefaultExpression<T>()));
        }

        public static string TrimMultiChar(this string s,char split)
        {
            if(string.IsNullOrEmpty(s))
            {
                return s;
            }
            var rsult = new System.Text.StringBuilder();
            bool last = false;
            foreach (var ch in s)
            {
                // The non-short-circuit & updates last on every character, so only a separator
                // that follows another is dropped: "a,,,b" with ',' gives "a,b".
                if (last & (last = ch == split))
                    continue;
                rsult.Append(ch);
            }
            return rsult.ToString();
        }
    }
}
