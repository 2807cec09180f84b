// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): a range, a view over the cells
// of one or more areas of a worksheet, with its font, fill, borders and style. Reading a property that
// differs across the range gives DBNull, as Excel gives Null. The stand-in does not calculate: a formula
// is kept as text, and the cell shows the value it held when the formula was entered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Office.Core.StandIn;

namespace Microsoft.Office.Interop.Excel
{
    public partial class Range
    {
        internal readonly _Worksheet Sheet;
        internal readonly List<Area> Areas;
        /// <summary>Cells, Rows or Columns: what an index and Count count.</summary>
        readonly Unit unit;

        internal enum Unit { Cells, Rows, Columns }

        internal Range(_Worksheet sheet, IEnumerable<Area> areas, Unit unit = Unit.Cells)
        {
            Sheet = sheet;
            Areas = areas.ToList();
            this.unit = unit;
        }

        Area First
        {
            get { return Areas[0]; }
        }

        /// <summary>The stand-in keeps no application per range; a new one serves for Intersect.</summary>
        public Application Application
        {
            get { return new Application(); }
        }

        public Range Cells
        {
            get { return new Range(Sheet, Areas); }
        }

        public Range Rows
        {
            get { return new Range(Sheet, Areas, Unit.Rows); }
        }

        public Range Columns
        {
            get { return new Range(Sheet, Areas, Unit.Columns); }
        }

        /// <summary>Cells[row, column] from the first cell; Rows[i], Columns[i], or the i-th cell row by row.</summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get { return get__Default(RowIndex, ColumnIndex); }
        }

        public dynamic get__Default(object RowIndex = null, object ColumnIndex = null)
        {
            int i = Convert.ToInt32(RowIndex) - 1;
            if (!StandIn.Missing(ColumnIndex))
                return Cell(First.R1 + i, First.C1 + Convert.ToInt32(ColumnIndex) - 1);
            if (unit == Unit.Rows)
                return new Range(Sheet, new[] { new Area(First.R1 + i, First.C1, First.R1 + i, First.C2) }, Unit.Rows);
            if (unit == Unit.Columns)
                return new Range(Sheet, new[] { new Area(First.R1, First.C1 + i, First.R2, First.C1 + i) }, Unit.Columns);
            int width = First.C2 - First.C1 + 1;
            return Cell(First.R1 + i / width, First.C1 + i % width);
        }

        Range Cell(int row, int column)
        {
            return new Range(Sheet, new[] { new Area(row, column, row, column) });
        }

        public int Row
        {
            get { return First.R1; }
        }

        public int Column
        {
            get { return First.C1; }
        }

        public int Count
        {
            get
            {
                if (unit == Unit.Rows)
                    return First.R2 - First.R1 + 1;
                if (unit == Unit.Columns)
                    return First.C2 - First.C1 + 1;
                return checked((int)Areas.Sum(a => a.Size));
            }
        }

