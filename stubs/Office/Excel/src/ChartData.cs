// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): what Word grading reads of a
// Word chart's data workbook: a sheet's used range and its cells' values.
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public partial class _Worksheet
    {
        /// <summary>From the first row and column that hold a cell to the last ones.</summary>
        public Range UsedRange
        {
            get
            {
                var last = LastCell();
                int row = CellMap.Count == 0 ? 1 : CellMap.Keys.Min(k => Cell.Row(k));
                int column = CellMap.Count == 0 ? 1 : CellMap.Keys.Min(k => Cell.Column(k));
                return new Range(this, new[] { new Area(row, column, last.R2, last.C2) });
            }
        }
    }

    public partial class Range
    {
        /// <summary>The value as Value gives it (the stand-in keeps no dates or currency apart).</summary>
        public dynamic Value2
        {
            get { return Value; }
        }
    }
}
