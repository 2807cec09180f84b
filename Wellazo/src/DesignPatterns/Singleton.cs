/*
 * Lazy, per-type singleton base: each closed Singleton<T> keeps its own volatile instance and
 * lock, and creates the instance on the first Instance call with a check, a lock and a second
 * check. Instance<U> builds a derived type with new U(). Instance() calls T's public parameterless
 * constructor by reflection and throws if none exists. The protected constructor throws once an
 * instance exists, which stops later direct construction.
 */
using System;
using System.Reflection;

namespace Wellazo.DesignPatterns
{
    public abstract class Singleton<T> : ISingleton
          where T : Singleton<T>
    {
        private static volatile T _singleton;
        private static readonly object lockHelper;

        static Singleton()
        {
            _singleton = null;
            lockHelper = new object();
        }

        protected Singleton()
        {
            if (_singleton != null)
            {
                throw new Exception(Exception.ErrorType.CantNewInstance);
            }
        }

        public static T Instance<U>()
            where U : T, new()
        {
            if (_singleton != null)
            {
                return _singleton;
            }
            lock (lockHelper)
            {
                return _singleton ?? (_singleton = (T)new U());
            }
        }

        public static T Instance()
        {
            if (_singleton != null)
            {
                return _singleton;
            }
            var ctor = typeof(T).GetConstructor(new Type[0]);
            if (ctor != null)
            {
                lock (lockHelper)
                {
                    return _singleton ?? (_singleton = ctor.Invoke(new object[0]) as T);
                }
            }
            else
            {
                throw new Exception(Exception.ErrorType.NotExistsDefaultConstructor);
            }
        }
    }
}
