/*
 * Composite container: a group holds a lazily created item list. An instance that also implements
 * IGroupLeafItem<U> acts as a leaf: its Items is null and its Add and Remove do nothing. Group<T>
 * is the shorthand where groups contain their own type.
 */
using System.Collections.Generic;

namespace Wellazo.DesignPatterns
{
    public class Group<T, U> : IGroupItem<U>, IGroup<T, U>, IGroup
        where T : IGroupItem<U>
        where U : IGroup
    {
        private IList<T> _items;

        public virtual IList<T> Items
        {
            get
            {
                if (!(this is IGroupLeafItem<U>))
                {
                    return _items ?? (_items = new List<T>());
                }
                return null;
            }
        }

        public virtual void Add(T item)
        {
            if (!(this is IGroupLeafItem<U>))
                Items.TryAddOnce(item);
        }

        public virtual void Remove(T item)
        {
            if (!(this is IGroupLeafItem<U>))
                Items.Remove(item);
        }
    }

    public class Group<T> : Group<T, T>
        where T : Group<T>
    {
    }
}
