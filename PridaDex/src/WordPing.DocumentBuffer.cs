/*
 * Opens the Word files named by grading rules, keeps each open Document keyed by its upper-cased
 * path, and prebuilds per-document paragraph lookups that the checking methods read.
 * InitliazeBuffer walks the rules, or their sub-rules, through BuildBufferItem, which opens the
 * file via Document and registers empty keys: exact paragraph texts, substrings, or 1-based
 * paragraph numbers. It then scans each document's paragraphs once to fill those keys. Check
 * methods return an empty string on pass, the rule's ErrorInfo on failure, and the exception
 * message if a step throws. CheckFolder and CheckRule are precondition gates that record error
 * text and return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using static PridaDex.DratetraWordHelper;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// Failure text for display; some paths replace the whole builder, which discards earlier
        /// text, while m_GradingMessage is only ever appended to.
        /// </summary>
        private StringBuilder m_showError { get; set; } = new StringBuilder();
        private StringBuilder m_GradingMessage { get; set; } = new StringBuilder();
        private string m_TestPath { get; set; } = "";
        private string m_SplitStr { get; set; } = "\n";
        /// <summary>
        /// Per document, the exact paragraph text without its "\r" mark, mapped to every paragraph
        /// whose text equals it.
        /// </summary>
        private IDictionary<Microsoft.Office.Interop.Word.Document, IDictionary<string, IList<Paragraph>>> ParagrapStringMapping { get; set; }
            = new Dictionary<Microsoft.Office.Interop.Word.Document, IDictionary<string, IList<Paragraph>>>();
        /// <summary>
        /// Per document, a 1-based paragraph number mapped to its Paragraph; values stay null until
        /// InitliazeBuffer fills them, and out-of-range numbers are removed there.
        /// </summary>
        private IDictionary<Microsoft.Office.Interop.Word.Document, IDictionary<int, Paragraph>> ParagrapNumMapping { get; set; }
            = new Dictionary<Microsoft.Office.Interop.Word.Document, IDictionary<int, Paragraph>>();
        /// <summary>
        /// Per document, a substring mapped to each paragraph containing it and the index of its
        /// first occurrence in that paragraph's text.
        /// </summary>
        private IDictionary<Microsoft.Office.Interop.Word.Document, IDictionary<string, IDictionary<Paragraph, int>>> ParagrapSubstringMapping { get; set; }
            = new Dictionary<Microsoft.Office.Interop.Word.Document, IDictionary<string, IDictionary<Paragraph, int>>>();
        private List<string> ExtFiles { get; set; } = new List<string>();

        /// <summary>
        /// Keyed by the upper-cased file name, so two paths that differ only in letter case share
        /// one opened document.
        /// </summary>
        public Dictionary<string, Microsoft.Office.Interop.Word.Document> WordDocuments { get; set; } = new Dictionary<string, Microsoft.Office.Interop.Word.Document>();

        private bool CheckFolder()
        {
            // An empty or missing folder fails; otherwise TestPath is made to end in a backslash.
            if (TestPath == "" || !Directory.Exists(TestPath))
            {
                m_showError.Append("被评分文件所在的文件夹不存在, 路径：").Append(TestPath);
                m_GradingMessage.Append("被评分文件所在的文件夹不存在, 路径：" + TestPath);
                return false;
            }
            else if (TestPath.EndsWith("\\") == false)
            {
                TestPath += "\\";
            }

            // Reached only after the folder check passes, so a null AnsCont is reported only for
            // an existing folder.
            if (AnsCont == null)
            {
                m_showError = new StringBuilder("约定个数为 0");
                m_GradingMessage.Append("约定个数为 0");
                return false;
            }

            return true;
        }

        private bool CheckRule(ICollection<Appointer> appoint)
        {
            // LastError takes priority, so an empty rule list is reported only when no earlier
            // error is pending.
            if (LastError != "")
            {
                m_showError = new StringBuilder(LastError);
                m_GradingMessage.Append(LastError);
                return false;
            }
            else if (appoint.Count == 0)
            {
                m_showError = new StringBuilder("约定个数为 0");
                m_GradingMessage.Append("约定个数为 0");
                return false;
            }

            return true;
        }

        private Microsoft.Office.Interop.Word.Document Document(Appointer vApt)
        {
            dynamic app = WordApp;
            Microsoft.Office.Interop.Word.Document doc = null;
            // Returns the cached document for a known path; otherwise opens it once and registers
            // empty lookups for it.
            if (!WordDocuments.ContainsKey(vApt.FileName.ToString().ToUpper()))
            {
                FileInfo fi = new FileInfo(vApt.FileName.ToString());
                // Missing files, other extensions and files in use yield null, and nothing is
                // cached, so a later call tries again.
                if (!fi.Exists || (fi.Extension.ToUpper() != FileExtension && fi.Extension.ToUpper() != FileExtensionX) || IsFileInUse(vApt.FileName.ToString()))
                {
                    return null;
                }
                // Word alerts are turned off before opening so no dialog blocks the automation.
                app.DisplayAlerts = WdAlertLevel.wdAlertsNone;
                doc = (Microsoft.Office.Interop.Word.Document)app.Documents.Open(FileName: vApt.FileName, ConfirmConversions: false, AddToRecentFiles: false, Revert: false, NoEncodingDialog: false);
                WordDocuments.Add(vApt.FileName.ToString().ToUpper(), doc);
                // Every opened document gets an entry in all three mappings, so BuildBufferItem
                // and InitliazeBuffer can index them without checking.
                ParagrapStringMapping.Add(doc, new Dictionary<string, IList<Paragraph>>());
                ParagrapNumMapping.Add(doc, new Dictionary<int, Paragraph>());
                ParagrapSubstringMapping.Add(doc, new Dictionary<string, IDictionary<Paragraph, int>>());
            }
            else
            {
                 doc = WordDocuments[vApt.FileName.ToString().ToUpper()];
            }
            return doc;
        }
        /// <summary>
        /// Checks that two texts appear in the document either on both sides of a paragraph break
        /// or directly joined, according to the mode in Attributes[0].
        /// </summary>
        private static string SetPara(Microsoft.Office.Interop.Word.Document wordDoc, Appointer vApt)
        {
            try
            {
                dynamic doc = wordDoc;
                string str1 = vApt.Attributes[0];
                string str2 = vApt.AdditionalAttributes[0];
                string str3 = vApt.AdditionalAttributes[1];
                // Activating and selecting the whole story moves the document's selection; the
                // range text marks paragraph ends with "\r".
                doc.Activate();
                doc.Application.Selection.WholeStory();
                string withLocalLineCarriage = doc.Application.Selection.Range.Text;
                string str = "";

                // With Attributes "1", "Hello", "World" it searches for "Hello\rWorld", meaning
                // one paragraph ends with Hello and the next starts with World; mode "2" searches
                // for "HelloWorld"; any other mode fails.
                if (str1 == "1")
                    str = str2 + "\r" + str3;
                else if (str1 == "2")
                    str = str2 + str3;
                else
                    return vApt.ErrorInfo;

                if (withLocalLineCarriage.IndexOf(str) > -1)
                    return "";
                else
                    return vApt.ErrorInfo;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Checks the column layout of a paragraph, or of the whole document, against the expected
        /// spacing; Attributes[3], when present, picks the 1-based column.
        /// </summary>
        public string CoteBreak(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string flag = vApt.Attributes[2];
                string difference = vApt.Attributes[1];
                string buchang = vApt.Attributes[0];
                int serial = 1;
                if (vApt.Attributes.Count > 3)
                {
                    serial = int.Parse(vApt.Attributes[3]);
                }

                bool blank = false;
                // The paragraph spec in Attributes[2] is parsed by GetNumByString; if it sets
                // blank, the rule fails.
                List<int> paragraphNo = GetNumByString(flag, WordDoc.Paragraphs.Count, ref blank);

                if (blank == true)
                {
                    return vApt.ErrorInfo;
                }

                // A leading 0 from the spec selects the whole document content instead of one
                // paragraph.
                Microsoft.Office.Interop.Word.Range cont = paragraphNo[0] == 0 ? WordDoc.Content : WordDoc.Paragraphs[paragraphNo[0]].Range;
                string strText = cont.Text;
                float FontSize = cont.Font.Size;

                Microsoft.Office.Interop.Word.TextColumns cols = cont.PageSetup.TextColumns;

                // A column number beyond the column count fails, and so does a single-column
                // layout.
                if (serial > cols.Count)
                {
                    return vApt.ErrorInfo;
                }
                else if (cols.Count == 1)
                {
                    return vApt.ErrorInfo;
                }

                Microsoft.Office.Interop.Word.TextColumn col = cols[serial];

                // A value of "1" means evenly spaced columns are required; this check returns
                // before any spacing comparison.
                if (buchang == "1")
                {
                    if (cols.EvenlySpaced == 0)
                    {
                        return vApt.ErrorInfo;
                    }

                    return "";
                }

                Microsoft.Office.Interop.Word.Font font = (cont.Style as Style).Font;

                // Mode "1" compares characters per line after removing the 字符 unit, so "38字符" must
                // equal 38; an empty value skips the check.
                if (difference == "1")
                {
                    if (buchang != "" &&
                        cont.PageSetup.CharsLine != float.Parse(buchang.Replace("字符", "")))
                    {
                        return vApt.ErrorInfo;
                    }
                    return "";
                }

                // Mode "2" compares the spacing after the first column with the expected value
                // through CompareNumber, using the range's style font.
                if (difference == "2")
                {
                    if (buchang != "" &&
                        !CompareNumber(WordDoc.Application, cols[1].SpaceAfter, buchang, font))
                    {
                        return vApt.ErrorInfo;
                    }
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            // Any mode other than "1" or "2" passes.
            return "";
        }

        /// <summary>
        /// Passes only when at least one paragraph matched the text in Attributes[0] and all
        /// matched paragraphs carry the local style name in Attributes[1].
        /// </summary>
        public string ListLevels(Microsoft.Office.Interop.Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                string key = vApt.Attributes[0];
                string style = vApt.Attributes[1];
                // Relies on InitliazeBuffer having registered and filled this key; if it did not,
                // the KeyNotFoundException message is returned.
                if(0 == ParagrapStringMapping[WordDoc][key].Count)
                {
                    return vApt.ErrorInfo;
                }
                var default_ = true;
                // The loop checks every paragraph, and one mismatch is enough to fail.
                foreach (var paragraph in ParagrapStringMapping[WordDoc][key])
                {
                    if(((Style)paragraph.Style).NameLocal != style)
                    {
                        default_ = false;
                    }
                }
                return default_ ? "" : vApt.ErrorInfo;
            } catch(Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Registers the lookup keys that one rule will need, chosen by the rule name; values are
        /// filled later by InitliazeBuffer.
        /// </summary>
        private void BuildBufferItem(Appointer vApt)
        {
            Microsoft.Office.Interop.Word.Document currentDocument = Document(vApt);
            // A file that cannot be opened registers nothing, and its rules later read no buffer.
            if (currentDocument == null)
                return;
            switch (vApt.Name.ToUpper())
            {
                case "LISTLEVELS":
                    string key = vApt.Attributes[0];
                    // Duplicate keys from several rules are registered once.
                    if (ParagrapStringMapping[currentDocument].ContainsKey(key))
                        break;
                    ParagrapStringMapping[currentDocument].Add(key, new List<Paragraph>());
                    break;
                case "FINDWORDSTR":
                    bool invalid = false;
                    // Paragraph number 0 means the whole document and is never buffered.
                    foreach (int num in GetNumByString(vApt.Attributes[0], currentDocument.Paragraphs.Count, ref invalid))
                        if (num != 0 && !ParagrapNumMapping[currentDocument].ContainsKey(num))
                            ParagrapNumMapping[currentDocument].Add(num, null);
                    break;
                case "INPUTTEXT":
                case "TEXTFORMAT":
                    // Attributes[1] must be a plain integer; int.Parse throws out of this method
                    // otherwise.
                    int serial = int.Parse(vApt.Attributes[1]);
                    if(ParagrapNumMapping[currentDocument].ContainsKey(serial) || serial == 0)
                        break;
                    ParagrapNumMapping[currentDocument].Add(serial, null);
                    break;
                case "COTEBREAK":
                    // The COTEBREAK spec is parsed as a single integer here, so a non-integer
                    // value throws out of this method.
                    int index = int.Parse(vApt.Attributes[2]);
                    if (ParagrapNumMapping[currentDocument].ContainsKey(index) || index == 0)
                        break;
                    ParagrapNumMapping[currentDocument].Add(index, null);
                    break;
                case "PARAFORMAT":
                case "DELIMITERTYPE":
                case "TEXTCHARACTER":
                case "SETCHAR":
                    int no;
                    // A numeric Attributes[0] is a paragraph number; any other text is buffered as
                    // a substring to search for.
                    if (int.TryParse(vApt.Attributes[0], out no))
                    {
                        if (no != 0 && !ParagrapNumMapping[currentDocument].ContainsKey(no))
                            ParagrapNumMapping[currentDocument].Add(no, null);
                    }
                    else
                    {
                        string subkey = vApt.Attributes[0];
                        if(!ParagrapSubstringMapping[currentDocument].ContainsKey(subkey))
                            ParagrapSubstringMapping[currentDocument].Add(subkey, new Dictionary<Paragraph, int>());
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds all keys first, then fills every opened document's lookups in a single pass over
        /// its paragraphs.
        /// </summary>
        private void InitliazeBuffer(IList<Appointer> appoints)
        {
            foreach (var appoint in appoints)
            {
                // A rule with sub-rules is buffered only through those sub-rules, not through
                // itself.
                if (appoint.SubAppointers.Count > 0)
                {
                    foreach (var subappoint in appoint.SubAppointers) BuildBufferItem(subappoint);
                }
                else
                {
                    BuildBufferItem(appoint);
                }
            }

            // Every opened document is present here because Document registers it in all three
            // mappings together.
            foreach (var doc in ParagrapStringMapping.Keys)
            {
                // Paragraphs are read into a list once, so index i corresponds to paragraph number
                // i + 1.
                var paragraphs = doc.Paragraphs.OfType<Paragraph>().ToList();
                for (int i = 0; i < paragraphs.Count && ParagrapStringMapping.Count + ParagrapSubstringMapping.Count > 0; i++)
                {
                    var p = paragraphs[i];
                    foreach (var key in ParagrapStringMapping[doc].Keys)
                    {
                        // Paragraph text ends with "\r", so "Title\r" matches the key "Title".
                        if (p.Range.Text.Replace("\r", "") == key)
                        {
                            ParagrapStringMapping[doc][key].Add(p);
                        }
                    }
                    var text = GetParagraphText(p);
                    foreach (var key in ParagrapSubstringMapping[doc].Keys)
                    {
                        // Only the first occurrence is stored; a paragraph without the substring
                        // gets no entry.
                        var index = text.IndexOf(key);
                        if (index >= 0)
                        {
                            ParagrapSubstringMapping[doc][key].Add(p, index);
                        }
                    }
                }
                // Keys are copied with ToList because the loop writes to and removes from the same
                // dictionary.
                foreach (var key in ParagrapNumMapping[doc].Keys.ToList())
                {
                    // With 10 paragraphs, key 3 maps to paragraphs[2], while key 12 is removed.
                    if (key > 0 && key <= paragraphs.Count)
                    {
                        ParagrapNumMapping[doc][key] = paragraphs[key - 1];
                    }
                    else
                    {
                        ParagrapNumMapping[doc].Remove(key);
                    }
                }
            }
        }
    }

}
