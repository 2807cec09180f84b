/*
 * Grades a candidate's Word documents against rules parsed from answer text and returns a score.
 * Ping checks the folder, turns the non-blank answer lines into Appointer rules, validates them
 * and prepares buffers. It then sends each rule through ExecuteGrading, which dispatches by rule
 * name to a check that returns "" on pass or an error message. The weights of passing rules are
 * summed and scaled against the full score. FinalizeGrading always runs afterwards to close the
 * documents, quit Word and delete extra files. FindWordStr, CompareNumber and GetSmartNodesText
 * are helpers that count strings in paragraphs, compare measured values with target expressions,
 * and flatten SmartArt node text.
 */
using System;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using Microsoft.Office.Core;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Linq;
using System.Linq;
namespace PridaDex
{
    public partial class WordPing : IPing
    {
        #region Word公共函数

        /// <summary>
        /// Checks that a string occurs an exact number of times in the chosen paragraphs. It
        /// returns "" on pass, vApt.ErrorInfo on fail, or the exception message. Attributes[0] is
        /// the range and Attributes[1] the type, "0" or "1". Attributes[2] is the target string,
        /// optionally written as "first#second". For type 0, Attributes[3] holds the counts as "n"
        /// or "n#m". For type 1, Attributes[3] replaces the strings and Attributes[4] holds the
        /// counts.
        /// </summary>
        public string FindWordStr(Document WordDoc, Appointer vApt)
        {
            try
            {
                string Range = vApt.Attributes[0]; //查找定位

                string WordType = vApt.Attributes[1]; //元素类型
                string WordStr = vApt.Attributes[2];  //所查找字符串，做为取值另一个字符串用#分隔

                string WordStr1 = "";
                int WordStr_Num = 0;
                string WordStr2 = "";
                string WordStr2_1 = "";
                int WordStr_Num2 = 0;

                // The split is at the first '#' only: "abc#x#y" gives "abc" as the first string
                // and "x#y" as the second.
                if (!vApt.Attributes[2].Contains("#"))
                {
                    WordStr = vApt.Attributes[2];  //所查找字符串，做为取值另一个字符串用#分隔
                }
                else
                {
                    WordStr = vApt.Attributes[2].Substring(0, vApt.Attributes[2].IndexOf("#"));
                    WordStr2_1 = vApt.Attributes[2].Substring(vApt.Attributes[2].IndexOf("#") + 1);
                }
                if (WordType == "0")
                {
                    // The counts pair with the strings, so "3#2" expects 3 of the first string or
                    // 2 of the second. Non-numeric text makes Convert.ToInt32 throw, and the catch
                    // below returns its message as the failure.
                    if (!vApt.Attributes[3].Contains("#"))
                    {
                        WordStr_Num = Convert.ToInt32(vApt.Attributes[3]);
                    }
                    else
                    {
                        WordStr_Num = Convert.ToInt32(vApt.Attributes[3].Substring(0, vApt.Attributes[3].IndexOf("#")));
                        WordStr_Num2 = Convert.ToInt32(vApt.Attributes[3].Substring(vApt.Attributes[3].IndexOf("#") + 1));
                    }
                }
                else if (WordType == "1")
                {
                    // Type 1 overrides both strings from Attributes[2]. If Attributes[3] has no
                    // '#', the second string becomes "", so no fallback search is made.
                    WordStr1 = vApt.Attributes[3];
                    if (!vApt.Attributes[3].Contains("#"))
                    {
                        WordStr1 = vApt.Attributes[3];
                    }
                    else
                    {
                        WordStr1 = vApt.Attributes[3].Substring(0, vApt.Attributes[3].IndexOf("#"));
                        WordStr2 = vApt.Attributes[3].Substring(vApt.Attributes[3].IndexOf("#") + 1);
                    }
                    WordStr = WordStr1;
                    WordStr2_1 = WordStr2;
                    if (!vApt.Attributes[4].Contains("#"))
                    {
                        WordStr_Num = Convert.ToInt32(vApt.Attributes[4]);
                    }
                    else
                    {
                        WordStr_Num = Convert.ToInt32(vApt.Attributes[4].Substring(0, vApt.Attributes[4].IndexOf("#")));
                        WordStr_Num2 = Convert.ToInt32(vApt.Attributes[4].Substring(vApt.Attributes[4].IndexOf("#") + 1));
                    }

                }



                bool IsException = false;
                // The helper turns the range text into paragraph numbers within the document's
                // paragraph count. It sets IsException when the range cannot be used, and the rule
                // then fails.
                List<int> RangeList = DratetraWordHelper.GetNumByString(Range, WordDoc.Paragraphs.Count, ref IsException);
                if (IsException)
                {
                    return vApt.ErrorInfo;
                }
                int ItemStrCount = 0;
                int WordStrCount = WordStr_Num;
                string ItemStr = WordStr;
                // "^p" in any case stands for a paragraph mark, which Word's Range.Text gives as
                // "\r".
                if (ItemStr.ToUpper() == "^P")
                {
                    ItemStr = "\r";
                }

                // A 0 in the range list means the whole document. Occurrences are counted by
                // splitting: "a,b,c" split on "," gives 3 parts, so 2 non-overlapping occurrences.
                if (RangeList.Contains(0))
                {
                    ItemStrCount = WordDoc.Range(ref Missing, ref Missing).Text.Split(new string[] { ItemStr }, StringSplitOptions.None).Length - 1;
                }
                else
                {
                    foreach (int item in RangeList)
                    {
                        Paragraph tempParagrap;
                        // ParagrapNumMapping holds a per-document map from paragraph number to
                        // Paragraph. A number missing from the map fails the whole rule, even if
                        // other paragraphs were counted.
                        if (ParagrapNumMapping[WordDoc].TryGetValue(item, out tempParagrap))
                        {
                            string[] arr = tempParagrap.Range.Text.Split(new string[] { ItemStr }, StringSplitOptions.None);
                            ItemStrCount += arr.Length - 1;
                        }
                        else
                        {
                            return vApt.ErrorInfo;
                        }
                    }
                }
                // In both types, an exact match of the first string's count passes at once without
                // looking at the second string.
                if (WordType == "0")
                {
                    if (ItemStrCount == WordStrCount)
                    {
                        return "";
                    }
                }
                else if (WordType == "1")
                {
                    if (ItemStrCount == WordStrCount)
                    {
                        return ""; //如果第一个字符串已经满足
                    }
                }

                //下面查找第二个字符串WordStr2
                if (WordStr2_1 == "")
                {
                    return vApt.ErrorInfo;//没有其它要查找的第二个字符串了
                }
                // The second string is checked against the second count. If no "#m" count was
                // given, WordStr_Num2 stays 0, so the second string must then be absent to pass.
                ItemStrCount = 0;
                WordStrCount = WordStr_Num2;
                ItemStr = WordStr2_1;
                // The second count uses the whole document when the range list holds 0, and
                // otherwise walks RangeList paragraph by paragraph.
                if (RangeList.Contains(0))
                {
                    ItemStrCount = WordDoc.Range(ref Missing, ref Missing).Text.Split(new string[] { ItemStr }, StringSplitOptions.None).Length - 1;
                }
                else
                foreach (int item in RangeList)
                {
                    Paragraph tempParagrap;
                    if (ParagrapNumMapping[WordDoc].TryGetValue(item, out tempParagrap))
                    {
                        string[] arr = tempParagrap.Range.Text.Split(new string[] { ItemStr }, StringSplitOptions.None);
                        ItemStrCount += arr.Length - 1;
                    }
                    else
                    {
                        return vApt.ErrorInfo;
                    }
                }
                // Either pair matching is enough. Reaching this point means the first pair already
                // failed, so a mismatch here fails the rule.
                if (WordType == "0")
                {
                    if (ItemStrCount != WordStrCount)
                    {
                        return vApt.ErrorInfo;//等0为查找第一个字符串，不为0查找第二个字符串，语法中规定必须同时满足第一个或第二个字符串 
                    }
                }
                else if (WordType == "1")
                {
                    if (ItemStrCount != WordStrCount)
                    {
                        return vApt.ErrorInfo;//等0为查找第一个字符串，不为0查找第二个字符串，语法中规定必须同时满足第一个或第二个字符串 ，但第二个字符串没找到
                    }
                }
                return "";

            }
            catch (Exception err)
            {
                // Any exception, including a bad count or an attribute index out of range, becomes
                // the failure text instead of propagating.
                return err.Message;
            }

        }

