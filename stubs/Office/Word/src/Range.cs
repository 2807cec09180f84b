// Stand-in for Word's object model (Microsoft.Office.Interop.Word): text. A story (the document body,
// a header, a cell, a text frame, a note, a field code) is a list of paragraphs, each a list of runs
// of one font; a Range is a span of a story's characters, paragraph marks ("\r") included.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Characters of one font; a run holding an inline object (field, picture, note, link, content control) stays whole.</summary>
    public class Run : WordObject
    {
        public string Text { get { return Get(""); } set { Set(value); } }
        public Font Font { get { return Part<Font>(); } }
        internal WordObject Inline { get { object v; return Values.TryGetValue("Inline", out v) ? (WordObject)v : null; } }
    }

    public class Story : WordObject
    {
        internal List<Paragraph> Paras
        {
            get
            {
                var l = List<Paragraph>("Paragraphs");
                if (l.Count == 0) Adopt(l, new Paragraph());
                return l;
            }
        }
        internal string Text { get { return string.Concat(Paras.Select(p => p.RunText + "\r")); } }
        internal int StartOf(Paragraph p) { return Paras.TakeWhile(x => x != p).Sum(x => x.RunText.Length + 1); }
        internal Range All { get { return new Range(this, 0, Text.Length); } }
        public WdTextOrientation Orientation { get { return Get(WdTextOrientation.wdTextOrientationHorizontal); } set { Set(value); } }

        struct Atom { public char C; public Run Run; public Paragraph Mark; }

        List<Atom> Atoms()
        {
            var atoms = new List<Atom>();
            foreach (var p in Paras)
            {
                foreach (var r in p.Runs) atoms.AddRange(r.Text.Select(c => new Atom { C = c, Run = r }));
                atoms.Add(new Atom { C = '\r', Mark = p });
            }
            return atoms;
        }

        void Rebuild(List<Atom> atoms)
        {
            var paras = new List<Paragraph>();
            var runs = new List<Run>();
            var seen = new HashSet<Run>();
            for (int i = 0; i < atoms.Count;)
            {
                if (atoms[i].Mark != null)
                {
                    atoms[i].Mark.Values["Runs"] = runs;
                    runs.ForEach(r => r.Parent = atoms[i].Mark);
                    atoms[i].Mark.Parent = this;
                    paras.Add(atoms[i].Mark);
                    runs = new List<Run>();
                    i++;
                    continue;
                }
                int j = i;
                var text = new StringBuilder();
                while (j < atoms.Count && atoms[j].Mark == null && atoms[j].Run == atoms[i].Run) text.Append(atoms[j++].C);
                var run = seen.Add(atoms[i].Run) ? atoms[i].Run : atoms[i].Run.Clone<Run>();
                run.Text = text.ToString();
                runs.Add(run);
                i = j;
            }
            Values["Paragraphs"] = paras;
        }

        /// <summary>Replaces characters start..end with text; new text takes the font at start, "\r" starts a paragraph.</summary>
        internal void Edit(int start, int end, string text, Run inline = null)
        {
            var atoms = Atoms();
            end = Math.Min(end, atoms.Count - 1);
            start = Math.Min(start, end);
            var at = atoms[start].Mark ?? Paras.First(p => p.Runs.Contains(atoms[start].Run));
            var like = atoms.Take(start + 1).Reverse().Where(a => a.Run != null && a.Run.Inline == null).Select(a => a.Run).FirstOrDefault();
            var run = inline ?? new Run();
            if (!run.Values.ContainsKey("Font")) run.Values["Font"] = like != null ? like.Font.Clone<Font>() : at.Mark.Clone<Font>();
            var added = text.Select(c => c == '\r' ? new Atom { C = c, Mark = NewParagraphLike(at) } : new Atom { C = c, Run = run });
            atoms.RemoveRange(start, end - start);
            atoms.InsertRange(start, added);
            Rebuild(atoms);
        }

        static Paragraph NewParagraphLike(Paragraph p)
        {
            var n = new Paragraph();
            n.Values["Format"] = p.Format.Clone<ParagraphFormat>();
            n.Values["Mark"] = p.Mark.Clone<Font>();
            object style;
            if (p.Values.TryGetValue("Style", out style)) n.Values["Style"] = style;
            return n;
        }

        /// <summary>Gives the characters start..end runs of their own, so a font set on them stays on them.</summary>
        internal List<Run> RunsIn(int start, int end, bool split)
        {
            var atoms = Atoms();
            if (split)
            {
                var copies = new Dictionary<Run, Run>();
                for (int i = start; i < end && i < atoms.Count; i++)
                {
                    var r = atoms[i].Run;
                    if (r == null || r.Inline != null) continue;
                    if (!copies.ContainsKey(r)) copies[r] = r.Clone<Run>();
                    atoms[i] = new Atom { C = atoms[i].C, Run = copies[r] };
                }
                Rebuild(atoms);
            }
            return atoms.Skip(start).Take(end - start).Where(a => a.Run != null).Select(a => a.Run).Distinct().ToList();
        }

        internal IEnumerable<T> InlinesIn<T>(int start, int end) where T : WordObject
        {
            int pos = 0;
            foreach (var p in Paras)
            {
                foreach (var r in p.Runs)
                {
                    if (r.Inline is T && pos < Math.Max(end, start + 1) && pos + r.Text.Length > start) yield return (T)r.Inline;
                    pos += r.Text.Length;
                }
                pos++;
            }
        }

        internal Range RangeOf(WordObject inline)
        {
            var run = (Run)inline.Parent;
            var p = (Paragraph)run.Parent;
            int s = StartOf(p) + p.Runs.TakeWhile(r => r != run).Sum(r => r.Text.Length);
            return new Range(this, s, s + run.Text.Length);
        }
    }

    public class Paragraph : WordObject
    {
        internal List<Run> Runs { get { return List<Run>("Runs"); } }
        internal string RunText { get { return string.Concat(Runs.Select(r => r.Text)); } }
        internal Story Story { get { return (Story)Parent; } }
        /// <summary>The font of the paragraph mark, which text typed into an empty paragraph takes.</summary>
        internal Font Mark { get { return Part<Font>(); } }
        public ParagraphFormat Format { get { return Part<ParagraphFormat>(); } }
        public Range Range { get { int s = Story.StartOf(this); return new Range(Story, s, s + RunText.Length + 1); } }
        public object Style { get { return Styles.Find(this, Get<string>(null)); } set { Set(Styles.NameOf(value)); } }
        public DropCap DropCap { get { return Part<DropCap>(); } }
        public ListFormat ListFormat { get { return Part<ListFormat>(); } }
        public WdParagraphAlignment Alignment { get { return Format.Alignment; } set { Format.Alignment = value; } }
        public float FirstLineIndent { get { return Format.FirstLineIndent; } set { Format.FirstLineIndent = value; } }
        public float CharacterUnitFirstLineIndent { get { return Format.CharacterUnitFirstLineIndent; } set { Format.CharacterUnitFirstLineIndent = value; } }
        public WdLineSpacing LineSpacingRule { get { return Format.LineSpacingRule; } set { Format.LineSpacingRule = value; } }
        public float SpaceBefore { get { return Format.SpaceBefore; } set { Format.SpaceBefore = value; } }
        public float SpaceAfter { get { return Format.SpaceAfter; } set { Format.SpaceAfter = value; } }
        public WdOutlineLevel OutlineLevel { get { return Format.OutlineLevel; } set { Format.OutlineLevel = value; } }
    }

    public class Range : WordObject
    {
        internal readonly Story Story;
        internal int S, E;
        internal Table Table;

        internal Range(Story story, int start, int end) { Story = story; S = start; E = end; }

        /// <summary>The position of the range's first character in its story.</summary>
        public int Start { get { return S; } }

        internal _Document Document { get { return Story.Up<_Document>(); } }
        internal List<Paragraph> ParaList
        {
            get
            {
                int pos = 0;
                var l = new List<Paragraph>();
                foreach (var p in Story.Paras)
                {
                    int len = p.RunText.Length + 1;
                    if (pos < Math.Max(E, S + 1) && pos + len > S) l.Add(p);
                    pos += len;
                }
                return l;
            }
        }
        bool WholeParagraphs { get { var l = ParaList; return Story.StartOf(l[0]) == S && l.Last().Range.E == E; } }

        public string Text
        {
            get
            {
                if (Table != null) return string.Concat(Table.Rows.Items.Select(r => string.Concat(r.Cells.Items.Select(c => c.Range.Text)) + "\r\a"));
                var t = Story.Text;
                return t.Substring(S, Math.Min(E, t.Length) - S) + (E >= t.Length && Story.Parent is Cell ? "\a" : "");
            }
            set
            {
                // As in Word, the range then covers the new text (and the final paragraph mark it kept).
                int mark = E >= Story.Text.Length ? 1 : 0;
                Story.Edit(S, E, value ?? "");
                E = S + (value ?? "").Length + mark;
            }
        }
        public void Select() { var w = Document.ActiveWindow; w.Selection.Range = this; Document.Activate(); }

        public Paragraphs Paragraphs { get { return new Paragraphs { Source = () => ParaList } ; } }
        public Characters Characters { get { return new Characters { Source = () => Enumerable.Range(S, E - S).Select(i => new Range(Story, i, i + 1)).ToList() }; } }
        public Words Words { get { return new Words { Source = WordList }; } }
        public Font Font { get { return new Font { Over = w => RunsOrMarks(w) }; } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat { Over = w => ParaList.Select(p => (WordObject)p.Format).ToList() }; } }
        public Borders Borders { get { return WholeParagraphs ? ParagraphFormat.Borders : Font.Borders; } }
        public Shading Shading { get { return WholeParagraphs ? ParagraphFormat.Shading : Font.Shading; } }
        public ListFormat ListFormat { get { return ParaList[0].ListFormat; } }
        public object ListStyle { get { return ParaList[0].ListFormat.ListStyle; } }
        public object Style { get { return ParaList[0].Style; } set { ParaList.ForEach(p => p.Style = value); } }
        public PageSetup PageSetup { get { return (Story.Up<Section>() ?? Document.Sections[1]).PageSetup; } }
        public WdTextOrientation Orientation { get { return Story.Orientation; } set { Story.Orientation = value; } }
        public Cells Cells { get { return new Cells { Source = () => Table != null ? Table.Rows.Items.SelectMany(r => r.Cells.Items).ToList() : Story.Parent is Cell ? new List<Cell> { (Cell)Story.Parent } : new List<Cell>() }; } }
        public Fields Fields { get { return new Fields { Source = () => Story.InlinesIn<Field>(S, E).ToList(), Parent = Story }; } }
        public Footnotes Footnotes { get { return Document.Notes<Footnotes, Footnote>(S, E, Story); } }
        public Endnotes Endnotes { get { return Document.Notes<Endnotes, Endnote>(S, E, Story); } }
        public ContentControls ContentControls { get { return new ContentControls { Source = () => Story.InlinesIn<ContentControl>(S, E).ToList() }; } }

        /// <summary>The range's runs, as a flat XML package (the stand-in's own XML, not Word's).</summary>
        public string WordOpenXML
        {
            get
            {
                var body = new XElement("Range", Story.RunsIn(S, E, false).Select(r => r.ToXml()));
                return _Document.Package(body);
            }
        }

        IList<WordObject> RunsOrMarks(bool write)
        {
            var fonts = Story.RunsIn(S, E, write).Select(r => (WordObject)r.Font).ToList();
            var marks = ParaList.Where(p => { var m = p.Range.E - 1; return m >= S && m < Math.Max(E, S + 1); }).Select(p => (WordObject)p.Mark);
            return write ? fonts.Concat(marks).ToList() : fonts.Count > 0 ? fonts : marks.Take(1).ToList();
        }

        /// <summary>Words as Word counts them: a run of letters or digits with the spaces after it, or one other character.</summary>
        IList<Range> WordList()
        {
            var t = Text;
            var l = new List<Range>();
            for (int i = 0; i < t.Length && S + i < E;)
            {
                int j = i + 1;
                if (char.IsLetterOrDigit(t[i]) && t[i] < 0x2E80) while (j < t.Length && char.IsLetterOrDigit(t[j]) && t[j] < 0x2E80) j++;
                while (j < t.Length && t[j] == ' ') j++;
                l.Add(new Range(Story, S + i, Math.Min(S + j, E)));
                i = j;
            }
            return l;
        }
    }

    public class Paragraphs : WordCollection<Paragraph>
    {
        public Paragraph this[int Index] { get { return At(Index); } }
        public ParagraphFormat Format { get { return new ParagraphFormat { Over = w => Items.Select(p => (WordObject)p.Format).ToList() }; } }
        public WdParagraphAlignment Alignment { get { return Format.Alignment; } set { Format.Alignment = value; } }
        public WdOutlineLevel OutlineLevel { get { return Format.OutlineLevel; } set { Format.OutlineLevel = value; } }
        /// <summary>Adds a paragraph at the end of the story (as Word's Paragraphs.Add does without a range).</summary>
        public Paragraph Add(object Range = null)
        {
            var story = Items.Count > 0 ? Items[0].Story : ((Range)Range).Story;
            var end = story.Text.Length - 1;
            story.Edit(end, end, "\r");
            return story.Paras.Last();
        }
    }

    public class Characters : WordCollection<Range>
    {
        public Range this[int Index] { get { return At(Index); } }
    }

    public class Words : WordCollection<Range>
    {
        public Range this[int Index] { get { return At(Index); } }
    }
}
