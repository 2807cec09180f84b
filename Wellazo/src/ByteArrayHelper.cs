/*
 * Bit helpers on byte arrays: a left rotation with byte 0 least significant, and scans from the
 * last byte's high bit down.
 */
using System.Collections.Generic;
using System.Linq;

using System.Collections;
namespace Wellazo
{  
    public static partial class ByteArrayHelper
    {
        internal const int HighBitIndexOfByte = 0x07;
        internal const int ShiftBitsOfMulity8 = 3;

        /// <summary>
        /// 向左移动Count位正常, 循环
        /// </summary>
        public static byte[] LeftShiftRecyle(this byte[] bytes, int bits)
        {
            int len =  bytes.Length;
            // Bits split into whole bytes and a remainder: rotating 2 bytes by 9 gives subBytes 1
            // and subBits 1; an empty array throws at the modulo.
            int subBytes = (bits >> ShiftBitsOfMulity8) % len;
            int counter = len - subBytes;
            var result = (byte[])bytes.Clone();
            int subBits = bits & 7;
            if (subBits != 0)
            {                
                byte nextBits = 0;
                ushort container = 0;
                unsafe {
                    // On a little-endian layout p[0] holds the shifted byte and p[1] its carry
                    // into the next byte; {0x81, 0x00} by 1 gives {0x02, 0x01}.
                    byte* p = (byte*)&container;
                    for (int i = 0; i < len; i++)
                    {
                        container = (ushort)(bytes[i] << subBits);
                        result[i] = *p |= nextBits;
                        nextBits = p[1];
                    }
                    result[0] |= nextBits;
                }
            }
            if (subBytes == 0) return result;
            // Moves the last subBytes bytes to the front, so each byte moves subBytes places
            // toward higher indexes.
            return result.Skip(counter).Concat(result.Take(counter)).ToArray();
        }
        /// <summary>
        /// H2L表示 H->L 进行处理
        /// </summary>
        /// <param name="mask">true 计0 否则计1</param>
        public static int FirstIndexWithH2L(this byte[] bytes, bool mask = true)
        {
            int index = 0;
            index = bytes.Length - 1;
            for (; index >= 0; index--)
            {
                if (bytes[index] != (mask ? 0 : 0xff)) break;
            }
            if (index < 0) return -1;
            int i = 0, b = 0;
            for (; i <= 0x07; i++)
            {
                b = bytes[index] & (0x80 >> i);
                // Parsed as mask ^ (b == 0): true stops at the first set bit, false at the first
                // clear bit; {0x00, 0x10} with true gives 11.
                if (mask ^ b == 0) return (index << ShiftBitsOfMulity8) + i;
            }

            return -1;
        }

        /// <summary>
        /// 0000 1000 0000
        /// </summary>
        public static IList<int> Distance(this byte[] bytes, bool default1 = true)
        {
            IList<int> list = new List<int>();
            int index = bytes.Length - 1;
            int ix = 0;
            for (; index >= 0; index--)
            {
                for (int i = HighBitIndexOfByte; i >= 0; i--)
                {
                    // ix counts unlike bits across bytes; each target bit records and resets it,
                    // so 0x24 gives [2, 2] and the trailing run is dropped.
                    if (((bytes[index] >> i) & 1) != (default1 ? 1 : 0)) ix++;
                    else
                    {
                        list.Add(ix);
                        ix = 0;
                    }
                }
            }
            return list;
        }
    }
}
