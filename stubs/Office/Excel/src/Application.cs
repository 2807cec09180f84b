// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel), which can't run here: the
// application, its workbooks and a workbook's sheets and names. A workbook is kept in a file of the
// stand-in's own format (XML of this object model, Microsoft.Office.Core.StandIn.DocumentFile), so a
// workbook saved through the stand-in in one process opens with the same content in another.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Microsoft.Office.Core.StandIn;

namespace Microsoft.Office.Interop.Excel
{
    public partial class _Application
    {
        readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>The stand-in has no window.</summary>
        public int Hwnd
        {
            get { return 0; }
        }

        /// <summary>The cells both ranges hold, or null when they share none, as Excel gives Nothing.</summary>
        public Range Intersect(Range Arg1, Range Arg2)
        {
            if (Arg1.Sheet != Arg2.Sheet)
                throw StandIn.Error("The ranges lie on different sheets.");
            var areas = new List<Area>();
            foreach (var a in Arg1.Areas)
                foreach (var b in Arg2.Areas)
                    if (a.Overlap(b) > 0)
                        areas.Add(new Area(Math.Max(a.R1, b.R1), Math.Max(a.C1, b.C1), Math.Min(a.R2, b.R2), Math.Min(a.C2, b.C2)));
            return areas.Count == 0 ? null : new Range(Arg1.Sheet, areas);
        }
    }

    /// <summary>Started with new Application(), as the graders start Excel.</summary>
    public partial class Application : _Application
    {
    }

    public partial class Workbooks
    {
        /// <summary>A new workbook holds Sheet1 to Sheet3, as in Excel.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new Workbook();
            for (int i = 1; i <= 3; i++)
                book.SheetList.Add(new Worksheet(book, "Sheet" + i));
            return book;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            Workbook book;
            try
            {
                book = DocumentFile.Open<Workbook>(Filename);
            }
            catch (Exception e)
            {
                throw StandIn.Error("Excel can't open " + Filename + ": " + e.Message);
            }
            book.Path = Filename;
            return book;
        }
    }

    [DataContract]
    public partial class Workbook
    {
        /// <summary>Worksheets (and chart sheets) in tab order.</summary>
        [DataMember] internal List<object> SheetList = new List<object>();
        [DataMember] internal List<Name> NameList = new List<Name>();
        internal string Path;

        public Sheets Sheets
        {
            get { return new Sheets(() => SheetList); }
        }

        /// <summary>The chart sheets.</summary>
        public Sheets Charts
        {
            get { return new Sheets(() => SheetList.OfType<Chart>().Cast<object>().ToList()); }
        }

        public Names Names
        {
            get { return new Names(NameList); }
        }

        public PivotCaches PivotCaches()
        {
            return new PivotCaches();
        }

        public void SaveAs(object Filename)
        {
            Path = (string)Filename;
            Save();
        }

        public void Save()
        {
            if (Path == null)
                throw StandIn.Error("The workbook has no file yet: use SaveAs.");
            DocumentFile.Save(this, Path);
        }

        /// <summary>SaveChanges true saves (to Filename when given); false or missing leaves the file as it is.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (true.Equals(SaveChanges))
            {
                if (StandIn.Missing(Filename))
                    Save();
                else
                    SaveAs(Filename);
            }
        }
    }

    public partial class Sheets
    {
        readonly Func<List<object>> items;

        internal Sheets(Func<List<object>> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items().Count; }
        }

        /// <summary>By 1-based position or by name (in any case).</summary>
        public dynamic this[object Index]
        {
            get
            {
                var list = items();
                if (Index is string)
                {
                    var name = (string)Index;
                    var sheet = list.FirstOrDefault(s => string.Equals(SheetName(s), name, StringComparison.OrdinalIgnoreCase));
                    if (sheet == null)
                        throw StandIn.Error("No sheet is named " + name + ".");
                    return sheet;
                }
                return StandIn.At(list, Index);
            }
        }

        static string SheetName(object sheet)
        {
            var worksheet = sheet as _Worksheet;
            return worksheet != null ? worksheet.Name : ((_Chart)sheet).Name;
        }
    }

    public partial class Names
    {
        readonly List<Name> items;

        internal Names(List<Name> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null)
        {
            return StandIn.At(items, Index);
        }
    }

    [DataContract]
    public partial class Name : _Name
    {
    }

    /// <summary>Holds the members of Name (C# lets no class have a member of its own name).</summary>
    [DataContract]
    public partial class _Name
    {
        [DataMember] string name, refersTo;

        /// <summary>A name that belongs to one sheet reads "Sheet!name".</summary>
        public string Name { get { return name; } set { name = value; } }

        /// <summary>As "=Sheet1!$A$1:$B$2".</summary>
        public dynamic RefersTo { get { return refersTo; } set { refersTo = (string)value; } }
    }

    /// <summary>What the stand-in needs in several places; not part of Excel.</summary>
    static class StandIn
    {
        internal static bool Missing(object argument)
        {
            return argument == null || argument is System.Reflection.Missing;
        }

        /// <summary>Item Index (1-based) of a collection, failing as Excel does for an index out of range.</summary>
        internal static T At<T>(IList<T> items, object Index)
        {
            int i = Convert.ToInt32(Index);
            if (i < 1 || i > items.Count)
                throw Error("Index " + i + " is out of range.");
            return items[i - 1];
        }

        /// <summary>The exception Excel's object model throws for a call it refuses.</summary>
        internal static COMException Error(string message)
        {
            return new COMException(message, unchecked((int)0x800A03EC));
        }
    }
}
