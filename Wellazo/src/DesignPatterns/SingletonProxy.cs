/*
 * Singleton holding one settable Object of type T, shared per T through Instance().
 */
using System;

namespace Wellazo.DesignPatterns
{
    public class SingletonProxy<T> : Singleton<SingletonProxy<T>>
    {
        public SingletonProxy()
        {
        }

        public T Object
        {
            get;
            set;
        }
    }
}
