// Part of the stand-in for the Office object models (no Office type): Office's indexed properties with
// optional arguments, such as Excel's Worksheet.Range[Cell1, Cell2] or Range.Address[...], are written
// in C# as a property that returns this object, whose indexer takes the arguments.
using System;

namespace Microsoft.Office.Core.StandIn
{
    public sealed class IndexedProperty<T>
    {
        readonly Func<object[], T> get;

        public IndexedProperty(Func<object[], T> get)
        {
            this.get = get;
        }

        public T this[object Arg1 = null, object Arg2 = null, object Arg3 = null, object Arg4 = null, object Arg5 = null]
        {
            get { return get(new[] { Arg1, Arg2, Arg3, Arg4, Arg5 }); }
        }
    }
}
