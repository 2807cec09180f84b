/*
 * Maps a T into a new R through ConvertBinder pairs. For each binder, the source expression is
 * evaluated on the input and the result is stored in the member of R named by the binder's Member
 * expression.
 */
namespace Wellazo.Objects
{
    using System;
    using System.Collections.Generic;
    public class ObjectBinderConvert<T, R> : IObjectConvert<T,R> where R : new()
    {
        private IList<ConvertBinder<T, R>> Binders;
        public ObjectBinderConvert(params ConvertBinder<T, R>[] binders)
        {
            this.Binders = binders;
        }
        private bool TrySetProperty(R obj, Wellazo.ConvertBinder<T, R> binder, object value)
        {
            // The property is looked up on the compile-time type R. A missing or read-only
            // property returns false, so Convert tries a field of that name instead.
            var pty=TypeHelper.Property<R,object>(obj,binder.Member);
            if (pty != null && pty.CanWrite)
            {
                pty.SetValue(obj, value, null);
                return true;
            }
            return false;
        }

        private bool TrySetField(R obj, Wellazo.ConvertBinder<T, R> binder, object value)
        {
            var field = TypeHelper.Field(obj, binder.Member);
            if (field == null)
            {
                return false;
            }
            field.SetValue(obj, value);
            return true;
        }

        public R Convert(T obj)
        {
            var result = new R();
            foreach (var bin in Binders)
            {
                // Each binder's expression is compiled again on every call to Convert.
                var val = bin.Expression.Compile().Invoke(obj);
                // A value whose member is neither a writable property nor a field is dropped.
                // Reflection SetValue throws ArgumentException if the value does not fit the
                // member's type.
                if (!TrySetProperty(result, bin, val)) TrySetField(result, bin, val);
            }
            return result;
        }
    }
}
