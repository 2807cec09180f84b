/*
 * Pairs an expression evaluated on a source T with the member of R that ObjectBinderConvert fills
 * with the result.
 */
namespace Wellazo
{
    using System;
    using System.Linq.Expressions;
    public sealed class ConvertBinder<T, R>
    {
        public Expression<Func<T, object>> Expression { get; set; }
        public Expression<Func<R, object>> Member { get; set; }
    }

}
