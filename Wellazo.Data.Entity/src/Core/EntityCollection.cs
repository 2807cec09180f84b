/*
 * Holds a list of entity objects that only derived types may replace.
 */
using System.Collections.Generic;

namespace Wellazo.Data.Entity.Core
{
    /// <typeparam name="T">entity type</typeparam>
    public class EntityCollection<T>
        where T:class
    {
        public IList<T> Items { get; protected set; } = new List<T>();
    }
}
