/*
 * Thin wrappers over .NET Regex: each call compiles its pattern with case-insensitive matching
 * into the shared RegX field, then extracts, replaces or tests. The two extractors build their
 * results by joining capture groups, so callers pick what to keep through the parentheses in the
 * pattern.
 */
using System;
using System.Text.RegularExpressions;

namespace SolmeZa
{
    class ClsRegx
    {
        Regex RegX;
        /// <summary>
        /// Returns one string per match, each made by joining groups 1 onward. With no match it
        /// returns a single empty string, so callers can test element 0 against "". Example:
        /// pattern "(a)-(b)" on "a-b a-b" gives {"ab","ab"}, while a pattern without groups gives
        /// an empty string for each match.
        /// </summary>
        public string[] RegxGetInfo2Arr(string sSrc, string sPatrn)
        {
            long lMtTxts, lMtSub;

            string[] sArr = null ;
            RegX = new Regex(sPatrn, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            MatchCollection Mc = RegX.Matches(sSrc);
            lMtTxts = Mc.Count - 1;
            if (lMtTxts < 0)
            {
                sArr = new string[1];
                sArr[0] = "";
            }
            else
            {
                lMtSub = Mc[0].Groups.Count - 1;
                if (lMtSub < 0)
                {
                    for (int i = 0; i <= lMtTxts; i++)
                    {
                        sArr = new string[lMtTxts];
                        sArr[i] = Mc[i].Value;

                    }
                }
                else
                {
                    string str = "";
                    sArr = new string[lMtTxts + 1];
                    for (int i = 0; i <= lMtTxts; i++)
                    {
                        str = "";
                        for (int j = 1; j <= lMtSub; j++)
                        {
                            str = str + Mc[i].Groups[j].Value;
                        }
                        sArr[i] = str;
                    }
                }
            }
            return sArr;
        }

        /// <summary>
        /// Looks only at the first match and joins its groups from lMtIndex up to the last one. An
        /// index of 0 would prepend the whole match, which is group 0. Returns "" when nothing
        /// matches.
        /// </summary>
        public string RegxGetInfo2Str(string sSrc, string sPatrn, long lMtIndex=1)
        {
            long lMtTxts, lMtSub;

            string sArr = "";
            RegX = new Regex(sPatrn, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            MatchCollection Mc = RegX.Matches(sSrc);
            if (Mc.Count - 1 < 0)
            {
                sArr = "";
            }
            else
            {
                lMtSub = Mc[0].Groups.Count - 1;
                if (lMtSub < 0)
                {
                    sArr = Mc[0].Value;
                }
                else
                {
                    for (; lMtIndex <= lMtSub; lMtIndex++)
                    {
                        sArr = sArr + Mc[0].Groups[(int)lMtIndex].Value;
                    }

                }
            }
            return sArr;
        }

        /// <summary>
        /// Replaces every match, and sRepRes may use .NET substitutions such as $1.
        /// </summary>
        public string RegxRep(string sSrc, string sPatrn, string sRepRes)
        {
            RegX = new Regex(sPatrn, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return RegX.Replace(sSrc, sRepRes);
        }

        public bool RegxTest(string sSrc, string sPatrn)
        {
            RegX = new Regex(sPatrn, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return RegX.IsMatch(sSrc);
        }
    }
}
