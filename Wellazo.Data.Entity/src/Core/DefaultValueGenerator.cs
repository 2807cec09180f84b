/*
 * Creates starting values for a struct type: a new Guid for Guid, the current local time for
 * DateTime, and default(T) otherwise.
 */
using System;
using Wellazo.DesignPatterns;
namespace Wellazo.Data.Entity.Core
{
    public class DefaultValueGenerator<T> : IFactoryMethod<T>
        where T : struct
    {
        public virtual T Create()
        {
            var def = default(T);
            // default(T) is used only to test T's type. For example, T = int matches neither
            // branch and returns 0.
            if (def is Guid)
            {
                return Wellazo.Converter.ConvertWithOutBox<Guid, T>(Guid.NewGuid());
            }
            else if (def is DateTime)
            {
                return Wellazo.Converter.ConvertWithOutBox<DateTime, T>(DateTime.Now);
            }
            return def;
        }
    }
}
