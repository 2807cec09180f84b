/*
 * Byte-stuffing pair for binary data. Escape writes the escape byte followed by a substitute taken
 * from the map for each byte that must not appear raw. UnEscape reverses this with a map from each
 * substitute back to its original byte. The two maps must be inverses of each other for a round
 * trip to return the input.
 */
using System.Collections.Generic;
using System.Linq;
namespace Wellazo
{
    public static partial class ByteArrayHelper
    {
        public static byte[] Escape(this byte[] source,byte escape,IDictionary<byte,byte> replace)
        {
            // Each input byte yields at most two output bytes, so twice the input length is always
            // enough room; the result is trimmed to querylen at the end.
            var query = new byte[source.Length+source.Length];
            int querylen = 0;
            for (int i = 0; i < source.Length; i++)
            {
                // The escape byte itself is also looked up in replace, so the map needs an entry
                // for it too.
                if (replace.ContainsKey(source[i]) || source[i] == escape)
                {
                    query[querylen] = escape;
                    query[++querylen] = replace[source[i]];
                }
                else
                {
                    query[querylen] = source[i];
                }
                ++querylen;
            }
            return query.Take(querylen).ToArray();
        }
        public static byte[] UnEscape(this byte[] dest, byte escape, IDictionary<byte, byte> replaceof)
        {
            var query = new byte[dest.Length];
            int querylen = 0;
            for (int i = 0; i < dest.Length; i++)
            {
                // An escape byte in the last position has no byte after it and is copied
                // unchanged.
                if (dest[i] == escape &&  i < dest.Length - 1)
                {
                    query[querylen++] = replaceof[dest[++i]];
                }else
                {
                    query[querylen++] = dest[i];
                }
            }
            return query.Take(querylen).ToArray();
        }
    }
}