        #endregion

        #region Word主要函数
        /// <summary>
        /// 评分：按约定检查考生文件夹中的Word文档，返回得分（满分 × 通过要点的权值 / 权值之和）
        /// </summary>
        public int Ping()
        {
            // A failed folder check scores 0 without parsing any rules.
            if (!CheckFolder())
            {
                return 0;
            }
            // Blank lines carry nothing; left in, the parser would give them to the rule before them.
            List<string> lines = AnsCont.Split(m_SplitStr.ToCharArray()).Where(line => line.Trim() != "").ToList();
            // The parser receives the filtered lines together with TestPath.
            List<Appointer> appointers = DratetraWordHelper.GetAppointersByAppointerText(lines, TestPath);
            // If the rule list does not pass CheckRule, the score is 0 and no document work is
            // done.
            if (!CheckRule(appointers))
            {
                return 0;
            }
            Appointers = appointers;
            double passedWeight = 0;
            try
            {
                // The try/finally means FinalizeGrading runs even when a check throws. Ping has no
                // catch, so the exception still leaves Ping after cleanup.
                InitliazeBuffer(appointers);
                foreach (Appointer vApt in appointers)
                {
                    // A #MAX group passes when one of its rules passes; it weighs its first rule's weight.
                    List<Appointer> rules = vApt.SubAppointers.Count > 0 ? vApt.SubAppointers : new List<Appointer> { vApt };
                    string error = "";
                    // The loop stops at the first passing rule. If none pass, error keeps the
                    // message of the last rule tried.
                    foreach (Appointer rule in rules)
                    {
                        // A rule whose document could not be opened fails with its own message.
                        error = WordDocuments.ContainsKey(rule.FileName.ToString().ToUpper()) ? ExecuteGrading(rule) : rule.ErrorInfo;
                        if (error == "")
                        {
                            break;
                        }
                    }
                    // Only the top-level Appointer receives Res and contributes weight; sub-rules
                    // are not marked.
                    vApt.Res = error == "";
                    if (vApt.Res)
                    {
                        passedWeight += vApt.Weight;
                    }
                    else
                    {
                        // m_showError collects bare messages, while m_GradingMessage prefixes each
                        // message with the rule's NameString. Both separate entries with "\r".
                        m_showError.Append(error).Append("\r");
                        m_GradingMessage.Append(vApt.NameString).Append("：").Append(error).Append("\r");
                    }
                }
            }
            finally
            {
                FinalizeGrading();
            }
            // With a full score of 10, a passed weight of 3 and a total weight of 4, the result is
            // 7.5, truncated to 7. A zero total weight returns 0 instead of dividing.
            return TotalWeight == 0 ? 0 : (int)(GetTotalScore * passedWeight / TotalWeight);
        }

