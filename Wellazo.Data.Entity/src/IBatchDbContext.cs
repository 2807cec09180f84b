/*
 * Declares a bulk insert of a sequence of reference-type objects.
 */
using System.Collections.Generic;

namespace Wellazo.Data.Entity
{
    public interface IBatchDbContext
    {
        void BulkInsert<T>(IEnumerable<T> datas) where T : class;
    }
}
