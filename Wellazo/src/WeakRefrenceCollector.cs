/*
 * Removes null references from a registered collection each time the garbage collector finalizes a
 * collector object, which re-creates itself to keep the cycle going.
 */
using Wellazo.Collections;
namespace Wellazo
{
    internal class WeakRefrenceCollector<T> where T:class,IWeakRefrenceCollection
    {
        T WeakRefrenceCollection { get; set; }
        internal WeakRefrenceCollector(T collection)
        {
            WeakRefrenceCollection = collection;
        }
        private void Collect()
        {
            if (WeakRefrenceCollection != null)
            {
                WeakRefrenceCollection.RemoveNullRefrences();
            }
        }
        ~WeakRefrenceCollector()
        {
            // Unless the collection suspends removal, a fresh, unreferenced collector is made to
            // clean now and be finalized again later.
            if (WeakRefrenceCollection != null && !WeakRefrenceCollection.SuppendRemoveNull)
            {
                new WeakRefrenceCollector<T>(WeakRefrenceCollection).Collect();
            }
        }
    }
    public static class WeakRefrenceCollector
    {
        /// <summary>
        /// 注册之后自动回收
        /// </summary>
        public static void Register<T>(T collection) where T : class, IWeakRefrenceCollection
        {
            // Nothing keeps the collector.
            new WeakRefrenceCollector<T>(collection);
        }
    }
}