        /// <summary>
        /// 分析语法
        /// </summary>
        /// <param name="vApt"></param>
        /// <returns></returns>
        private string ExecuteGrading(Appointer vApt)
        {
            string functionName;
            try
            {
                // 分析Word语法
                Document WordDoc = WordDocuments[vApt.FileName.ToString().ToUpper()]; ;
                functionName = vApt.Name.ToUpper();
                // Each case returns the check's own result string: "" for pass, otherwise a
                // failure message. Several cases are lower-case "unknown function" forms only in
                // spelling, so their names must stay upper-case here.
                switch (functionName)
                {

                    case "BORDERSHADING":
                        functionName = BorderShading(WordDoc, vApt);
                        break;
                    case "ITEMBULLETNUMBER":
                        functionName = ItemBulletNumber(WordDoc, vApt);
                        break;
                    case "COLUMNBREAK":
                        functionName = ColumnBreak(WordDoc, vApt);
                        break;
                    case "TABLEFORMAT":
                        functionName = TableFormat(WordDoc, vApt);
                        break;
                    case "TABLECHARACTER":
                        functionName = TableCharacter(WordDoc, vApt);
                        break;
                    case "TABLECELLBORDER":
                        functionName = TableCellBorder(WordDoc, vApt);
                        break;
                    case "COTEBREAK":
                        functionName = CoteBreak(WordDoc, vApt);
                        break;
                    case "SETPARA":
                        functionName = SetPara(WordDoc, vApt);
                        break;
                    case "FINDWORDSTR":
                        functionName = FindWordStr(WordDoc, vApt);
                        break;
                    case "LISTLEVELS":
                        functionName = ListLevels(WordDoc, vApt);
                        break;
                    case "NAME":
                        functionName = Name(WordDoc, vApt);
                        break;
                    case "THEME":
                        functionName = TheMe(WordDoc, vApt);
                        break;
                    case "INSERTLINK":
                        functionName = InsertLink(WordDoc, vApt);
                        break;
                    case "INSERTCOVER":
                        functionName = InsertCover(WordDoc, vApt);
                        break;
                    case "TEXTCHARACTER":
                        functionName = TextCharacter(WordDoc, vApt);
                        break;
                    case "SETSCRIPT":
                        functionName = SetScript(WordDoc, vApt);
                        break;
                    case "CHARFORMAT":
                        functionName = CharFormat(WordDoc, vApt);
                        break;
                    case "INSERTPINYIN":
                        functionName = InsertPinyin(WordDoc, vApt);
                        break;
                    case "INPUTTABLE":
                        functionName = InputTable(WordDoc, vApt);
                        break;
                    case "TABLEROWCOL":
                        functionName = TableRowCol(WordDoc, vApt);
                        break;
                    case "TABLEALIGN":
                        functionName = TableAlign(WordDoc, vApt);
                        break;
                    case "TABLEFORMULA":
                        functionName = TableFormula(WordDoc, vApt);
                        break;
                    case "INSERTWORDART":
                        functionName = InsertWordArt(WordDoc, vApt);
                        break;
                    case "INSERTPHOTO":
                        // InsertPhoto also receives ExtFiles, the list whose files FinalizeGrading
                        // later deletes.
                        functionName = InsertPhoto(WordDoc, vApt, ExtFiles);
                        break;
                    case "INSERTCHOPIC":
                        functionName = InsertChoPic(WordDoc, vApt);
                        break;
                    case "CHOPICFRAME":
                        functionName = ChoPicFrame(WordDoc, vApt);
                        break;
                    case "SETSMARTART":
                        functionName = SetSmartArt(WordDoc, vApt);
                        break;
                    case "SETCHAR":
                        // Setting characters is the character-format check under another name.
                        functionName = TextCharacter(WordDoc, vApt);
                        break;
                    case "WATERMARK":
                        functionName = Watermark(WordDoc, vApt);
                        break;
                    case "PAGEHEADFOOT":
                        functionName = PageHeadFoot(WordDoc, vApt);
                        break;
                    case "PAGESETUP":
                        functionName = PageSetup(WordDoc, vApt);
                        break;
                    case "MANUSCRIPT":
                        functionName = Manuscript(WordDoc, vApt);
                        break;
                    case "DELIMITERTYPE":
                        functionName = DelimiterType(WordDoc, vApt);
                        break;
                    case "SETPAGENUMBER":
                        functionName = SetPagenumber(WordDoc, vApt);
                        break;
                    case "PAGENUMBERSTYLE":
                        functionName = PagenumberStyle(WordDoc, vApt);
                        break;
                    case "OUTLINELEVELS":
                        functionName = OutlineLevels(WordDoc, vApt);
                        break;
                    case "TABLESOFCONTENTS":
                        functionName = TablesOfContents(WordDoc, vApt);
                        break;
                    case "FOOTENDNOTE":
                        functionName = FootEndNote(WordDoc, vApt);
                        break;
                    case "PARAFORMAT":
                        functionName = ParaFormat(WordDoc, vApt);
                        break;
                    case "TEXTFORMAT":
                        functionName = TextFormat(WordDoc, vApt);
                        break;
                    case "INPUTTEXT":
                        functionName = InputText(WordDoc, vApt);
                        break;
                    case "INSERTOBJECT":
                        functionName = InsertObject(WordDoc, vApt);
                        break;
                    case "INSERTSMARTART":
                        functionName = InsertSmartArt(WordDoc, vApt);
                        break;
                    case "DROPCHAR":
                        functionName = DropChar(WordDoc, vApt);
                        break;
                    case "BACKGROUND":
                        functionName = Background(WordDoc, vApt);
                        break;
                    case "INSERTTEXTFRAME":
                        functionName = InsertTextFrame(WordDoc, vApt);
                        break;
                    case "INSERTDOMAIN":
                        functionName = InsertDomain(WordDoc, vApt);
                        break;
                    case "INSERTCHART":
                        functionName = InsertChart(WordDoc, vApt);
                        break;
                    case "TABLEAUTOFORMAT":
                        functionName = TableAutoFormat(WordDoc, vApt);
                        break;
                    case "TEXTSTYLE":
                        functionName = TextStyle(WordDoc, vApt);
                        break;
                    case "MAILMERGE":
                        // MailMerge is the only check given every open document, not just the
                        // rule's own.
                        functionName = MailMerge(WordDoc, vApt, WordDocuments);
                        break;
                    case "PARAGRAPH":
                        functionName = Paragraph(WordDoc, vApt);
                        break;
                    // An unrecognised name is returned as a non-empty message, so Ping counts that
                    // rule as failed rather than throwing.
                    default:
                        functionName = "未知的约定函数：" + vApt.Name;
                        break;
                }

            }
            catch (Exception err)
            {
                // Exceptions are passed on to Ping, whose finally block still releases Word.
                throw err;
            }

            return functionName;
        }

