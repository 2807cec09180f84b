// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): embedded charts and their
// parts. The stand-in draws nothing: a chart keeps its type, series, titles, axes and formats as set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.Office.Interop.Excel
{
    public partial class ChartObjects
    {
        readonly _Worksheet sheet;

        internal ChartObjects(_Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public int Count
        {
            get { return sheet.ChartList.Count; }
        }

        /// <summary>A new clustered column chart, named as Excel names it ("图表 1", ...).</summary>
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            var chart = new ChartObject { Name = "图表 " + (sheet.ChartList.Count + 1) };
            sheet.ChartList.Add(chart);
            return chart;
        }
    }

    [DataContract]
    public partial class ChartObject
    {
        [DataMember] string name;
        [DataMember] Chart chart = new Chart();

        public string Name { get { return name; } set { name = value; } }

        public Chart Chart
        {
            get { return chart; }
        }
    }

    [DataContract]
    public partial class _Chart
    {
        [DataMember] string name = "";
        [DataMember] int chartType = (int)XlChartType.xlColumnClustered, plotBy = (int)XlRowCol.xlColumns;
        [DataMember] object chartStyle = 2;
        [DataMember] bool hasTitle, hasLegend = true;
        [DataMember] List<Series> series = new List<Series>();
        /// <summary>Axes by XlAxisType * 10 + XlAxisGroup.</summary>
        [DataMember] Dictionary<int, Axis> axes = new Dictionary<int, Axis>();
        [DataMember] ChartTitle chartTitle;
        [DataMember] ChartArea chartArea;
        [DataMember] PlotArea plotArea;
        [DataMember] Legend legend;
        [DataMember] Walls walls, backWall, sideWall;
        [DataMember] Floor floor;

        public string Name { get { return name; } set { name = value; } }

        public XlChartType ChartType { get { return (XlChartType)chartType; } set { chartType = (int)value; } }

        public XlRowCol PlotBy { get { return (XlRowCol)plotBy; } set { plotBy = (int)value; } }

        public dynamic ChartStyle { get { return chartStyle; } set { chartStyle = value; } }

        /// <summary>The series, or one by 1-based position or by name.</summary>
        public dynamic SeriesCollection(object Index = null)
        {
            if (StandIn.Missing(Index))
                return new SeriesCollection(series);
            if (Index is string)
            {
                var one = series.FirstOrDefault(s => s.Name == (string)Index);
                if (one == null)
                    throw StandIn.Error("No series is named " + Index + ".");
                return one;
            }
            return StandIn.At(series, Index);
        }

        public dynamic Axes(object Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            Axis axis;
            int key = Convert.ToInt32(Type) * 10 + (int)AxisGroup;
            if (!axes.TryGetValue(key, out axis))
                axes[key] = axis = new Axis();
            return axis;
        }

        public bool HasTitle { get { return hasTitle; } set { hasTitle = value; } }

        public ChartTitle ChartTitle
        {
            get { return chartTitle ?? (chartTitle = new ChartTitle()); }
        }

        public ChartArea ChartArea
        {
            get { return chartArea ?? (chartArea = new ChartArea()); }
        }

        public PlotArea PlotArea
        {
            get { return plotArea ?? (plotArea = new PlotArea()); }
        }

        public bool HasLegend { get { return hasLegend; } set { hasLegend = value; } }

        public Legend Legend
        {
            get { return legend ?? (legend = new Legend()); }
        }

        public Walls Walls
        {
            get { return walls ?? (walls = new Walls()); }
        }

        public Walls BackWall
        {
            get { return backWall ?? (backWall = new Walls()); }
        }

        public Walls SideWall
        {
            get { return sideWall ?? (sideWall = new Walls()); }
        }

        public Floor Floor
        {
            get { return floor ?? (floor = new Floor()); }
        }
    }

    [DataContract]
    public partial class Chart : _Chart
    {
    }

    public partial class SeriesCollection
    {
        readonly List<Series> series;

        internal SeriesCollection(List<Series> series)
        {
            this.series = series;
        }

        public int Count
        {
            get { return series.Count; }
        }
    }

    [DataContract]
    public partial class Series : ChartElement
    {
        [DataMember] string name, formulaLocal = "";
        [DataMember] object[] values = new object[0], xValues = new object[0];
        [DataMember] bool hasLeaderLines;
        [DataMember] List<DataLabel> dataLabels = new List<DataLabel>();

        public string Name { get { return name; } set { name = value; } }

        public string FormulaLocal { get { return formulaLocal; } set { formulaLocal = value; } }

        /// <summary>Read as a 1-based array, as Excel gives it.</summary>
        public dynamic Values { get { return OneBased(values); } set { values = ((Array)value).Cast<object>().ToArray(); } }

        public dynamic XValues { get { return OneBased(xValues); } set { xValues = ((Array)value).Cast<object>().ToArray(); } }

        static Array OneBased(object[] items)
        {
            var array = Array.CreateInstance(typeof(object), new[] { items.Length }, new[] { 1 });
            for (int i = 0; i < items.Length; i++)
                array.SetValue(items[i], i + 1);
            return array;
        }

        public dynamic Points(object Index = null)
        {
            return new Points(values.Length);
        }

        /// <summary>The label of point Index.</summary>
        public dynamic DataLabels(object Index = null)
        {
            int i = Convert.ToInt32(Index);
            while (dataLabels.Count < i)
                dataLabels.Add(new DataLabel());
            return StandIn.At(dataLabels, i);
        }

        public bool HasLeaderLines { get { return hasLeaderLines; } set { hasLeaderLines = value; } }
    }

    public partial class Points
    {
        readonly int count;

        internal Points(int count)
        {
            this.count = count;
        }

        public int Count
        {
            get { return count; }
        }
    }

    [DataContract]
    public partial class DataLabel
    {
        [DataMember] string text = "";
        [DataMember] bool showSeriesName, showCategoryName, showValue = true, showPercentage;

        public string Text { get { return text; } set { text = value; } }

        public dynamic ShowSeriesName { get { return showSeriesName; } set { showSeriesName = (bool)value; } }

        public dynamic ShowCategoryName { get { return showCategoryName; } set { showCategoryName = (bool)value; } }

        public dynamic ShowValue { get { return showValue; } set { showValue = (bool)value; } }

        public dynamic ShowPercentage { get { return showPercentage; } set { showPercentage = (bool)value; } }
    }

    [DataContract]
    public partial class Axis : ChartElement
    {
        [DataMember] bool hasTitle;
        [DataMember] int minorTickMark = (int)XlTickMark.xlTickMarkNone;
        [DataMember] double majorUnit, maximumScale, minimumScale, crossesAt;
        [DataMember] Gridlines majorGridlines;
        [DataMember] AxisTitle axisTitle;

        public bool HasTitle { get { return hasTitle; } set { hasTitle = value; } }

        public AxisTitle AxisTitle
        {
            get { return axisTitle ?? (axisTitle = new AxisTitle()); }
        }

        public Gridlines MajorGridlines
        {
            get { return majorGridlines ?? (majorGridlines = new Gridlines()); }
        }

        /// <summary>True once the axis has major gridlines (MajorGridlines makes them when first asked for).</summary>
        public bool HasMajorGridlines
        {
            get { return majorGridlines != null; }
        }

        public XlTickMark MinorTickMark
        {
            get { return (XlTickMark)minorTickMark; }
            set { minorTickMark = (int)value; }
        }

        public double MajorUnit { get { return majorUnit; } set { majorUnit = value; } }

        public double MaximumScale { get { return maximumScale; } set { maximumScale = value; } }

        public double MinimumScale { get { return minimumScale; } set { minimumScale = value; } }

        public double CrossesAt { get { return crossesAt; } set { crossesAt = value; } }
    }

    [DataContract]
    public partial class ChartTitle : ChartElement
    {
        [DataMember] string text = "";

        public string Text { get { return text; } set { text = value; } }
    }

    [DataContract]
    public partial class AxisTitle : ChartElement
    {
        [DataMember] string text = "";

        public string Text { get { return text; } set { text = value; } }
    }

    [DataContract]
    public partial class Legend : ChartElement
    {
        [DataMember] int position = (int)XlLegendPosition.xlLegendPositionRight;

        public XlLegendPosition Position
        {
            get { return (XlLegendPosition)position; }
            set { position = (int)value; }
        }
    }

    [DataContract]
    public partial class Gridlines : ChartElement
    {
    }

    [DataContract]
    public partial class ChartArea : ChartElement
    {
    }

    [DataContract]
    public partial class PlotArea : ChartElement
    {
    }

    /// <summary>The walls of a 3-D chart (Walls, BackWall, SideWall).</summary>
    [DataContract]
    public partial class Walls : ChartElement
    {
    }

    [DataContract]
    public partial class Floor : ChartElement
    {
    }

    /// <summary>A part of a chart that has a Format (the stand-in keeps it here once for all of them).</summary>
    [DataContract]
    public abstract class ChartElement
    {
        [DataMember] ChartFormat format;

        public ChartFormat Format
        {
            get { return format ?? (format = new ChartFormat()); }
        }
    }

    [DataContract]
    public partial class ChartFormat
    {
        [DataMember] FillFormat fill;
        [DataMember] LineFormat line;
        [DataMember] Microsoft.Office.Core.TextFrame2 textFrame2;

        public FillFormat Fill
        {
            get { return fill ?? (fill = new FillFormat()); }
        }

        public LineFormat Line
        {
            get { return line ?? (line = new LineFormat()); }
        }

        public Microsoft.Office.Core.TextFrame2 TextFrame2
        {
            get { return textFrame2 ?? (textFrame2 = new Microsoft.Office.Core.TextFrame2()); }
        }
    }

    /// <summary>Excel's fill has the members of Office's.</summary>
    [DataContract]
    public partial class FillFormat : Microsoft.Office.Core.FillFormat
    {
    }

    [DataContract]
    public partial class LineFormat
    {
        [DataMember] int visible = (int)Microsoft.Office.Core.MsoTriState.msoTrue;

        public Microsoft.Office.Core.MsoTriState Visible
        {
            get { return (Microsoft.Office.Core.MsoTriState)visible; }
            set { visible = (int)value; }
        }
    }
}
