/*
 * Generic circular-buffer list: items sit in _array from index tail forward to head, wrapping past
 * the end back to index 0. Add and Append write after head and grow the array by doubling. The
 * indexer, Count, Contains, CopyTo and the enumerator all translate logical positions into that
 * wrapped range. head == -1 marks an empty list, and each of those readers checks it first. Clear
 * only resets that marker and leaves the array contents in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections
{
    public class ArrayList<T> : IList<T>
    {
        private T[] _array = new T[16];

        /// <summary>
        /// Index of the last item, inclusive, or -1 when the list is empty.
        /// </summary>
        private int head = -1;

        /// <summary>
        /// Index of the first item; it means something only while head is not -1.
        /// </summary>
        private int tail;

        /// <summary>
        /// True when the stored run wraps: head has come round past the array end to an index below
        /// tail.
        /// </summary>
        private bool headBefore
        {
            get
            {
                return this.head < this.tail;
            }
        }

        public T this[int index]
        {
            get
            {
                if (index >= this.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Maps a logical position to a physical slot with at most one wrap. With length
                // 16, tail 14 and index 3 the sum is 17, so the item is in slot 1.
                int num = this.tail + index;
                return this._array[((num >= this._array.Length) ? (num - this._array.Length) : num)];
            }
            set
            {
                if (index >= this.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                int num = this.tail + index;
                this._array[((num >= this._array.Length) ? (num - this._array.Length) : num)] = value;
            }
        }

        public int Count
        {
            get
            {
                if (this.head != -1)
                {
                    if (this.headBefore)
                    {
                        // Wrapped case counts tail to the end plus slots 0..head. With length 16,
                        // tail 14 and head 1 this gives 1 + 16 - 14 + 1 = 4.
                        return this.head + this._array.Length - this.tail + 1;
                    }
                    return this.head - this.tail + 1;
                }
                return 0;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public void Add(T item)
        {
            if (this.head == -1)
            {
                this.tail = 0;
                this.head = 0;
                this._array[0] = item;
                return;
            }
            this.head = ((this.head + 1 == this._array.Length) ? 0 : (this.head + 1));
            // Advancing head onto tail means every slot was already in use, so the array is
            // doubled before the item is stored.
            if (this.head == this.tail)
            {
                T[] array = new T[this._array.Length << 1];
                // Unrolls the full ring into the new array, since head equals tail here. With
                // length 16 and tail 3, slots 3..15 land at 0..12 and slots 0..2 at 13..15, and
                // the new item goes at 16.
                Array.Copy(this._array, this.head, array, 0, this._array.Length - this.head);
                Array.Copy(this._array, 0, array, this._array.Length - this.tail, this.head);
                array[this._array.Length] = item;
                this.tail = 0;
                this.head = this._array.Length;
                this._array = array;
                return;
            }
            this._array[this.head] = item;
        }

        public void Clear()
        {
            this.head = -1;
        }

        public bool Contains(T item)
        {
            if (this.head == -1)
            {
                return false;
            }
            if (this.headBefore)
            {
                // The wrapped run is searched as two ranges: tail to the array end, then 0 through
                // head.
                return this._array.Skip(this.tail).Contains(item) || this._array.Take(this.head + 1).Contains(item);
            }
            return this._array.Skip(this.tail).Take(this.head - this.tail + 1).Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            if (this.head == -1)
            {
                return;
            }
            if (this.headBefore)
            {
                Array.Copy(this._array, this.tail, array, arrayIndex, this._array.Length - this.tail);
                Array.Copy(this._array, 0, array, arrayIndex + this._array.Length - this.tail, this.head + 1);
                return;
            }
            Array.Copy(this._array, this.tail, array, arrayIndex, this.head - this.tail + 1);
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (this.head == -1)
            {
                return new List<T>().GetEnumerator();
            }
            if (this.headBefore)
            {
                return this._array.Skip(this.tail).Concat(this._array.Take(this.head + 1)).GetEnumerator();
            }
            return this._array.Skip(this.tail).Take(this.head - this.tail + 1).GetEnumerator();
        }

        public int IndexOf(T item)
        {
            // Walks items in logical order from tail, so the returned position matches the
            // indexer's positions.
            var etor = this.GetEnumerator();
            int i = 0;
            while (etor.MoveNext())
            {
                if (etor.Current.Equals(item))
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        public void Insert(int index, T item)
        {
            int count = this.Count;
            int arrayLength = this._array.Length;
        }

        public bool Remove(T item)
        {
            return true;
        }

        public bool Append(T[] datas, int offset, int len)
        {
            // Target count after appending. The array doubles until it holds that many: 16 slots
            // holding 10 plus 20 new needs 30, so the array grows to 32 slots.
            int count = len + this.Count;
            int dataLen = this._array.Length;

            if (dataLen < count)
            {
                while (dataLen < count)
                {
                    dataLen <<= 1;
                }

                T[] nd = new T[dataLen];
                // CopyTo lays the existing items out from index 0. Count still reports the old
                // size here because head and tail are reset only afterwards, so the new data lands
                // right behind the old items.
                this.CopyTo(nd, 0);
                Array.Copy(datas, offset, nd, this.Count, len);
                this._array = nd;
                this.tail = 0;
                this.head = count - 1;
            }
            else
            {
                // On an empty list head stays -1 with tail 0, so headBefore is true and the copy
                // starts at slot 0. The final modulo then sets head to len - 1.
                if (this.head == -1)
                {
                    this.tail = 0;
                }
                if (this.headBefore)
                {
                    Array.Copy(datas, offset, this._array, this.head + 1, len);
                }
                else
                {
                    // Unwrapped case: len1 fills the slots after head up to the array end, and
                    // len2 wraps to the start. With length 16, tail 10, head 14 and len 4, one
                    // item goes in slot 15 and three in slots 0..2, and head becomes 18 % 16 = 2.
                    int len1 = Math.Min(this._array.Length - this.head - 1, len);
                    int len2 = len - len1;

                    if (len1 > 0)
                    {
                        Array.Copy(datas, offset, this._array, this.head + 1, len1);
                    }

                    if (len2 > 0)
                    {
                        Array.Copy(datas, offset + len1, this._array, 0, len2);
                    }
                }
                this.head = (this.head + len) % this._array.Length;
            }
            return true;
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void Remove(int start, int len)
        {

        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