        /// <summary>
        /// Releases everything Ping acquired: each open document, the Word application and the
        /// extra files, then forces a collection. It is called from Ping's finally block.
        /// </summary>
        private void FinalizeGrading()
        {
            if (WordDocuments != null)
            {
                // The keys are copied first because entries are removed inside the loop, and
                // changing a dictionary while enumerating it throws.
                List<string> doclist = WordDocuments.Keys.ToList<string>();

                for (int i = 0; i < doclist.Count; i++)
                {
                    dynamic doc = WordDocuments[doclist[i]];
                    // Marking the document saved and turning alerts off keeps Close from prompting
                    // to save changes.
                    doc.Saved = true;
                    WordApp.DisplayAlerts = WdAlertLevel.wdAlertsNone;
                    doc.Close();
                    // The runtime's COM reference is released so the Word document object can be
                    // freed.
                    if (Marshal.IsComObject(WordDocuments[doclist[i]])) Marshal.ReleaseComObject(WordDocuments[doclist[i]]);
                    WordDocuments[doclist[i]] = null;
                    WordDocuments.Remove(doclist[i]);
                }
                // Setting the field to null makes a repeated call skip this block.
                WordDocuments = null;
            }

            if (WordApp != null)
            {
                // 释放Word资源
                dynamic wordApp = (object)WordApp;

                // Marking the Normal template as saved keeps Quit from asking to save it.
                if (wordApp.NormalTemplate != null)
                {
                    wordApp.NormalTemplate.Saved = true;
                }
                WordApp.DisplayAlerts = WdAlertLevel.wdAlertsNone;
                wordApp.Quit();
                if (Marshal.IsComObject(WordApp)) Marshal.ReleaseComObject(WordApp);
                WordApp = null;
            }
            // Files still in use are left on disk; only the free ones are deleted.
            for (int i = 0; i < ExtFiles.Count; i++)
            {
                if (!DratetraWordHelper.IsFileInUse(ExtFiles[i]))
                {
                    File.Delete(ExtFiles[i]);
                }
            }
            // A forced collection reclaims the COM wrappers dropped above, so the Word process can
            // exit.
            GC.Collect();
        }

