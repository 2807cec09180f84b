/*
 * Gives entities an Id marked as the key, whose starting value each new instance takes from a
 * shared generator.
 */
using Wellazo.DesignPatterns;
using System.ComponentModel.DataAnnotations;
namespace Wellazo.Data.Entity.Core
{
    public abstract class BaseObject<Key> : IBaseObject<Key>
        where Key : struct
    {
        /// <summary>
        /// Being static in a generic class, there is one generator per closed Key type. Replacing
        /// it affects Ids of all later-created objects with that key type.
        /// </summary>
        protected static DefaultValueGenerator<Key> DefaultValueGenerator
        {
            get; set;
        } = new DefaultValueGenerator<Key>();

        [KeyAttribute]
        public virtual Key Id { get; set; } = DefaultValueGenerator.Create();
    }
}
