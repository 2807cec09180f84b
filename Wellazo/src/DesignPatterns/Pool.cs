/*
 * Shares one U per dependency key through a static dictionary. The first constructor call for a
 * key stores the given instance, or new U() when it is null; later calls receive the stored
 * instance.
 */
using System.Collections.Generic;

namespace Wellazo.DesignPatterns
{
    public class Pool<T, U>
        where U : new()
    {
        private static IDictionary<T, U> pool = new Dictionary<T, U>();
        public U Instance { get; private set; }

        public Pool(T dependecy, U instance)
        {
            lock (pool)
            {
                if (!pool.ContainsKey(dependecy))
                {
                    pool.Add(dependecy, instance == null ? new U() : instance);
                }

                Instance = pool[dependecy];
            }
        }
    }
}
