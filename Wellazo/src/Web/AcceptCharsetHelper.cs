/*
 * Looks up the header charset name of an Encoding in a fixed table holding only UTF-8; any other
 * encoding gives null.
 */
using System.Text;
namespace Wellazo.Web
{
    using System.Collections.Generic;
    using Globalization;
    public static class AcceptCharsetHelper
    {
        private static IDictionary<Encoding, string> CharsetNames = new Dictionary<Encoding, string>
        {
            {Encoding.UTF8,"utf8"},
        };
        public static string AcceptCharsetName(this Encoding encoding)
        {
            if (CharsetNames.ContainsKey(encoding))
            {
                return CharsetNames[encoding];
            }
            return null;
        }
    }
}
