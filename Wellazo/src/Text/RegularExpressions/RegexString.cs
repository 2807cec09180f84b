/*
 * Builds a regular-expression pattern in a StringBuilder. Literal text is escaped by
 * EncodeRegexString, while pattern text is appended as is. A plain string converts implicitly into
 * an escaped RegexString, and a RegexString converts implicitly into a new Regex.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace Wellazo.Text.RegularExpressions
{
    public class RegexString
    {
        protected StringBuilder Content = new StringBuilder();

        public RegexString(string regexstring= null)
        {
            // Appending null adds nothing, so the default constructor starts empty.
            Content.Append(regexstring);
        }
        /// <summary>
        /// Each of these characters gets a backslash: "a.b" becomes a\.b and "1+1" becomes 1\+1.
        /// </summary>
        public const string RegexEscapeChar = ".$^{[(|)]}*+?\\";
        
        public string Value
        {
            get
            {
                return Content.ToString();
            }
        }

        public override string ToString()
        {
            return Value;
        }

        public RegexString AddRawString(string val)
        {
            return this.AddRegexString(EncodeRegexString(val));
        }

        public RegexString AddRegexString(string regstr)
        {
            Content.Append(regstr);
            return this;
        }

        public static RegexString Format(string fmtstring, params string[] rawstrings)
        {
            var val = new string[rawstrings.Length];
            for (int i = 0; i < rawstrings.Length; i++)
            {
                // Only the arguments are escaped; the format string is pattern text, so
                // Format("^{0}$", "a.b") gives ^a\.b$. A literal quantifier such as {2} must be
                // written {{2}} there, or string.Format throws FormatException.
                val[i] = EncodeRegexString(rawstrings[i]);
            }
            return new RegexString(string.Format(fmtstring, val));
        }

        public static RegexString operator +(RegexString r1,RegexString r2)
        {
            // Both operands are left unchanged; the sum is a new instance holding their
            // concatenated patterns.
            return new RegexString(null).ActionHelper(o => {
                o.Content.Append(r1.Value + r2.Value);
            });
        }

        public static string EncodeRegexString(string val)
        {
            var sb = new StringBuilder();
            foreach (var ch in val)
            {
                if (RegexEscapeChar.IndexOf(ch) >= 0)
                {
                    sb.Append('\\');
                }
                sb.Append(ch);
            }
            return sb.ToString();
        }

        public Regex Regex
        {
            // A new Regex is constructed from the current text on every access.
            get { return new Regex(this.Value); }
        }
        public static implicit operator Regex(RegexString r)
        {
            return r.Regex;
        }

        public static implicit operator RegexString(string str)
        {
            // Converting from string treats the whole string as literal text, not as a pattern.
            return new RegexString(null).ActionHelper(o =>
            {
                o.AddRawString(str);
            });
        }
        public static explicit operator string(RegexString r)
        {
            return r.Value;
        }
    }
}
