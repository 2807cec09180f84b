// Stand-in for Word's object model (Microsoft.Office.Interop.Word): what stands in the text as a run
// of its own (fields, notes' reference marks, hyperlinks, content controls), tables of contents and
// mail merge fields. Each keeps what is set.
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Something kept in the text as a run of its own; its range is that run.</summary>
    public abstract class TextObject : WordObject
    {
        internal Range Own { get { return ((Story)Parent.Parent.Parent).RangeOf(this); } }
    }

    public class Field : TextObject
    {
        public WdFieldType Type { get { return Get(WdFieldType.wdFieldEmpty); } set { Set(value); } }
        /// <summary>
        /// The code is kept in a story of its own here. In Word it sits in the document text, ahead
        /// of the result.
        /// </summary>
        public Range Code { get { return Part<Story>("Code").All; } }
        public Range Result { get { return Own; } }
    }

    public class Fields : WordCollection<Field>
    {
        public Field this[int Index] { get { return At(Index); } }

        /// <summary>A field in the text at the start of the range: its code, and its result as its text.</summary>
        internal static Field Insert(Range at, WdFieldType type, string code, string result)
        {
            var field = new Field { Type = type };
            field.Code.Text = code;
            var run = new Run();
            run.Values["Inline"] = field;
            field.Parent = run;
            at.Story.Edit(at.S, at.S, result, run);
            return field;
        }
    }

    public class Footnote : TextObject
    {
        public Range Range { get { return Part<Story>("Story").All; } }
        public Range Reference { get { return Own; } }
    }

    public class Endnote : TextObject
    {
        public Range Range { get { return Part<Story>("Story").All; } }
        public Range Reference { get { return Own; } }
    }

    public class Footnotes : WordCollection<Footnote>
    {
        public Footnote this[int Index] { get { return At(Index); } }
        public WdFootnoteLocation Location { get { return Get(WdFootnoteLocation.wdBottomOfPage); } set { Set(value); } }
        public WdNumberingRule NumberingRule { get { return Get(WdNumberingRule.wdRestartContinuous); } set { Set(value); } }
        public WdNoteNumberStyle NumberStyle { get { return Get(WdNoteNumberStyle.wdNoteNumberStyleArabic); } set { Set(value); } }
        public int StartingNumber { get { return Get(1); } set { Set(value); } }
    }

    public class Endnotes : WordCollection<Endnote>
    {
        public Endnote this[int Index] { get { return At(Index); } }
        public WdEndnoteLocation Location { get { return Get(WdEndnoteLocation.wdEndOfDocument); } set { Set(value); } }
        public WdNumberingRule NumberingRule { get { return Get(WdNumberingRule.wdRestartContinuous); } set { Set(value); } }
        public WdNoteNumberStyle NumberStyle { get { return Get(WdNoteNumberStyle.wdNoteNumberStyleLowercaseRoman); } set { Set(value); } }
        public int StartingNumber { get { return Get(1); } set { Set(value); } }
    }

    public class Hyperlink : TextObject
    {
        public string Address { get { return Get(""); } set { Set(value); } }
        public string ScreenTip { get { return Get(""); } set { Set(value); } }
    }

    /// <summary>
    /// This stub has no indexer, unlike Word's Hyperlinks, whose Item picks a hyperlink by number.
    /// </summary>
    public class Hyperlinks : WordCollection<Hyperlink>
    {
    }

    public class ContentControl : TextObject
    {
        public string Title { get { return Get(""); } set { Set(value); } }
        public WdContentControlType Type { get { return Get(WdContentControlType.wdContentControlRichText); } set { Set(value); } }
        public Range Range { get { return Own; } }
    }

    public class ContentControls : WordCollection<ContentControl>
    {
    }

    public class TableOfContents : WordObject
    {
        public Range Range { get { return Part<Story>("Story").All; } }
        public bool IncludePageNumbers { get { return Get(true); } set { Set(value); } }
        public bool RightAlignPageNumbers { get { return Get(true); } set { Set(value); } }
        public int LowerHeadingLevel { get { return Get(3); } set { Set(value); } }
        public WdTabLeader TabLeader { get { return Get(WdTabLeader.wdTabLeaderDots); } set { Set(value); } }
    }

    public class TablesOfContents : WordCollection<TableOfContents>
    {
        public TableOfContents this[int Index] { get { return At(Index); } }
        public WdTocFormat Format { get { return Get(WdTocFormat.wdTocTemplate); } set { Set(value); } }
    }

    public class MailMerge : WordObject
    {
        public MailMergeFields Fields { get { return Part<MailMergeFields>(); } }
    }

    public class MailMergeFields : WordCollection<MailMergeField>
    {
    }

    public class MailMergeField : WordObject
    {
        public Range Code { get { return Part<Story>("Code").All; } }
    }
}
