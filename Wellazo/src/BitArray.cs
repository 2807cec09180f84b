/*
 * Views a range of a byte array as bits, reading and writing the shared array in place; bit n
 * lives in byte n >> 3 under mask 1 << (n & 7).
 */
using System;

namespace Wellazo
{
    /// <summary>
    /// BitArray格式
    /// </summary>
    public class BitArray
    {
        private byte[] Bytes;
        private int Start;
        private int Len;

        public BitArray(byte[] bytes, int start, int end)
        {
            Bytes = bytes;
            Start = start;
            Len = end - start;
        }
        public bool this[int index]
        {
            get
            {
                if (index > Len) throw new IndexOutOfRangeException();
                // Indexes are offsets from Start: with Start 3, index 7 addresses bit 10, which is
                // byte 1 under mask 4.
                index += Start;
                return (Bytes[index >> 3] & 1 << (index & 7)) != 0; //[index >> 3] 等价[index/8] &左移表示 “按位与”
            }
            set
            {
                if (index > Len) throw new IndexOutOfRangeException();
                index += Start;
                int moveCount = 1 << (index & 7); //& 是计算index二进制中8位表示（bit位为低位）的十进制表示
                if (value) Bytes[index >> 3] |= (byte)moveCount;
                else Bytes[index >> 3] &= (byte)(~moveCount);
            }
        }

        public BitArray this[int start, int end]
        {
            // The slice shares this array, and its start and end are absolute bit positions, not
            // offsets from this view's Start.
            get { return new BitArray(Bytes, start, end); }
        }

        public static BitArray operator ^(BitArray bit1, BitArray bit2)
        {
            int len = bit1.Len;
            return null;
        }

        public BitArray(byte[] byts) : this(byts, 0, byts.Length << 3)
        {
            
        }

        public int Count
        {
            get { return Len; }
        }
    }
}
