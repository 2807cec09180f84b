// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): tables, pivot tables,
// autofilters and conditional formats. The stand-in lays out and calculates nothing: a pivot table keeps
// its place, style and fields as set. It makes no tables, autofilters or conditional formats, so those
// types are here only with the members the graders read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.Office.Interop.Excel
{
    public partial class ListObject
    {
        public dynamic TableStyle { get; set; }
    }

    /// <summary>A table style by name. The stand-in keeps no style definitions, so no element has a format.</summary>
    public partial class TableStyle
    {
        readonly string name;

        internal TableStyle(string name)
        {
            this.name = name;
        }

        public dynamic Name
        {
            get { return name; }
        }

        public dynamic NameLocal
        {
            get { return name; }
        }

        public TableStyleElements TableStyleElements
        {
            get { return new TableStyleElements(); }
        }
    }

    public partial class TableStyleElements
    {
        public TableStyleElement this[XlTableStyleElementType Index]
        {
            get { return new TableStyleElement(); }
        }
    }

    public partial class TableStyleElement
    {
        public bool HasFormat
        {
            get { return false; }
        }
    }

    public partial class PivotCaches
    {
        public PivotCache Create(XlPivotTableSourceType SourceType, object SourceData = null, object Version = null)
        {
            // SourceType, SourceData and Version are ignored in this stub; Excel builds the cache
            // from the source data.
            return new PivotCache();
        }
    }

    public partial class PivotCache
    {
        /// <summary>A pivot table placed at TableDestination (a range) on that range's sheet.</summary>
        public PivotTable CreatePivotTable(object TableDestination, object TableName = null, object ReadData = null,
            object DefaultVersion = null)
        {
            var place = (Range)TableDestination;
            var table = new PivotTable(place, StandIn.Missing(TableName) ? "数据透视表" + (place.Sheet.PivotList.Count + 1) : (string)TableName);
            place.Sheet.PivotList.Add(table);
            return table;
        }
    }

    public partial class PivotTables : IEnumerable
    {
        readonly List<PivotTable> tables;

        internal PivotTables(List<PivotTable> tables)
        {
            this.tables = tables;
        }

        public int Count
        {
            get { return tables.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return tables.GetEnumerator();
        }
    }

    [DataContract]
    public partial class PivotTable
    {
        [DataMember] _Worksheet sheet;
        [DataMember] string name, address, tableStyle = "PivotStyleLight16";
        [DataMember] List<PivotField> fields = new List<PivotField>();

        internal PivotTable(Range place, string name)
        {
            sheet = place.Sheet;
            address = place.get_Address();
            this.name = name;
        }

        public string Name { get { return name; } set { name = value; } }

        /// <summary>The stand-in lays out nothing: the table's range is where it was placed.</summary>
        public Range TableRange1
        {
            get { return sheet.get_Range(address); }
        }

        /// <summary>Set by style name; read as a TableStyle.</summary>
        public dynamic TableStyle2
        {
            get { return new TableStyle(tableStyle); }
            set { tableStyle = value is TableStyle ? (string)((TableStyle)value).Name : (string)value; }
        }

        /// <summary>All fields, or one by 1-based position or by name (a new name adds a field).</summary>
        public dynamic PivotFields(object Index = null)
        {
            if (StandIn.Missing(Index))
                return new PivotFields(fields);
            if (!(Index is string))
                return StandIn.At(fields, Index);
            var field = fields.FirstOrDefault(f => f.Name == (string)Index);
            // An unknown name adds a field in this stub, unlike Excel, which raises an error.
            if (field == null)
                fields.Add(field = new PivotField { Name = (string)Index });
            return field;
        }

        public dynamic PageFields(object Index = null)
        {
            return Placed(XlPivotFieldOrientation.xlPageField, Index);
        }

        public dynamic RowFields(object Index = null)
        {
            return Placed(XlPivotFieldOrientation.xlRowField, Index);
        }

        public dynamic ColumnFields(object Index = null)
        {
            return Placed(XlPivotFieldOrientation.xlColumnField, Index);
        }

        public dynamic DataFields(object Index = null)
        {
            return Placed(XlPivotFieldOrientation.xlDataField, Index);
        }

        dynamic Placed(XlPivotFieldOrientation orientation, object Index)
        {
            var placed = new PivotFields(fields.Where(f => f.Orientation == orientation).ToList());
            return StandIn.Missing(Index) ? placed : placed.Item(Index);
        }
    }

    public partial class PivotFields
    {
        readonly List<PivotField> fields;

        internal PivotFields(List<PivotField> fields)
        {
            this.fields = fields;
        }

        public int Count
        {
            get { return fields.Count; }
        }

        public dynamic Item(object Index)
        {
            return StandIn.At(fields, Index);
        }
    }

    [DataContract]
    public partial class PivotField
    {
        [DataMember] string name;
        [DataMember] int orientation = (int)XlPivotFieldOrientation.xlHidden, function = (int)XlConsolidationFunction.xlSum;

        public string Name { get { return name; } set { name = value; } }

        public XlPivotFieldOrientation Orientation
        {
            get { return (XlPivotFieldOrientation)orientation; }
            set { orientation = (int)value; }
        }

        public XlConsolidationFunction Function
        {
            get { return (XlConsolidationFunction)function; }
            set { function = (int)value; }
        }
    }

    public partial class AutoFilter
    {
        public Range Range { get; set; }

        public Filters Filters { get; set; }
    }

    public partial class Filters
    {
        public Filter this[int Index]
        {
            get { throw StandIn.Error("The stand-in makes no autofilter."); }
        }
    }

    public partial class Filter
    {
        public XlAutoFilterOperator Operator { get; set; }

        public dynamic Criteria1 { get; set; }

        public dynamic Criteria2 { get; set; }
    }

    public partial class FormatConditions
    {
        public int Count
        {
            // Always 0 in this stub, unlike Excel, which counts the conditional formats on the
            // range.
            get { return 0; }
        }

        public dynamic this[object Index]
        {
            get { throw StandIn.Error("The stand-in makes no conditional formats."); }
        }
    }

    public partial class FormatCondition
    {
        public Range AppliesTo { get; set; }

        public int Type { get; set; }

        public int Operator { get; set; }

        public string Formula1 { get; set; }

        public string Formula2 { get; set; }

        public Font Font { get; set; }

        public Interior Interior { get; set; }

        /// <summary>
        /// Does nothing in this stub; in Excel it removes the conditional format.
        /// </summary>
        public void Delete()
        {
        }
    }

    public partial class Databar
    {
        public Range AppliesTo { get; set; }

        public int BarFillType { get; set; }

        public void Delete()
        {
        }
    }

    public partial class ColorScale
    {
        public Range AppliesTo { get; set; }

        public ColorScaleCriteria ColorScaleCriteria { get; set; }

        public void Delete()
        {
        }
    }

    public partial class ColorScaleCriteria
    {
        public ColorScaleCriterion this[object Index]
        {
            get { throw StandIn.Error("The stand-in makes no colour scales."); }
        }
    }

    public partial class ColorScaleCriterion
    {
        public FormatColor FormatColor { get; set; }
    }

    public partial class FormatColor
    {
        public dynamic Color { get; set; }
    }
}
