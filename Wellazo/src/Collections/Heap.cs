/*
 * Byte ring buffer used as a first-in, first-out queue: Push writes at Front, Pop and Top read
 * from Tail, and both positions wrap at the buffer end. Front == Tail means empty, so one slot is
 * left unused to tell a full buffer from an empty one. The array form of Push grows the buffer by
 * doubling when AutoResize is set; the single-byte Push just refuses when full. Resize unrolls the
 * stored bytes to index 0 of the new buffer, and the append path relies on that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections
{
    public class Heap : IEnumerable<byte>
    {
        private byte[] buffer;
        private int front;
        private int tail;

        public bool AutoResize
        {
            get;
            private set;
        }

        public int Tail
        {
            get
            {
                return this.tail;
            }
            private set
            {
                // Wraps only once, so each advance must be less than the buffer length.
                this.tail = (value >= buffer.Length) ? value - buffer.Length : value;
            }
        }

        public int Front
        {
            get
            {
                return this.front;
            }
            private set
            {
                this.front = (value >= buffer.Length) ? value - buffer.Length : value;
            }
        }

        public Heap(int size = 16, bool autoResize = true)
        {
            this.buffer = new byte[size];
            AutoResize = autoResize;
        }

        public int Count
        {
            get
            {
                if (this.front < this.tail)
                {
                    // Wrapped case: with length 16, tail 12 and front 3, the count is 3 + 16 - 12
                    // = 7 bytes.
                    return this.front + this.buffer.Length - this.tail;
                }
                return this.front - this.tail;
            }
        }

        private byte? Pop()
        {
            if (this.tail == this.front)
            {
                return null;
            }
            return new byte?(this.buffer[this.Tail++]);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Push(byte item)
        {
            // 已经达到容器的最大容量时，拒绝加入新数据（留一个空位，Front追上Tail就成了空）
            if (this.Count == this.buffer.Length - 1)
            {
                return false;
            }

            this.buffer[Front++] = item;
            return true;
        }

        public void Clear()
        {
            this.tail = this.front = 0;
        }

        /// <summary>
        /// 追加数据
        /// </summary>
        public bool Push(byte[] items, int offset, int len)
        {
            // 当追加数据后，长度大于等于当前申请的数据长度时
            int bufferLength = this.buffer.Length;
            // Growth is needed when the data would fill every free slot and leave none spare. With
            // length 16 holding 10 bytes and len 6, 6 >= 6, so the buffer must grow.
            bool resize = ((len >= (bufferLength - this.Count)));
            if (this.AutoResize || (!this.AutoResize && !resize))
            {
                // Doubles until len is strictly under the free space, so the spare slot survives;
                // in the example, 32 - 10 = 22 stops the loop at 32. Without AutoResize this loop
                // never runs, because reaching here then means no growth is needed.
                while (len >= (bufferLength - this.Count))
                {
                    bufferLength <<= 1;
                }
            }
            else
            {
                return false;
            }

            if (resize)
            {
                this.Resize(bufferLength);
                // After Resize the bytes start at 0 and Front equals Count, so the new data goes
                // straight behind them without wrapping.
                Array.Copy(items, offset, this.buffer, this.Count, len);
            }
            else
            {
                // Room from Front to the array end. If it is not strictly greater than len, the
                // rest of the data wraps to index 0.
                int len1 = this.buffer.Length - this.Front;
                if (len1 > len)
                {
                    Buffer.BlockCopy(items, offset, this.buffer, Front, len);
                }
                else
                {
                    if (len1 > 0)
                    {
                        Buffer.BlockCopy(items, offset, this.buffer, Front, len1);
                    }

                    Buffer.BlockCopy(items, offset + len1, this.buffer, 0, len - len1);
                }
            }

            // The setter wraps Front. len is below the buffer length here because it was under the
            // free space.
            Front += len;
            return true;
        }

        protected bool Resize(int size)
        {
            byte[] newBuffer = new byte[size];
            int count = this.Count;
            if (this.Front > this.Tail)
            {
                Array.Copy(this.buffer, Tail, newBuffer, 0, this.Front - this.Tail + 1);
            }
            else if (this.Front < this.Tail)
            {
                Buffer.BlockCopy(this.buffer, Tail, newBuffer, 0, this.buffer.Length - this.Tail);
                Buffer.BlockCopy(this.buffer, 0, newBuffer, this.buffer.Length - Tail, this.Front);
            }
            this.buffer = newBuffer;
            // The contents now start at index 0, so tail is 0 and front is the old count.
            this.tail = 0;
            this.front = count;
            return true;
        }

        /// <summary>
        /// Reads as Top does, then advances Tail past the bytes read.
        /// </summary>
        public byte[] Pop(int len)
        {
            var rtn = Top(len);
            this.Tail += rtn.Length;
            return rtn;
        }

        public byte[] Top(int len)
        {
            // Reads at most Count bytes without consuming them, splitting the copy when the data
            // wraps past the array end.
            byte[] rlt = new byte[len > this.Count ? this.Count : len];

            int len1 = this.buffer.Length - Tail;
            if (rlt.Length <= len1)
            {
                Array.Copy(buffer, this.tail, rlt, 0, rlt.Length);
            }
            else
            {
                Array.Copy(buffer, this.tail, rlt, 0, len1);
                Array.Copy(buffer, 0, rlt, len1, rlt.Length - len1);
            }

            return rlt;
        }


        public IEnumerator<byte> GetEnumerator()
        {
            // Enumerates a snapshot copy, so pushes or pops during iteration do not affect it.
            return ((IEnumerable<byte>)this.Top(this.Count)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
