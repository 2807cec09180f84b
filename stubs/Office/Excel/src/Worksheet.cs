// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): a worksheet and what it keeps:
// its cells (only those that were given something), row heights, column widths, hidden rows, merged
// areas, tab colour, page setup, embedded charts and pivot tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Microsoft.Office.Core.StandIn;

namespace Microsoft.Office.Interop.Excel
{
    [DataContract]
    public partial class _Worksheet
    {
        [DataMember] internal Workbook Book;
        [DataMember] string name;
        /// <summary>Cells by Cell.Key(row, column).</summary>
        [DataMember] internal Dictionary<long, Cell> CellMap = new Dictionary<long, Cell>();
        [DataMember] internal Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        [DataMember] internal Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        [DataMember] internal Dictionary<int, bool> HiddenRows = new Dictionary<int, bool>();
        [DataMember] internal List<Area> Merges = new List<Area>();
        [DataMember] internal List<ChartObject> ChartList = new List<ChartObject>();
        [DataMember] internal List<PivotTable> PivotList = new List<PivotTable>();
        [DataMember] Tab tab = new Tab();
        [DataMember] PageSetup pageSetup = new PageSetup();

        internal _Worksheet(Workbook book, string name)
        {
            Book = book;
            this.name = name;
        }

        public string Name { get { return name; } set { name = value; } }

        /// <summary>Range["A1:B2"], Range["A1", "C3"], Range["A:A,B2:C3"].</summary>
        public IndexedProperty<Range> Range
        {
            get { return new IndexedProperty<Range>(a => get_Range(a[0], a[1])); }
        }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            var first = Cell1 as Range;
            var areas = first != null ? first.Areas : Area.Parse((string)Cell1);
            if (StandIn.Missing(Cell2))
                return new Range(this, areas);
            var last = Cell2 as Range;
            var end = last != null ? last.Areas[0] : Area.Parse((string)Cell2)[0];
            return new Range(this, new[] { Area.Span(areas[0], end) });
        }

        public Range Cells
        {
            get { return new Range(this, new[] { Area.All }); }
        }

        public Tab Tab
        {
            get { return tab; }
        }

        public PageSetup PageSetup
        {
            get { return pageSetup; }
        }

