/*
 * Declares a hook that adds conventions to a model builder, with an optional context.
 */
using System.Data.Entity;
namespace Wellazo.Data.Entity
{
    public interface IConventionsBuilder
    {
        void BuildConvention(DbModelBuilder builder, DbContext dbcontext = null);
    }

}
