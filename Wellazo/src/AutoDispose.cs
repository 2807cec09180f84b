/*
 * Brackets work on a value for a using block: the constructor stores the value and runs begin on
 * it, and Dispose later runs the dispose action on that value.
 */
using System;

namespace Wellazo
{
    public class AutoDispose<T> : IDisposable
    {
        public T Object { get; private set; }
        Action<T> _Dispose { get; set; }
        public AutoDispose(T obj, Action<T> begin, Action<T> dispose)
        {
            begin(Object = obj);
            _Dispose = dispose;
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(Object);
        }

        protected void Dispose(bool dispose)
        {
            _Dispose(Object);
        }

        #endregion
    }   
}