        /// <summary>The embedded charts, or one of them by 1-based position or by name.</summary>
        public dynamic ChartObjects(object Index = null)
        {
            if (StandIn.Missing(Index))
                return new ChartObjects(this);
            if (Index is string)
            {
                var chart = ChartList.FirstOrDefault(c => string.Equals(c.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                if (chart == null)
                    throw StandIn.Error("No chart is named " + Index + ".");
                return chart;
            }
            return StandIn.At(ChartList, Index);
        }

        public dynamic PivotTables(object Index = null)
        {
            if (StandIn.Missing(Index))
                return new PivotTables(PivotList);
            return StandIn.At(PivotList, Index);
        }

        /// <summary>The stand-in makes no autofilter, so a sheet never has one.</summary>
        public AutoFilter AutoFilter
        {
            get { return null; }
        }

        public bool AutoFilterMode
        {
            get { return AutoFilter != null; }
        }

        internal Cell CellAt(int row, int column, bool create)
        {
            Cell cell;
            long key = Cell.Key(row, column);
            if (!CellMap.TryGetValue(key, out cell) && create)
                CellMap[key] = cell = new Cell();
            return cell;
        }

        /// <summary>
        /// The cells of the areas. For reading, a cell never given anything is one blank cell that
        /// stands for all of them, so a whole sheet is read through the cells it keeps.
        /// </summary>
        internal IEnumerable<Cell> CellsIn(IEnumerable<Area> areas, bool create)
        {
            foreach (var area in areas)
            {
                if (create || area.Size <= CellMap.Count)
                {
                    for (int r = area.R1; r <= area.R2; r++)
                        for (int c = area.C1; c <= area.C2; c++)
                            yield return CellAt(r, c, create) ?? Cell.Blank;
                    continue;
                }
                long found = 0;
                foreach (var pair in CellMap)
                    if (area.Contains(Cell.Row(pair.Key), Cell.Column(pair.Key)))
                    {
                        found++;
                        yield return pair.Value;
                    }
                if (found < area.Size)
                    yield return Cell.Blank;
            }
        }

        /// <summary>The last row and the last column that hold a cell, as Excel's last cell.</summary>
        internal Area LastCell()
        {
            int row = CellMap.Count == 0 ? 1 : CellMap.Keys.Max(k => Cell.Row(k));
            int column = CellMap.Count == 0 ? 1 : CellMap.Keys.Max(k => Cell.Column(k));
            return new Area(row, column, row, column);
        }
    }

    [DataContract]
    public partial class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, string name) : base(book, name)
        {
        }
    }

    [DataContract]
    public partial class Tab
    {
        [DataMember] int? color;

        /// <summary>False for a tab without colour, as in Excel.</summary>
        public dynamic Color
        {
            get { return color.HasValue ? (object)color.Value : false; }
            set { color = false.Equals(value) ? (int?)null : Convert.ToInt32((object)value); }
        }
    }

    [DataContract]
    public partial class PageSetup
    {
        [DataMember] int orientation = (int)XlPageOrientation.xlPortrait, paperSize = (int)XlPaperSize.xlPaperA4;
        [DataMember] object fitToPagesWide = 1, fitToPagesTall = 1;

        public XlPageOrientation Orientation
        {
            get { return (XlPageOrientation)orientation; }
            set { orientation = (int)value; }
        }

        public XlPaperSize PaperSize { get { return (XlPaperSize)paperSize; } set { paperSize = (int)value; } }

        public dynamic FitToPagesWide { get { return fitToPagesWide; } set { fitToPagesWide = value; } }

        public dynamic FitToPagesTall { get { return fitToPagesTall; } set { fitToPagesTall = value; } }
    }

    /// <summary>What one cell keeps; null is Excel's default. Not part of Excel.</summary>
    [DataContract]
    sealed class Cell
    {
        internal static readonly Cell Blank = new Cell();

        [DataMember(EmitDefaultValue = false)] internal object Value;
        [DataMember(EmitDefaultValue = false)] internal string Formula, NumberFormat, FontName, Style;
        [DataMember(EmitDefaultValue = false)] internal double? FontSize;
        [DataMember(EmitDefaultValue = false)] internal bool? Bold, Italic;
        [DataMember(EmitDefaultValue = false)] internal int? FontColor, Underline, HorizontalAlignment, VerticalAlignment;
        [DataMember(EmitDefaultValue = false)] internal int? InteriorColor, PatternColor, Pattern;
        /// <summary>Line style and colour by XlBordersIndex.</summary>
        [DataMember] internal Dictionary<int, int> BorderStyle = new Dictionary<int, int>(), BorderColor = new Dictionary<int, int>();

        internal static long Key(int row, int column)
        {
            return ((long)row << 14) | (long)(column - 1);
        }

        internal static int Row(long key)
        {
            return (int)(key >> 14);
        }

        internal static int Column(long key)
        {
            return (int)(key & 0x3FFF) + 1;
        }

        /// <summary>The value as Excel shows it through a number format (the cell's own unless given).</summary>
        internal string Text(string format = null)
        {
            if (Value == null)
                return "";
            if (Value is bool)
                return (bool)Value ? "TRUE" : "FALSE";
            if (!(Value is double))
                return Convert.ToString(Value, CultureInfo.InvariantCulture);
            var number = (double)Value;
            format = format ?? NumberFormat ?? "General";
            if (format == "General" || format == "@")
                return number.ToString(CultureInfo.InvariantCulture);
            // Excel's codes read as .NET's custom numeric formats, once colours and conditions ([Red])
            // are dropped, "_x" (the width of x) is a space and "*x" (fill with x) is dropped.
            format = Regex.Replace(format, @"\[[^\]]*\]|\*.", "");
            format = Regex.Replace(format, "_.", " ");
            try
            {
                return number.ToString(format, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>A rectangle of cells (1-based, inclusive). Not part of Excel.</summary>
    [DataContract]
    sealed class Area
    {
        internal const int MaxRow = 1048576, MaxColumn = 16384;
        internal static readonly Area All = new Area(1, 1, MaxRow, MaxColumn);

        [DataMember] internal int R1, C1, R2, C2;

        internal Area(int r1, int c1, int r2, int c2)
        {
            R1 = Math.Min(r1, r2);
            R2 = Math.Max(r1, r2);
            C1 = Math.Min(c1, c2);
            C2 = Math.Max(c1, c2);
        }

        internal long Size
        {
            get { return (long)(R2 - R1 + 1) * (C2 - C1 + 1); }
        }

        internal bool Contains(int row, int column)
        {
            return row >= R1 && row <= R2 && column >= C1 && column <= C2;
        }

        /// <summary>How many cells the two areas share.</summary>
        internal long Overlap(Area other)
        {
            long rows = Math.Min(R2, other.R2) - Math.Max(R1, other.R1) + 1;
            long columns = Math.Min(C2, other.C2) - Math.Max(C1, other.C1) + 1;
            return rows > 0 && columns > 0 ? rows * columns : 0;
        }

        internal static Area Span(Area a, Area b)
        {
            return new Area(Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
        }

        /// <summary>A1 references: "A1", "$B$2:C3", "A:C", "2:4", several joined by commas.</summary>
        internal static List<Area> Parse(string text)
        {
            var areas = new List<Area>();
            foreach (var part in text.Split(','))
            {
                var ends = part.Substring(part.IndexOf('!') + 1).Replace("$", "").Trim().ToUpperInvariant().Split(':');
                var m1 = Regex.Match(ends[0], "^([A-Z]{0,3})([0-9]{0,7})$");
                var m2 = Regex.Match(ends[ends.Length - 1], "^([A-Z]{0,3})([0-9]{0,7})$");
                if (ends.Length > 2 || !m1.Success || !m2.Success || ends[0] == "" || ends[ends.Length - 1] == "")
                    throw StandIn.Error("Not a reference: " + text);
                bool rows = m1.Groups[1].Value == "", columns = m1.Groups[2].Value == "";
                areas.Add(new Area(rows ? int.Parse(m1.Groups[2].Value) : columns ? 1 : int.Parse(m1.Groups[2].Value),
                    rows ? 1 : ColumnNumber(m1.Groups[1].Value),
                    rows ? int.Parse(m2.Groups[2].Value) : columns ? MaxRow : int.Parse(m2.Groups[2].Value),
                    rows ? MaxColumn : ColumnNumber(m2.Groups[1].Value)));
            }
            return areas;
        }

        static int ColumnNumber(string letters)
        {
            return letters.Aggregate(0, (n, c) => n * 26 + c - 'A' + 1);
        }

        static string ColumnLetters(int column)
        {
            var letters = "";
            for (; column > 0; column = (column - 1) / 26)
                letters = (char)('A' + (column - 1) % 26) + letters;
            return letters;
        }

        /// <summary>As Excel writes it: "$A$1", "$A$1:$B$2", "$A:$B" for whole columns, "$1:$2" for whole rows.</summary>
        internal string Address(bool rowAbsolute, bool columnAbsolute)
        {
            string r = rowAbsolute ? "$" : "", c = columnAbsolute ? "$" : "";
            if (C1 == 1 && C2 == MaxColumn)
                return r + R1 + ":" + r + R2;
            if (R1 == 1 && R2 == MaxRow)
                return c + ColumnLetters(C1) + ":" + c + ColumnLetters(C2);
            var start = c + ColumnLetters(C1) + r + R1;
            return Size == 1 ? start : start + ":" + c + ColumnLetters(C2) + r + R2;
        }
    }
}
