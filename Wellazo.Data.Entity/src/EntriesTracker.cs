/*
 * Collects the entity entries of a change tracker into a shared dictionary used as a set, adding
 * each entry once.
 */
using Wellazo.DesignPatterns;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Wellazo.Data.Entity
{
    internal sealed class EntriesTracker : Singleton<EntriesTracker>
    {
        internal void AddTracker(DbChangeTracker tracker)
        {
            foreach (var entry in tracker.Entries())
            {
                if (!trackers.ContainsKey(entry))
                {
                    trackers.Add(entry, null);
                }
            }
        }

        /// <summary>
        /// Keys are the tracked entries; every value stored is null.
        /// </summary>
        IDictionary<DbEntityEntry, object> trackers = new ConcurrentDictionary<DbEntityEntry, object>();
    }
}
