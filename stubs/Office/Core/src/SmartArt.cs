// Stand-in for Office's shared object library (Microsoft.Office.Core): SmartArt graphics (layout and
// node tree), a document's theme and a text range's text, as plain objects that keep what is set.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.Office.Core
{
    [DataContract]
    public class SmartArt
    {
        [DataMember] SmartArtLayout layout;
        [DataMember] SmartArtNodes nodes;

        public SmartArtLayout Layout { get { return layout ?? (layout = new SmartArtLayout()); } }
        public SmartArtNodes Nodes { get { return nodes ?? (nodes = new SmartArtNodes()); } }
        /// <summary>Every node, each before its children.</summary>
        public SmartArtNodes AllNodes { get { return new SmartArtNodes(Nodes.All()); } }
    }

    [DataContract]
    public class SmartArtLayout
    {
        [DataMember] public string Category { get; set; } = "";
        [DataMember] public string Name { get; set; } = "";
    }

    [DataContract]
    public class SmartArtNodes
    {
        [DataMember] List<SmartArtNode> items = new List<SmartArtNode>();

        public SmartArtNodes() { }
        internal SmartArtNodes(IEnumerable<SmartArtNode> nodes) { items = nodes.ToList(); }

        public int Count { get { return items.Count; } }
        /// <summary>
        /// The index is 1-based as in Office. Out of range throws ArgumentOutOfRangeException here
        /// rather than Office's COM error.
        /// </summary>
        public SmartArtNode this[object Index] { get { return items[System.Convert.ToInt32(Index) - 1]; } }
        public SmartArtNode Add()
        {
            var node = new SmartArtNode();
            items.Add(node);
            return node;
        }
        internal IEnumerable<SmartArtNode> All() { return items.SelectMany(n => new[] { n }.Concat(n.Nodes.All())); }
    }

    [DataContract]
    public class SmartArtNode
    {
        [DataMember] TextFrame2 textFrame2;
        [DataMember] ShapeRange shapes;
        [DataMember] SmartArtNodes nodes;

        [DataMember] public MsoOrgChartLayoutType OrgChartLayout { get; set; } = MsoOrgChartLayoutType.msoOrgChartLayoutStandard;
        public TextFrame2 TextFrame2 { get { return textFrame2 ?? (textFrame2 = new TextFrame2()); } }
        public ShapeRange Shapes { get { return shapes ?? (shapes = new ShapeRange()); } }
        public SmartArtNodes Nodes { get { return nodes ?? (nodes = new SmartArtNodes()); } }
    }

    [DataContract]
    public class ShapeRange
    {
        [DataMember] public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeRectangle;
    }

    [DataContract]
    public class OfficeTheme
    {
        [DataMember] ThemeColorScheme colors;

        public ThemeColorScheme ThemeColorScheme { get { return colors ?? (colors = new ThemeColorScheme()); } }
    }

    public partial class TextRange2
    {
        [DataMember] string text = "";

        public string Text { get { return text; } set { text = value; } }
    }
}
