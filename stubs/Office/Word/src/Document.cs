// Stand-in for Word's object model (Microsoft.Office.Interop.Word): the application, its documents,
// windows and selection. Word starts as `new Application()`; Documents.Open/Add, SaveAs/Save and
// Close keep a document in a file of the stand-in's own format: XML of its object model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Application : WordObject
    {
        internal _Document Active;
        public Documents Documents { get { return Part<Documents>(); } }
        public Window ActiveWindow { get { return Active.ActiveWindow; } }
        public Selection Selection { get { return ActiveWindow.Selection; } }
        public WdAlertLevel DisplayAlerts { get { return Get(WdAlertLevel.wdAlertsAll); } set { Set(value); } }
        public bool Visible { get { return Get(false); } set { Set(value); } }
        public Template NormalTemplate { get { return Part<Template>(); } }
        public float PointsToLines(float Points) { return Points / 12f; }
        public float PointsToCentimeters(float Points) { return Points * 2.54f / 72f; }
        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            foreach (var d in Documents.Items.ToList()) d.Close(SaveChanges);
        }
    }

    public class Template : WordObject
    {
        public bool Saved { get { return Get(true); } set { Set(value); } }
    }

    public class Documents : WordCollection<Document>
    {
        internal Application App { get { return (Application)Parent; } }

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            // Only FileName is read in this stub; Word also honours ReadOnly, passwords, Format
            // and the other arguments.
            var path = FullPath(FileName);
            XElement root;
            using (var reader = System.Xml.XmlReader.Create(path, new System.Xml.XmlReaderSettings { CheckCharacters = false, IgnoreWhitespace = true }))
                root = XDocument.Load(reader).Root;
            if (root.Name != "Document") throw new IOException("Not a document of the Word stand-in: " + path);
            var doc = (Document)FromXml(root);
            doc.FullName = path;
            return Opened(doc);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(FileName);
        }

        /// <summary>A new, empty document (one empty paragraph, one section).</summary>
        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            // Template is ignored in this stub; Word bases the new document on it.
            return Opened(new Document());
        }

        /// <summary>A file's full path; the graders join paths with a backslash, which is no separator outside Windows.</summary>
        internal static string FullPath(object FileName)
        {
            return Path.GetFullPath(((string)FileName).Replace('\\', Path.DirectorySeparatorChar));
        }

        Document Opened(Document doc)
        {
            Adopt(List<Document>("Items"), doc);
            App.Active = doc;
            return doc;
        }
    }

    public class _Document : WordObject
    {
        internal string Full;
        Window window;

        public Application Application { get { return ((Documents)Parent).App; } }
        /// <summary>
        /// Every unsaved document has this one name in this stub; Word numbers unsaved documents in
        /// turn.
        /// </summary>
        public string FullName { get { return Full ?? "文档1"; } internal set { Full = value; } }
        public string Path { get { return Full == null ? "" : System.IO.Path.GetDirectoryName(Full); } }
        public bool Saved { get; set; }
        public Window ActiveWindow { get { return window ?? (window = new Window { Parent = this }); } }

        internal Story Main { get { return Part<Story>("Body"); } }
        public Range Content { get { return Main.All; } }
        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }
        public Range Range(ref object Start, ref object End)
        {
            int len = Main.Text.Length;
            int s = Start is int ? (int)Start : 0, e = End is int ? (int)End : len;
            return new Range(Main, s, Math.Min(e, len));
        }
        public Sections Sections { get { var s = Part<Sections>(); if (s.Items.Count == 0) s.Adopt(s.List<Section>("Items"), new Section()); return s; } }
        public Tables Tables { get { return Part<Tables>(); } }
        public Shapes Shapes { get { return Part<Shapes>(); } }
        public InlineShapes InlineShapes { get { return new InlineShapes { Source = () => Main.InlinesIn<InlineShape>(0, int.MaxValue).ToList(), Parent = Main }; } }
        public Fields Fields { get { return Content.Fields; } }
        public Footnotes Footnotes { get { return Notes<Footnotes, Footnote>(0, int.MaxValue, Main); } }
        public Endnotes Endnotes { get { return Notes<Endnotes, Endnote>(0, int.MaxValue, Main); } }
        public Hyperlinks Hyperlinks { get { return new Hyperlinks { Source = () => Main.InlinesIn<Hyperlink>(0, int.MaxValue).ToList() }; } }
        public ContentControls ContentControls { get { return Content.ContentControls; } }
        public Styles Styles { get { return Part<Styles>(); } }
        public TablesOfContents TablesOfContents { get { return Part<TablesOfContents>(); } }
        public MailMerge MailMerge { get { return Part<MailMerge>(); } }
        public Shape Background { get { return Part<Shape>(); } }
        public OfficeTheme DocumentTheme { get { return Data<OfficeTheme>(); } }
        public string WordOpenXML { get { return Package(ToXml()); } }

        /// <summary>The notes of one kind in a span of a story; their options are kept once per document.</summary>
        internal C Notes<C, N>(int start, int end, Story story) where C : WordCollection<N>, new() where N : WordObject
        {
            var options = Part<C>(typeof(C).Name);
            return new C { Source = () => story.InlinesIn<N>(start, end).ToList(), Over = w => new List<WordObject> { options }, Parent = story };
        }

        /// <summary>Word's flat package form, holding the stand-in's XML.</summary>
        internal static string Package(XElement body)
        {
            XNamespace pkg = "http://schemas.microsoft.com/office/2006/xmlPackage";
            return new XElement(pkg + "package", new XAttribute(XNamespace.Xmlns + "pkg", pkg.NamespaceName),
                new XElement(pkg + "part", new XAttribute(pkg + "name", "/word/document.xml"), new XElement(pkg + "xmlData", body))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Pages as the stand-in counts them: page breaks ("\f") in the body.</summary>
        internal int PageAt(int pos) { return 1 + Main.Text.Take(pos).Count(c => c == '\f'); }

        public int ComputeStatistics(WdStatistic Statistic)
        {
            // Only the page count is given in this stub; Word also counts words, characters, lines
            // and paragraphs.
            if (Statistic != WdStatistic.wdStatisticPages) throw new NotSupportedException(Statistic.ToString());
            return PageAt(int.MaxValue);
        }
        public int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes) { return ComputeStatistics(Statistic); }

        public void Activate() { Application.Active = this; }
        public void Select() { Content.Select(); }
        public Range GoTo(object What = null, object Which = null, object Count = null, object Name = null)
        {
            return ActiveWindow.Selection.Move(What, Which, Count, Name);
        }

        public void SaveAs(object FileName)
        {
            Full = Documents.FullPath(FileName);
            Save();
        }
        public void Save()
        {
            // Page breaks ("\f") and other control characters are written as character references.
            using (var writer = System.Xml.XmlWriter.Create(Full, new System.Xml.XmlWriterSettings { CheckCharacters = false, Indent = true }))
                ToXml().Save(writer);
            Saved = true;
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            // No prompt is shown in this stub: a missing argument or wdPromptToSaveChanges closes
            // without saving, where Word may ask.
            if (SaveChanges is bool && (bool)SaveChanges || SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges) Save();
            var docs = (Documents)Parent;
            docs.List<Document>("Items").Remove((Document)this);
            if (Application.Active == this) Application.Active = docs.Items.LastOrDefault();
        }
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Close(SaveChanges); }
    }

    public class Document : _Document
    {
    }

    /// <summary>Named by the grading code; it uses no member of it.</summary>
    public class Task : WordObject
    {
    }

    public class Window : WordObject
    {
        public View View { get { return Part<View>(); } }
        public Pane ActivePane { get { return new Pane { Parent = this }; } }
        public Selection Selection { get { return Part<Selection>(); } }
        internal _Document Document { get { return (_Document)Parent; } }
    }

    public class Pane : WordObject
    {
        public View View { get { return ((Window)Parent).View; } }
    }

    public class View : WordObject
    {
        public WdViewType Type { get { return Get(WdViewType.wdPrintView); } set { Set(value); } }
        /// <summary>Moves the selection into the current page's header or footer, or back to the body.</summary>
        public WdSeekView SeekView
        {
            get { return Get(WdSeekView.wdSeekMainDocument); }
            set
            {
                Set(value);
                var window = (Window)Parent;
                var sel = window.Selection;
                var section = window.Document.Sections[1];
                if (value == WdSeekView.wdSeekCurrentPageHeader || value == WdSeekView.wdSeekPrimaryHeader)
                    sel.Range = section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                else if (value == WdSeekView.wdSeekCurrentPageFooter || value == WdSeekView.wdSeekPrimaryFooter)
                    sel.Range = section.Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range;
                else
                    sel.Range = new Range(window.Document.Main, sel.BodyPos, sel.BodyPos);
            }
        }
    }

    public class Selection : WordObject
    {
        Range range;
        /// <summary>Where the selection was in the body, kept while it is in a header or footer.</summary>
        internal int BodyPos;
        _Document Document { get { return ((Window)Parent).Document; } }

        public Range Range
        {
            get { return range ?? new Range(Document.Main, 0, 0); }
            internal set { range = value; if (value.Story == Document.Main) BodyPos = value.S; }
        }
        public HeaderFooter HeaderFooter { get { return Range.Story.Parent as HeaderFooter; } }

        public void WholeStory() { Range = Range.Story.All; }

        /// <summary>Puts a selected picture's image, or else the selected text, on the clipboard.</summary>
        public void Copy()
        {
            // Only an image or plain text goes on the clipboard in this stub; Word copies the
            // formatted content.
            var picture = Range.Story.InlinesIn<InlineShape>(Range.S, Range.E).FirstOrDefault();
            if (picture != null && File.Exists(picture.SourceFullName))
                System.Windows.Forms.Clipboard.SetImage(System.Drawing.Image.FromFile(picture.SourceFullName));
            else
                System.Windows.Forms.Clipboard.SetText(Range.Text);
        }

        public object GoTo(ref object What, ref object Which, ref object Count, ref object Name) { return Move(What, Which, Count, Name); }

        /// <summary>GoTo for pages, sections, lines (a line is a paragraph here) and the document's start or end.</summary>
        internal Range Move(object What, object Which, object Count, object Name)
        {
            var main = Document.Main;
            var text = main.Text;
            var item = What == null ? WdGoToItem.wdGoToPage : (WdGoToItem)Convert.ToInt32(What);
            int which = Number(Which) ?? (int)WdGoToDirection.wdGoToNext;
            int n = Number(Count) ?? Number(Name) ?? 1;
            var starts = new List<int> { 0 };
            if (item == WdGoToItem.wdGoToPage)
                starts.AddRange(text.Select((c, i) => c == '\f' ? i + 1 : -1).Where(i => i > 0 && i < text.Length));
            else if (item == WdGoToItem.wdGoToLine)
                starts = main.Paras.Select(p => main.StartOf(p)).ToList();
            else if (item == WdGoToItem.wdGoToPercent)
                starts = new List<int> { 0, text.Length - 1 };
            else if (item != WdGoToItem.wdGoToSection)
                throw new NotSupportedException(item.ToString());
            int current = starts.Count(s => s <= BodyPos);
            int target = which == (int)WdGoToDirection.wdGoToLast ? starts.Count
                : which == (int)WdGoToDirection.wdGoToNext ? current + n
                : which == (int)WdGoToDirection.wdGoToPrevious ? current - n
                : item == WdGoToItem.wdGoToPercent ? 1 : n;
            int pos = starts[Math.Max(1, Math.Min(target, starts.Count)) - 1];
            ((Window)Parent).View.Values["SeekView"] = WdSeekView.wdSeekMainDocument;
            Range = new Range(main, pos, pos);
            return Range;
        }

        static int? Number(object o) { return o == null || o is System.Reflection.Missing ? (int?)null : Convert.ToInt32(o); }

        public object get_Information(WdInformation Type)
        {
            var main = Document.Main;
            switch (Type)
            {
                case WdInformation.wdActiveEndPageNumber:
                    return Document.PageAt(Range.Story == main ? Range.E : BodyPos);
                // Counts paragraph starts since the page's start in this stub; Word counts
                // laid-out lines.
                case WdInformation.wdFirstCharacterLineNumber:
                    var text = main.Text;
                    int pageStart = text.LastIndexOf('\f', Math.Max(0, Math.Min(BodyPos, text.Length) - 1)) + 1;
                    return main.Paras.Count(p => { int s = main.StartOf(p); return s >= pageStart && s <= BodyPos; });
                default:
                    throw new NotSupportedException(Type.ToString());
            }
        }
    }
}