        #endregion

        /// <summary>
        /// 获取SMartArt元素中的文字
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        public static string GetSmartNodesText(Microsoft.Office.Core.SmartArtNode Node)
        {
            string T = Node.TextFrame2.TextRange.Text + "$$";
            if (Node.Nodes.Count > 0)
            {
                for (int i = 1; i <= Node.Nodes.Count; i++)
                {
                    T += GetSmartNodesText(Node.Nodes[i]) + "$$";
                }
            }
            return T;
        }
        /// <summary>
        /// 比较辅助数据信息
        /// </summary>
        /// <param name="wordApp"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        static bool CompareNumber(Microsoft.Office.Interop.Word.Application wordApp, float SourceValue, string TargetVauleString, Microsoft.Office.Interop.Word.Font font = null)
        {
            // A dynamic reference lets PointsToCentimeters be called late-bound on the Word
            // application.
            dynamic o = wordApp;
            int SourceValue2 = 0;
            int TargetVaule = 0;
            // A leading "=" is dropped, so "=12" means the same as "12".
            if (TargetVauleString.StartsWith("="))
            {
                TargetVauleString = TargetVauleString.Substring(1).Trim();
            }
            string SignStr = "";
            // The first ComparisonOperators entry found in the target is used. The order of that
            // list therefore decides which operator wins when one is contained in another.
            for (int i = 0; i < DratetraWordHelper.ComparisonOperators.Count; i++)
            {
                if (TargetVauleString.Contains(DratetraWordHelper.ComparisonOperators[i]))
                {
                    SignStr = DratetraWordHelper.ComparisonOperators[i];
                    break;
                }
            }
            if (SignStr != "")
            {
                TargetVauleString = TargetVauleString.Replace(SignStr, "");
            }
            // Point values need no conversion, because the source value is already in points.
            TargetVauleString = TargetVauleString.Replace("磅", "");
            // Both sides are rounded to two decimals and turned into hundredths. For example, 72
            // pt becomes 2.54 cm and then 254, while a target of "2.55" becomes 255. A difference
            // of up to 1 is treated as equal, and this also holds under an operator.
            if (TargetVauleString.Contains("厘米") || TargetVauleString.ToUpper().Contains("CM"))
            {
                TargetVauleString = TargetVauleString.ToUpper().Replace("厘米", "").Replace("CM", "").Trim();
                SourceValue2 = Convert.ToInt32(o.PointsToCentimeters(SourceValue).ToString("F2").Replace(".", ""));
                TargetVaule = Convert.ToInt32((float.Parse(TargetVauleString)).ToString("F2").Replace(".", ""));
                if (Math.Abs(SourceValue2 - TargetVaule) <= 1)
                {
                    TargetVaule = SourceValue2;
                }
            }
            else if (TargetVauleString.Contains("字符"))
            {
                TargetVauleString = TargetVauleString.ToUpper().Replace("字符", "").Trim();
                SourceValue2 = (int)(SourceValue * 100);
                TargetVaule = (int)((float.Parse(TargetVauleString)) * font.Size * 100);
                if (Math.Abs(SourceValue2 - TargetVaule) <= 5)
                {
                    TargetVaule = SourceValue2;
                }
            }
            else
            {
                // A plain number is compared in points with no tolerance: 12.5 becomes "12.50" and
                // then 1250.
                SourceValue2 = Convert.ToInt32(SourceValue.ToString("F2").Replace(".", ""));
                TargetVaule = Convert.ToInt32((float.Parse(TargetVauleString)).ToString("F2").Replace(".", ""));
            }



            // Without an operator, the two sides must be exactly equal in hundredths.
            if (SignStr == "")
            {
                if (SourceValue2 != TargetVaule)
                {
                    return false;
                }
            }
            else
            {
                //  ">",">=","<","<=","<>"
                switch (SignStr)
                {
                    case "<":
                        if (!(SourceValue2 < TargetVaule))
                        {
                            return false;
                        }
                        break;
                    case "<=":
                        if (!(SourceValue2 <= TargetVaule))
                        {
                            return false;
                        }
                        break;
                    case ">":
                        if (!(SourceValue2 > TargetVaule))
                        {
                            return false;
                        }
                        break;
                    case ">=":
                        if (!(SourceValue2 >= TargetVaule))
                        {
                            return false;
                        }
                        break;
                    case "<>":
                        if (!(SourceValue2 != TargetVaule))
                        {
                            return false;
                        }
                        break;
                    // An operator found in the list but not handled here lets the comparison pass.
                    default:
                        //没有符合
                        break;
                }
            }
            return true;
        }
    }
}
