// Stand-in for Word's object model (Microsoft.Office.Interop.Word): floating shapes, inline shapes
// (pictures, charts, SmartArt) and their formats. A picture keeps its file's name and path and its
// size in points; an inline shape stands in the text as one character ("/").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>What a picture keeps of its file, for shapes and inline shapes alike.</summary>
    public abstract class Picture : WordObject
    {
        /// <summary>The picture's name as Word writes it into the file: the inserted file's name.</summary>
        public string Name { get { return Get(""); } set { Set(value); } }
        public string AlternativeText { get { return Get(""); } set { Set(value); } }
        internal string SourceFullName { get { return Get(""); } set { Set(value); } }
        public float Width { get { return Get(0f); } set { Set(value); } }
        public float Height { get { return Get(0f); } set { Set(value); } }
        public LineFormat Line { get { return Part<LineFormat>(); } }

        /// <summary>Takes a picture file: its name, its path as the description, and its size in points.</summary>
        internal void Load(string file)
        {
            file = Documents.FullPath(file);
            Name = Path.GetFileName(file);
            AlternativeText = SourceFullName = file;
            using (var image = Image.FromFile(file))
            {
                Width = image.Width * 72f / image.HorizontalResolution;
                Height = image.Height * 72f / image.VerticalResolution;
            }
        }

        internal void CopyTo(Picture other)
        {
            foreach (var key in new[] { "Name", "AlternativeText", "SourceFullName", "Width", "Height" })
                if (Values.ContainsKey(key)) other.Values[key] = Values[key];
        }
    }

    public class Shape : Picture
    {
        public MsoShapeType Type { get { return Get(MsoShapeType.msoAutoShape); } set { Set(value); } }
        public MsoAutoShapeType AutoShapeType { get { return Get(MsoAutoShapeType.msoShapeRectangle); } set { Set(value); } }
        public float Left { get { return Get(0f); } set { Set(value); } }
        public float Top { get { return Get(0f); } set { Set(value); } }
        public float Rotation { get { return Get(0f); } set { Set(value); } }
        public FillFormat Fill { get { return Part<FillFormat>(); } }
        public PictureFormat PictureFormat { get { return Part<PictureFormat>(); } }
        public TextEffectFormat TextEffect { get { return Part<TextEffectFormat>(); } }
        public TextFrame TextFrame { get { return Part<TextFrame>(); } }
        public WrapFormat WrapFormat { get { return Part<WrapFormat>(); } }
        public GroupShapes GroupItems { get { return Part<GroupShapes>(); } }

        public Shape Duplicate()
        {
            var list = ((Shapes)Parent).List<Shape>("Items");
            return Parent.Adopt(list, Clone<Shape>());
        }

        /// <summary>Takes the shape out of its collection and puts it in the text, at the start of its story.</summary>
        public InlineShape ConvertToInlineShape()
        {
            ((Shapes)Parent).List<Shape>("Items").Remove(this);
            var inline = new InlineShape { Type = Type == MsoShapeType.msoLinkedPicture ? WdInlineShapeType.wdInlineShapeLinkedPicture : WdInlineShapeType.wdInlineShapePicture };
            CopyTo(inline);
            var section = Up<Section>();
            var story = section != null ? section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Story : Up<_Document>().Main;
            return InlineShapes.Insert(story, 0, inline);
        }
    }

    public class Shapes : WordCollection<Shape>
    {
        public Shape this[object Index] { get { return Find(Index); } }
        public Shape get_Item(ref object Index) { return Find(Index); }
        Shape Find(object index) { return index is string ? Items.First(s => s.Name == (string)index) : At(index); }

        public Shape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Left = null, object Top = null,
            object Width = null, object Height = null, object Anchor = null)
        {
            var shape = new Shape { Type = true.Equals(LinkToFile) ? MsoShapeType.msoLinkedPicture : MsoShapeType.msoPicture };
            shape.Load(FileName);
            if (Left != null) shape.Left = Convert.ToSingle(Left);
            if (Top != null) shape.Top = Convert.ToSingle(Top);
            if (Width != null) shape.Width = Convert.ToSingle(Width);
            if (Height != null) shape.Height = Convert.ToSingle(Height);
            return Adopt(List<Shape>("Items"), shape);
        }
    }

    public class GroupShapes : WordCollection<Shape>
    {
        public Shape Item(object Index) { return At(Index); }
        public Shape get_Item(ref object Index) { return At(Index); }
    }

    public class TextFrame : WordObject
    {
        public Range TextRange { get { return Part<Story>("Story").All; } }
        public int HasText { get { return TextRange.Text.Trim('\r').Length > 0 ? -1 : 0; } }
    }

    public class TextEffectFormat : WordObject
    {
        public string Text { get { return Get(""); } set { Set(value); } }
        public string FontName { get { return Get(""); } set { Set(value); } }
        public float FontSize { get { return Get(36f); } set { Set(value); } }
    }

    public class PictureFormat : WordObject
    {
        public float Brightness { get { return Get(0.5f); } set { Set(value); } }
        public float Contrast { get { return Get(0.5f); } set { Set(value); } }
    }

    public class WrapFormat : WordObject
    {
        public WdWrapType Type { get { return Get(WdWrapType.wdWrapFront); } set { Set(value); } }
    }

    public class LinkFormat : WordObject
    {
        public string SourceName { get { return Get(""); } set { Set(value); } }
        public bool AutoUpdate { get { return Get(false); } set { Set(value); } }
    }

    public class InlineShape : Picture
    {
        public WdInlineShapeType Type { get { return Get(WdInlineShapeType.wdInlineShapePicture); } set { Set(value); } }
        public Range Range { get { return Story.RangeOf(this); } }
        Story Story { get { return (Story)Parent.Parent.Parent; } }
        public LinkFormat LinkFormat { get { return Part<LinkFormat>(); } }
        /// <summary>The field that made the shape: none here, as the stand-in's inline shapes never come from a field.</summary>
        public Field Field { get { return null; } }
        public Chart Chart { get { return Part<Chart>(); } }
        public MsoTriState HasSmartArt { get { return Type == WdInlineShapeType.wdInlineShapeSmartArt ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public SmartArt SmartArt { get { return Data<SmartArt>(); } }

        public void Select() { Range.Select(); }

        /// <summary>Takes the picture out of the text into the document's floating shapes.</summary>
        public Shape ConvertToShape()
        {
            var doc = Story.Up<_Document>();
            var range = Range;
            var shape = new Shape { Type = Type == WdInlineShapeType.wdInlineShapeLinkedPicture ? MsoShapeType.msoLinkedPicture : MsoShapeType.msoPicture };
            CopyTo(shape);
            Story.Edit(range.S, range.E, "");
            return doc.Shapes.Adopt(doc.Shapes.List<Shape>("Items"), shape);
        }

        /// <summary>Gives the picture back its file's own size.</summary>
        public void Reset()
        {
            if (File.Exists(SourceFullName)) Load(SourceFullName);
        }
    }

    public class InlineShapes : WordCollection<InlineShape>
    {
        [System.Runtime.CompilerServices.IndexerName("Shape")]
        public InlineShape this[int Index] { get { return At(Index); } }
        public InlineShape get_Item(int Index) { return At(Index); }

        /// <summary>Puts a picture into the text at the start of the range (the document's start if none).</summary>
        public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null)
        {
            var inline = new InlineShape { Type = true.Equals(LinkToFile) ? WdInlineShapeType.wdInlineShapeLinkedPicture : WdInlineShapeType.wdInlineShapePicture };
            inline.Load(FileName);
            if (true.Equals(LinkToFile)) inline.LinkFormat.SourceName = inline.SourceFullName;
            var range = Range as Range;
            return Insert(range != null ? range.Story : (Story)Parent, range != null ? range.S : 0, inline);
        }

        internal static InlineShape Insert(Story story, int at, InlineShape inline)
        {
            var run = new Run();
            run.Values["Inline"] = inline;
            inline.Parent = run;
            story.Edit(at, at, "/", run);
            return inline;
        }
    }

    public class Chart : WordObject
    {
        public XlChartType ChartType { get { return Get(XlChartType.xlColumnClustered); } set { Set(value); } }
        public ChartData ChartData { get { return Part<ChartData>(); } }
    }

    /// <summary>A chart's data, kept as the workbook of Excel's stand-in.</summary>
    public class ChartData : WordObject
    {
        public object Workbook
        {
            get
            {
                object book;
                if (!Values.TryGetValue("Workbook", out book)) Values["Workbook"] = book = new Microsoft.Office.Interop.Excel.Application().Workbooks.Add();
                return book;
            }
        }
        /// <summary>The data is always at hand here, so there is nothing to open.</summary>
        public void Activate() { }
    }
}
