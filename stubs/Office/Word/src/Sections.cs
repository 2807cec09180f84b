// Stand-in for Word's object model (Microsoft.Office.Interop.Word): sections with their page setup,
// headers, footers and page numbers, and tables. Each keeps what is set; unset values read as the
// defaults of a new A4 document.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Sections : WordCollection<Section>
    {
        public Section this[int Index] { get { return At(Index); } }
    }

    public class Section : WordObject
    {
        public PageSetup PageSetup { get { return Part<PageSetup>(); } }
        public HeadersFooters Headers { get { return Part<HeadersFooters>(); } }
        public HeadersFooters Footers { get { return Part<HeadersFooters>(); } }
        /// <summary>Page borders.</summary>
        public Borders Borders { get { return Part<Borders>(); } }
        /// <summary>One collection of shapes for all headers and footers of the section, as Word keeps it.</summary>
        internal Shapes HeaderShapes { get { return Part<Shapes>(); } }
    }

    public class HeadersFooters : WordObject
    {
        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            get
            {
                var h = Part<HeaderFooter>(Index.ToString());
                if (Index == WdHeaderFooterIndex.wdHeaderFooterPrimary) h.Exists = true;
                return h;
            }
        }
    }

    public class HeaderFooter : WordObject
    {
        public bool Exists { get { return Get(false); } set { Set(value); } }
        public Range Range { get { return Part<Story>("Story").All; } }
        public PageNumbers PageNumbers { get { return Part<PageNumbers>(); } }
        public Shapes Shapes { get { return Up<Section>().HeaderShapes; } }
    }

    public class PageNumbers : WordObject
    {
        Story Story { get { return ((HeaderFooter)Parent).Part<Story>("Story"); } }
        /// <summary>The PAGE fields in the header or footer.</summary>
        public int Count { get { return Story.InlinesIn<Field>(0, int.MaxValue).Count(f => f.Type == WdFieldType.wdFieldPage); } }
        public bool ShowFirstPageNumber { get { return Get(true); } set { Set(value); } }
        public int StartingNumber { get { return Get(0); } set { Set(value); } }
        public WdPageNumberStyle NumberStyle { get { return Get(WdPageNumberStyle.wdPageNumberStyleArabic); } set { Set(value); } }

        /// <summary>Puts a PAGE field at the end of the header or footer, aligned as asked.</summary>
        public void Add(object PageNumberAlignment = null, object FirstPage = null)
        {
            var all = Story.All;
            Fields.Insert(new Range(Story, all.E - 1, all.E - 1), WdFieldType.wdFieldPage, " PAGE ", "1");
            if (PageNumberAlignment != null) Story.Paras.Last().Alignment = (WdParagraphAlignment)System.Convert.ToInt32(PageNumberAlignment);
            if (FirstPage != null) ShowFirstPageNumber = (bool)FirstPage;
        }
    }

    public class PageSetup : WordObject
    {
        public float TopMargin { get { return Get(72f); } set { Set(value); } }
        public float BottomMargin { get { return Get(72f); } set { Set(value); } }
        public float LeftMargin { get { return Get(90f); } set { Set(value); } }
        public float RightMargin { get { return Get(90f); } set { Set(value); } }
        public float Gutter { get { return Get(0f); } set { Set(value); } }
        public WdGutterStyle GutterPos { get { return Get(WdGutterStyle.wdGutterPosLeft); } set { Set(value); } }
        public float PageWidth { get { return Get(595.3f); } set { Set(value); } }
        public float PageHeight { get { return Get(841.9f); } set { Set(value); } }
        public WdPaperSize PaperSize { get { return Get(WdPaperSize.wdPaperA4); } set { Set(value); } }
        public WdOrientation Orientation { get { return Get(WdOrientation.wdOrientPortrait); } set { Set(value); } }
        public float HeaderDistance { get { return Get(42.55f); } set { Set(value); } }
        public float FooterDistance { get { return Get(49.6f); } set { Set(value); } }
        public float CharsLine { get { return Get(39f); } set { Set(value); } }
        public TextColumns TextColumns { get { var c = Part<TextColumns>(); if (c.Count == 0) c.SetCount(1); return c; } }
    }

    public class TextColumns : WordCollection<TextColumn>
    {
        public TextColumn this[int Index] { get { return At(Index); } }
        public int LineBetween { get { return Get(0); } set { Set(value); } }
        public int EvenlySpaced { get { return Get(-1); } set { Set(value); } }
        public void SetCount(int NumColumns)
        {
            var l = List<TextColumn>("Items");
            l.Clear();
            for (int i = 0; i < NumColumns; i++) Adopt(l, new TextColumn());
        }
    }

    public class TextColumn : WordObject
    {
        public float Width { get { return Get(0f); } set { Set(value); } }
        public float SpaceAfter { get { return Get(0f); } set { Set(value); } }
    }

    public class Tables : WordCollection<Table>
    {
        public Table this[int Index] { get { return At(Index); } }

        /// <summary>A new table of empty cells (kept beside the text, not inside it).</summary>
        public Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null)
        {
            // Range, DefaultTableBehavior and AutoFitBehavior are ignored in this stub, so the
            // text stays as it was. Word puts the table in place of the range and applies both
            // behaviours.
            var t = Adopt(List<Table>("Items"), new Table());
            for (int r = 0; r < NumRows; r++)
            {
                var row = t.Rows.Adopt(t.Rows.List<Row>("Items"), new Row());
                for (int c = 0; c < NumColumns; c++) row.Cells.Adopt(row.Cells.List<Cell>("Items"), new Cell());
            }
            return t;
        }
    }

    public class Table : WordObject
    {
        public Rows Rows { get { return Part<Rows>(); } }
        public Columns Columns { get { return new Columns { Source = () => Enumerable.Range(0, Rows.Items.Max(r => r.Cells.Count)).Select(i => new Column()).ToList() }; } }
        public Cell Cell(int Row, int Column) { return Rows[Row].Cells[Column]; }
        public Range Range { get { return new Range(Cell(1, 1).Story, 0, 0) { Table = this }; } }
        public Shading Shading { get { return Part<Shading>(); } }
        public Borders Borders { get { return Part<Borders>(); } }
        public bool AllowAutoFit { get { return Get(true); } set { Set(value); } }
        public float PreferredWidth { get { return Get(0f); } set { Set(value); } }
        public object Style { get { return Styles.Find(this, Get("网格型")); } set { Set(Styles.NameOf(value)); } }
        /// <summary>Fitting to the contents leaves no preferred width; fitting to the window makes it 100 (per cent).</summary>
        public void AutoFitBehavior(WdAutoFitBehavior Behavior)
        {
            AllowAutoFit = Behavior != WdAutoFitBehavior.wdAutoFitFixed;
            if (Behavior != WdAutoFitBehavior.wdAutoFitFixed) PreferredWidth = Behavior == WdAutoFitBehavior.wdAutoFitContent ? 0f : 100f;
        }
    }

    public class Rows : WordCollection<Row>
    {
        public Row this[int Index] { get { return At(Index); } }
        public WdRowAlignment Alignment { get { return Get(WdRowAlignment.wdAlignRowLeft); } set { Set(value); } }
    }

    public class Row : WordObject
    {
        public Cells Cells { get { return Part<Cells>(); } }
    }

    public class Columns : WordCollection<Column>
    {
    }

    public class Column : WordObject
    {
    }

    public class Cells : WordCollection<Cell>
    {
        public Cell this[int Index] { get { return At(Index); } }
    }

    public class Cell : WordObject
    {
        internal Story Story { get { return Part<Story>("Story"); } }
        Row Row { get { return (Row)Parent.Parent; } }
        public Range Range { get { return Story.All; } }
        public int RowIndex { get { var rows = ((Rows)Row.Parent).Items; return rows.IndexOf(Row) + 1; } }
        public int ColumnIndex { get { return Row.Cells.Items.IndexOf(this) + 1; } }
        public float Height { get { return Get(15.6f); } set { Set(value); } }
        public float Width { get { return Get(69.2f); } set { Set(value); } }
        public float TopPadding { get { return Get(0f); } set { Set(value); } }
        public float BottomPadding { get { return Get(0f); } set { Set(value); } }
        public float LeftPadding { get { return Get(5.4f); } set { Set(value); } }
        public float RightPadding { get { return Get(5.4f); } set { Set(value); } }
        public WdCellVerticalAlignment VerticalAlignment { get { return Get(WdCellVerticalAlignment.wdCellAlignVerticalTop); } set { Set(value); } }
        public Shading Shading { get { return Part<Shading>(); } }
        public Borders Borders { get { return Part<Borders>(); } }
    }
}