        /// <summary>XlCellType has one member here: the sheet's last cell.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            return new Range(Sheet, new[] { Sheet.LastCell() });
        }

        public IndexedProperty<string> Address
        {
            get
            {
                return new IndexedProperty<string>(a => get_Address(a[0], a[1],
                    a[2] == null ? XlReferenceStyle.xlA1 : (XlReferenceStyle)a[2], a[3], a[4]));
            }
        }

        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null,
            XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool rows = StandIn.Missing(RowAbsolute) || Convert.ToBoolean(RowAbsolute);
            bool columns = StandIn.Missing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            return string.Join(",", Areas.Select(a => a.Address(rows, columns)));
        }

        /// <summary>The value if every cell holds the same one, else DBNull.</summary>
        internal object Common(Func<Cell, object> read)
        {
            return Same(Sheet.CellsIn(Areas, false).Select(read));
        }

        internal static object Same(IEnumerable<object> values)
        {
            object first = null;
            bool any = false;
            foreach (var v in values)
            {
                if (!any)
                {
                    first = v;
                    any = true;
                }
                else if (!Equals(first, v))
                    return DBNull.Value;
            }
            return first;
        }

        internal void Set(Action<Cell> write)
        {
            foreach (var cell in Sheet.CellsIn(Areas, true))
                write(cell);
        }

        /// <summary>Numbers are kept as double and numeric text as a number, as Excel keeps what is typed.</summary>
        static object Typed(object value)
        {
            double number;
            if (value is string && double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime)
                ? Convert.ToDouble(value) : value;
        }

        public dynamic Value
        {
            get { return Common(c => c.Value); }
            set
            {
                object v = Typed((object)value);
                Set(c => { c.Value = v; c.Formula = null; });
            }
        }

        /// <summary>A formula ("=...") is kept beside the cell's value; other text is entered as a value.</summary>
        public dynamic Formula
        {
            get { return Common(c => c.Formula ?? c.Text("General")); }
            set
            {
                var text = Convert.ToString((object)value, CultureInfo.InvariantCulture);
                if (text.StartsWith("="))
                    Set(c => c.Formula = text);
                else
                    Value = text;
            }
        }

        public dynamic Text
        {
            get { return Common(c => c.Text()); }
        }

        public dynamic NumberFormat
        {
            get { return Common(c => c.NumberFormat ?? "General"); }
            set { string v = (string)value; Set(c => c.NumberFormat = v); }
        }

        /// <summary>The stand-in is not localised: the local format is the format.</summary>
        public dynamic NumberFormatLocal
        {
            get { return NumberFormat; }
            set { NumberFormat = value; }
        }

        public dynamic HorizontalAlignment
        {
            get { return Common(c => c.HorizontalAlignment ?? (int)XlHAlign.xlHAlignGeneral); }
            set { int v = Convert.ToInt32((object)value); Set(c => c.HorizontalAlignment = v); }
        }

        public dynamic VerticalAlignment
        {
            get { return Common(c => c.VerticalAlignment ?? (int)XlVAlign.xlVAlignBottom); }
            set { int v = Convert.ToInt32((object)value); Set(c => c.VerticalAlignment = v); }
        }

        public Font Font
        {
            get { return new Font(Common, Set); }
        }

        public Interior Interior
        {
            get { return new Interior(Common, Set); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        /// <summary>Style["Good"] or a Style; a cell's style is only its name here.</summary>
        public dynamic Style
        {
            get
            {
                var name = Common(c => c.Style ?? "Normal");
                return name is string ? new Style((string)name) : name;
            }
            set
            {
                var style = value as Style;
                string name = style != null ? style.Name : (string)value;
                Set(c => c.Style = name);
            }
        }

        /// <summary>True if every cell lies in a merged area, false if none does, else DBNull.</summary>
        public dynamic MergeCells
        {
            get
            {
                long merged = Areas.Sum(a => Sheet.Merges.Sum(m => m.Overlap(a)));
                return merged == 0 ? false : merged == Areas.Sum(a => a.Size) ? (object)true : DBNull.Value;
            }
            set
            {
                if (Convert.ToBoolean((object)value))
                    Merge();
                else
                    Sheet.Merges.RemoveAll(m => Areas.Any(a => m.Overlap(a) > 0));
            }
        }

        public void Merge(object Across = null)
        {
            foreach (var area in Areas)
            {
                Sheet.Merges.RemoveAll(m => m.Overlap(area) > 0);
                Sheet.Merges.Add(area);
            }
        }

        /// <summary>The merged area that holds the range's first cell, or that cell.</summary>
        public Range MergeArea
        {
            get
            {
                var merge = Sheet.Merges.FirstOrDefault(m => m.Contains(First.R1, First.C1));
                return merge != null ? new Range(Sheet, new[] { merge }) : Cell(First.R1, First.C1);
            }
        }

        /// <summary>The stand-in makes no tables, so no range is in one.</summary>
        public ListObject ListObject
        {
            get { return null; }
        }

        public FormatConditions FormatConditions
        {
            get { return new FormatConditions(); }
        }

        public dynamic RowHeight
        {
            get { return Over(Sheet.RowHeights, RowSpans(), 13.5); }
            set { double v = Convert.ToDouble((object)value); foreach (var r in RowSpans().SelectMany(Each)) Sheet.RowHeights[r] = v; }
        }

        public dynamic ColumnWidth
        {
            get { return Over(Sheet.ColumnWidths, Areas.Select(a => Tuple.Create(a.C1, a.C2)), 8.38); }
            set
            {
                double v = Convert.ToDouble((object)value);
                foreach (var c in Areas.Select(a => Tuple.Create(a.C1, a.C2)).SelectMany(Each))
                    Sheet.ColumnWidths[c] = v;
            }
        }

        /// <summary>Whether the range's rows are hidden.</summary>
        public dynamic Hidden
        {
            get { return Over(Sheet.HiddenRows, RowSpans(), false); }
            set { bool v = Convert.ToBoolean((object)value); foreach (var r in RowSpans().SelectMany(Each)) Sheet.HiddenRows[r] = v; }
        }

        IEnumerable<Tuple<int, int>> RowSpans()
        {
            return Areas.Select(a => Tuple.Create(a.R1, a.R2));
        }

        static IEnumerable<int> Each(Tuple<int, int> span)
        {
            return Enumerable.Range(span.Item1, span.Item2 - span.Item1 + 1);
        }

        /// <summary>The value kept for every row (or column) of the spans, through those that keep one.</summary>
        static object Over<T>(Dictionary<int, T> kept, IEnumerable<Tuple<int, int>> spans, T blank)
        {
            var values = new List<object>();
            foreach (var span in spans)
            {
                var inside = kept.Where(p => p.Key >= span.Item1 && p.Key <= span.Item2).ToList();
                values.AddRange(inside.Select(p => (object)p.Value));
                if (inside.Count < span.Item2 - span.Item1 + 1)
                    values.Add(blank);
            }
            return Same(values);
        }
    }

    /// <summary>A format of a range's cells (Font, Interior): reads what all the cells share, writes to each.</summary>
    public abstract class CellFormat
    {
        readonly Func<Func<Cell, object>, object> read;
        private protected readonly Action<Action<Cell>> write;

        internal CellFormat(Func<Func<Cell, object>, object> read, Action<Action<Cell>> write)
        {
            this.read = read;
            this.write = write;
        }

        private protected object Get(Func<Cell, object> value, object blank)
        {
            return read(c => value(c) ?? blank);
        }
    }

    public partial class Font : CellFormat
    {
        internal Font(Func<Func<Cell, object>, object> read, Action<Action<Cell>> write) : base(read, write)
        {
        }

        public dynamic Name
        {
            get { return Get(c => c.FontName, "宋体"); }
            set { string v = (string)value; write(c => c.FontName = v); }
        }

        public dynamic Size
        {
            get { return Get(c => c.FontSize, 11.0); }
            set { double v = Convert.ToDouble((object)value); write(c => c.FontSize = v); }
        }

        public dynamic Bold
        {
            get { return Get(c => c.Bold, false); }
            set { bool v = Convert.ToBoolean((object)value); write(c => c.Bold = v); }
        }

        public dynamic Italic
        {
            get { return Get(c => c.Italic, false); }
            set { bool v = Convert.ToBoolean((object)value); write(c => c.Italic = v); }
        }

        /// <summary>red + green * 256 + blue * 65536.</summary>
        public dynamic Color
        {
            get { return Get(c => c.FontColor, 0); }
            set { int v = Convert.ToInt32((object)value); write(c => c.FontColor = v); }
        }

        public dynamic Underline
        {
            get { return Get(c => c.Underline, (int)XlUnderlineStyle.xlUnderlineStyleNone); }
            set { int v = Convert.ToInt32((object)value); write(c => c.Underline = v); }
        }
    }

    public partial class Interior : CellFormat
    {
        internal Interior(Func<Func<Cell, object>, object> read, Action<Action<Cell>> write) : base(read, write)
        {
        }

        /// <summary>White for a cell without fill; giving a colour fills the cell solid, as in Excel.</summary>
        public dynamic Color
        {
            get { return Get(c => c.InteriorColor, 0xFFFFFF); }
            set
            {
                int v = Convert.ToInt32((object)value);
                write(c =>
                {
                    c.InteriorColor = v;
                    if ((c.Pattern ?? (int)XlPattern.xlPatternNone) == (int)XlPattern.xlPatternNone)
                        c.Pattern = (int)XlPattern.xlPatternSolid;
                });
            }
        }

        public dynamic PatternColor
        {
            get { return Get(c => c.PatternColor, 0); }
            set { int v = Convert.ToInt32((object)value); write(c => c.PatternColor = v); }
        }

        public dynamic Pattern
        {
            get { return Get(c => c.Pattern, (int)XlPattern.xlPatternNone); }
            set { int v = Convert.ToInt32((object)value); write(c => c.Pattern = v); }
        }
    }

    public partial class Borders
    {
        readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new Border(range, (int)Index); }
        }
    }

    /// <summary>One edge of a range: the matching edge of the cells along it.</summary>
    public partial class Border
    {
        readonly Range range;
        readonly int edge;

        internal Border(Range range, int edge)
        {
            this.range = range;
            this.edge = edge;
        }

        /// <summary>The cells along the edge, and the neighbour across it with its facing edge.</summary>
        IEnumerable<Tuple<Area, int, Area, int>> Lines()
        {
            foreach (var a in range.Areas)
            {
                if (edge == (int)XlBordersIndex.xlEdgeTop)
                    yield return Tuple.Create(new Area(a.R1, a.C1, a.R1, a.C2), 8, new Area(a.R1 - 1, a.C1, a.R1 - 1, a.C2), 9);
                else if (edge == (int)XlBordersIndex.xlEdgeBottom)
                    yield return Tuple.Create(new Area(a.R2, a.C1, a.R2, a.C2), 9, new Area(a.R2 + 1, a.C1, a.R2 + 1, a.C2), 8);
                else if (edge == (int)XlBordersIndex.xlEdgeLeft)
                    yield return Tuple.Create(new Area(a.R1, a.C1, a.R2, a.C1), 7, new Area(a.R1, a.C1 - 1, a.R2, a.C1 - 1), 10);
                else if (edge == (int)XlBordersIndex.xlEdgeRight)
                    yield return Tuple.Create(new Area(a.R1, a.C2, a.R2, a.C2), 10, new Area(a.R1, a.C2 + 1, a.R2, a.C2 + 1), 7);
                else
                    throw StandIn.Error("The stand-in keeps the four outer edges only.");
            }
        }

        object Get(Func<Cell, Dictionary<int, int>> kept, int blank)
        {
            var sheet = range.Sheet;
            return Range.Same(Lines().SelectMany(l => sheet.CellsIn(new[] { l.Item1 }, false)
                .Select(c => (object)(kept(c).ContainsKey(edge) ? kept(c)[edge] : blank))));
        }

        void Set(Func<Cell, Dictionary<int, int>> kept, int value)
        {
            foreach (var line in Lines())
            {
                foreach (var cell in range.Sheet.CellsIn(new[] { line.Item1 }, true))
                    kept(cell)[line.Item2] = value;
                var across = line.Item3;
                if (across.R1 >= 1 && across.C1 >= 1 && across.R2 <= Area.MaxRow && across.C2 <= Area.MaxColumn)
                    foreach (var cell in range.Sheet.CellsIn(new[] { across }, true))
                        kept(cell)[line.Item4] = value;
            }
        }

        public dynamic LineStyle
        {
            get { return Get(c => c.BorderStyle, (int)XlLineStyle.xlLineStyleNone); }
            set { Set(c => c.BorderStyle, Convert.ToInt32((object)value)); }
        }

        /// <summary>red + green * 256 + blue * 65536.</summary>
        public dynamic Color
        {
            get { return Get(c => c.BorderColor, 0); }
            set { Set(c => c.BorderColor, Convert.ToInt32((object)value)); }
        }
    }

    public partial class Style
    {
        readonly string name;

        internal Style(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
