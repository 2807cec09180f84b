/*
 * Checks features of an open Word document against rule parameters carried by an Appointer: a
 * chart's type and data, a table's style, mail-merge fields and their merged output, and drop
 * caps. Each static method reads its settings by position from Attributes, and the chart and
 * mail-merge checks also read "key=value" entries from AdditionalAttributes. Each method returns
 * an empty string when the document matches, the Appointer's ErrorInfo at the first mismatch, or
 * an exception's message when Word, Excel or parsing throws. MailMerge also uses a caller-owned
 * dictionary, so a result document opened in one call is reused by later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.IO;
using Word = Microsoft.Office.Interop.Word;
namespace PridaDex
{
    /// <summary>
    /// Microsoft Word提示信息
    /// </summary>
    public partial class WordPing:IPing
    {
        /// <summary>
        /// 插入图表视图
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string InsertChart(Word.Document WordDoc, Appointer vApt)
        {
            // Every failure in this method, including a missing Attributes entry or an
            // AdditionalAttributes entry without "=", is caught below and reported as the
            // exception message rather than ErrorInfo.
            try
            {
                //提取参数
                int vCrIndex = Convert.ToInt32(vApt.Attributes[0]);
                // This default type is only a placeholder; it is never compared unless the key in
                // Attributes[1] is found in OfficeChartTypes.
                Microsoft.Office.Core.XlChartType vChartType = Microsoft.Office.Core.XlChartType.xlXYScatterSmoothNoMarkers;
                // The key is uppercased before lookup, so "line" and "LINE" select the same chart
                // type; an unknown key turns the type check off instead of failing.
                bool vTypeFlag = DratetraWordHelper.OfficeChartTypes.ContainsKey(vApt.Attributes[1].ToUpper());
                if (vTypeFlag)
                {
                    vChartType = DratetraWordHelper.OfficeChartTypes[vApt.Attributes[1].ToUpper()];
                }
                string vLFValue = "";
                string vRFValue = "";
                string vOType = "", vOValue = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // The option name is the trimmed, uppercased text before the first "=", so " l
                    // = Sales" selects L with the value "Sales"; names other than L and R are
                    // ignored, and a later duplicate overwrites an earlier one.
                    vOType = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();
                    vOValue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    switch (vOType)
                    {
                        case "L":
                            vLFValue = vOValue; break;
                        case "R":
                            vRFValue = vOValue; break;
                    }
                }
                //提取所有Chart
                List<Word.Chart> charts = new List<Word.Chart>();
                // Word's InlineShapes collection is 1-based. Only inline chart shapes are counted,
                // so the rule's chart index is the 1-based position among charts in document order
                // and ignores pictures.
                for (int i = 1; i <= WordDoc.InlineShapes.Count; i++)
                {
                    InlineShape shape = WordDoc.InlineShapes[i];
                    if (shape.Type == WdInlineShapeType.wdInlineShapeChart)
                    {
                        charts.Add(shape.Chart);
                    }
                }
                // An index larger than the number of charts fails here; an index of zero or less
                // matches no chart in the loop below and falls through to success.
                if (vCrIndex > charts.Count)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 0; i < charts.Count; i++)
                {
                    if (i + 1 == vCrIndex)
                    {
                        Word.Chart vChart = charts[i];
                        if (vTypeFlag)
                        {
                            // The type check runs only when the configured key was recognized, so
                            // an unrecognized key accepts any chart type.
                            if (vChartType != vChart.ChartType)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        // Reading the chart's data sheet is skipped entirely when neither L nor R
                        // was given, so Excel is only activated when a data check is needed.
                        if (vLFValue.Length > 0 || vRFValue.Length > 0)
                        {

                            // The chart's data workbook must be activated before Workbook is read;
                            // it is closed again without saving once the cells have been copied.
                            vChart.ChartData.Activate();
                            // Only the used range of the first worksheet is read, so data on other
                            // sheets is never checked.
                            Microsoft.Office.Interop.Excel.Range vExData = ((Worksheet)((Microsoft.Office.Interop.Excel.Workbook)vChart.ChartData.Workbook).Sheets[1]).UsedRange;
                            int rowcount = vExData.Rows.Count;
                            int colcount = vExData.Columns.Count;
                            List<string> leftfields = new List<string>();
                            List<string> rightfields = new List<string>();
                            // Each row becomes one string of its non-empty cell values, trimmed
                            // and each followed by a comma; for example, cells "Q1", 10, empty, 20
                            // give "Q1,10,20,". These row strings are what the R option is matched
                            // against.
                            for (int r = 0; r < rowcount; r++)
                            {
                                string exstr = "";
                                for (int c = 0; c < colcount; c++)
                                {
                                    Microsoft.Office.Interop.Excel.Range exrex = vExData.Cells[r + 1, c + 1];
                                    if (exrex.Value2 != null)
                                    {
                                        exstr += exrex.Value2.ToString().Trim() + ",";
                                    }
                                }
                                rightfields.Add(exstr);
                            }
                            // The same cells are read again column by column; column strings are
                            // what the L option is matched against.
                            for (int c = 0; c < colcount; c++)
                            {
                                string exstr = "";
                                for (int r = 0; r < rowcount; r++)
                                {
                                    Microsoft.Office.Interop.Excel.Range exrex = vExData.Cells[r + 1, c + 1];
                                    if (exrex.Value2 != null)
                                    {
                                        exstr += exrex.Value2.ToString().Trim() + ",";
                                    }
                                }
                                leftfields.Add(exstr);
                            }
                            ((Workbook)vChart.ChartData.Workbook).Close(false, Missing, Missing);
                            // L passes when its value is a substring of any column string. The
                            // value can therefore span several cells, as in "10,20", or match only
                            // part of one cell, as in "Q" inside "Q1,".
                            bool lcomparePas = false;
                            if (vLFValue.Length > 0)
                            {
                                for (int l = 0; l < leftfields.Count; l++)
                                {
                                    if (leftfields[l].Contains(vLFValue))
                                    {
                                        lcomparePas = true;
                                        break;
                                    }
                                }

                            }
                            if (vLFValue.Length > 0 && !lcomparePas)
                            {

                                return vApt.ErrorInfo;
                            }
                            // R is tested the same way against the row strings. Both options must
                            // pass when both are given.
                            bool rcomparePas = false;
                            if (vRFValue.Length > 0)
                            {
                                for (int r = 0; r < rightfields.Count; r++)
                                {
                                    if (rightfields[r].Contains(vRFValue))
                                    {
                                        rcomparePas = true;
                                        break;
                                    }
                                }
                            }
                            if (vRFValue.Length > 0 && !rcomparePas)
                            {

                                return vApt.ErrorInfo;
                            }
                        }

                    }
                }

                // Success is returned without re-checking that a chart at the index was visited,
                // which is why a non-positive index reaches this line.
                return "";
            }
            catch (Exception vError)
            {
                return vError.Message;
            }

        }

        /// <summary>
        /// 表格样式批注
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableAutoFormat(Word.Document WordDoc, Appointer vApt)
        {
            // A missing index or style attribute, or a non-numeric index, throws and is caught
            // below, so the exception message is returned rather than ErrorInfo.
            try
            {
                //提取参数
                int vCrIndex = Convert.ToInt32(vApt.Attributes[0]);
                // The style argument is either the code "0" or "1", or a literal style name
                // compared with the style's localized name.
                string vStyle = vApt.Attributes[1];

                // A third attribute equal to "1" turns the whole check off and always reports
                // success, before the table index is even looked at.
                bool vIsWHTheme = false;
                if (vApt.Attributes.Count > 2)
                {
                    if (vApt.Attributes[2] == "1")
                    {
                        vIsWHTheme = true;
                    }
                }
                if (vIsWHTheme)
                {
                    return "";
                }
                // Tables is 1-based. The loop stops at the table whose position equals the rule's
                // index, and an index with no matching table reaches the ErrorInfo after the loop.
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == vCrIndex)
                    {
                        // Style is cast to Word.Style, and NameLocal is the name in Word's
                        // interface language. The literal below is therefore compared against a
                        // localized name.
                        Word.Style cs = (Word.Style)WordDoc.Tables[i].Style;
                        if (vStyle == "0" || vStyle == "1")
                        {
                            // "0" requires the table to use the literal grid style, and "1"
                            // requires any other style; for example, a table in that grid style
                            // passes "0" and fails "1".
                            if ((vStyle == "0" && cs.NameLocal != "网格型") || (vStyle == "1" && cs.NameLocal == "网格型"))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        else
                        {
                            if (vStyle != cs.NameLocal)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        return "";
                    }
                }
                // Reached when the index is zero, negative or larger than the table count.
                return vApt.ErrorInfo;
            }
            catch (Exception vError)
            {
                return vError.Message;
            }
        }

        /// <summary>
        /// 邮件合并批注
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string MailMerge(Word.Document WordDoc, Appointer vApt, Dictionary<string, Word.Document> WordDocs)
        {
            // The outer handler turns any exception into its message; a nested handler below does
            // the same for errors raised while reading the result document.
            try
            {
                //提取参数
                bool vHasMerge = vApt.Attributes[0] != "0";
                //提取域代码
                string vMergeField = "";
                string vResultField = "";
                string vOType = "", vOValue = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // Unlike InsertChart, only the first character of each entry names the option,
                    // so "A=Name" and "Abc=Name" both set the merge field; the value is everything
                    // after the first "=", trimmed.
                    vOType = vApt.AdditionalAttributes[i].Substring(0, 1).ToUpper();
                    vOValue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    switch (vOType)
                    {
                        case "A":
                            vMergeField = vOValue; break;
                        case "R":
                            vResultField = vOValue; break;
                    }
                }
                // Checks only whether merge fields exist at all, against the first attribute,
                // before any particular field is looked up.
                if ((vHasMerge && WordDoc.MailMerge.Fields.Count == 0) || (!vHasMerge && WordDoc.MailMerge.Fields.Count > 0))
                {
                    //当配置非法时，以配置中的域为准，判断文档是否已插入域
                    return vApt.ErrorInfo;
                }
                bool vMergeResult = false;
                Word.MailMerge Mm = WordDoc.MailMerge;
                if (vMergeField != "")
                {
                    // A field's code text is reduced by removing the word MERGEFIELD and all
                    // double quotes and then trimming. For example, the code MERGEFIELD "Name"
                    // becomes Name, which must equal the A option exactly; any switches left in
                    // the code text make it differ.
                    foreach (MailMergeField vFe in Mm.Fields)
                    {
                        string FF0 = vFe.Code.Words[1].Text;
                        if (vFe.Code.Text.Replace("MERGEFIELD", "").Replace("\"", "").Trim() == vMergeField)
                        {

                            vMergeResult = true; break;
                        }
                    }
                }
                if (vMergeField != "" && !vMergeResult)
                {
                    //当配置非法时，以配置中的域为准，判断文档是否已插入域
                    return vApt.ErrorInfo;
                }

                // The result-document comparison runs only when an R option was given.
                if (vResultField != "")
                {
                    //检查结果文档
                    object filename = WordDoc.Path + "\\" + vResultField;
                    FileInfo vFile = new FileInfo(filename.ToString());
                    if (!vFile.Exists)
                    {
                        // A missing file is reported with its own message naming the file instead
                        // of ErrorInfo.
                        return "结果文档不存在：" + vResultField; ;
                    }
                    Word.Document vShadowDoc = null;
                    try
                    {
                        // Documents are cached under the full path trimmed and uppercased, so
                        // differences in letter case in the name reuse the same opened document.
                        // Documents opened here are added to the caller's dictionary and are not
                        // closed by this method.
                        if (WordDocs.ContainsKey(filename.ToString().Trim().ToUpper()))
                        {
                            vShadowDoc = WordDocs[filename.ToString().Trim().ToUpper()];
                        }
                        else
                        {
                            vShadowDoc = WordDoc.Application.Documents.Open(ref filename,
                                  ref Missing, ref Missing, ref Missing, ref Missing, ref Missing,
                                  ref Missing, ref Missing, ref Missing, ref Missing, ref Missing,
                                  ref Missing, ref Missing, ref Missing, ref Missing, ref Missing);
                            WordDocs.Add(filename.ToString().Trim().ToUpper(), vShadowDoc);
                        }
                        // The result must have at least as many paragraphs as the checked
                        // document, because paragraph i of one is compared with paragraph i of the
                        // other.
                        if (WordDoc.Paragraphs.Count > vShadowDoc.Paragraphs.Count)
                        {
                            return vApt.ErrorInfo;
                        }
                        for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                        {
                            // The paragraph text loses its carriage returns, and each field's
                            // displayed result inside it is replaced by the marker "[@]". This
                            // leaves only the fixed text that the merged output must also contain.
                            string pf0 = WordDoc.Paragraphs[i].Range.Text.Replace("\r", "");
                            for (int j = 1; j <= WordDoc.Paragraphs[i].Range.Fields.Count; j++)
                            {
                               var txf=WordDoc.Paragraphs[i].Range.Fields[j];
                                pf0 = pf0.Replace(txf.Result.Text, "[@]");


                            }

                            // Splitting on the marker and dropping empty pieces keeps only the
                            // literal text. For example, "Dear [@], welcome" gives "Dear " and ",
                            // welcome", and each is trimmed before being searched for in the
                            // matching result paragraph.
                            string[] parts = pf0.Split(new string[] { "[@]" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int k = 0; k < parts.Length; k++)
                            {
                                if (!vShadowDoc.Paragraphs[i].Range.Text.Contains(parts[k].Trim()))
                                {
                                    return vApt.ErrorInfo;
                                }
                            }
                            // After the text, the paragraph's line-spacing rule, space after,
                            // space before and alignment must each equal those of the result
                            // paragraph at the same position.
                            if (WordDoc.Paragraphs[i].LineSpacingRule != vShadowDoc.Paragraphs[i].LineSpacingRule)
                            {
                                return vApt.ErrorInfo;
                            }
                            if (WordDoc.Paragraphs[i].SpaceAfter != vShadowDoc.Paragraphs[i].SpaceAfter)
                            {
                                return vApt.ErrorInfo;
                            }
                            if (WordDoc.Paragraphs[i].SpaceBefore != vShadowDoc.Paragraphs[i].SpaceBefore)
                            {
                                return vApt.ErrorInfo;
                            }
                            if (WordDoc.Paragraphs[i].Alignment != vShadowDoc.Paragraphs[i].Alignment)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                    }
                    catch (Exception vEx)
                    {
                        // Errors from opening or reading the result document return their message
                        // here, before the outer handler sees them.
                        return vEx.Message;
                    }
                    finally
                    {

                    }

                }

                return "";
            }
            catch (Exception vError)
            {
                return vError.Message;
            }
        }
        /// <summary>
        /// 首字下沉批注
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string DropChar(Word.Document WordDoc, Appointer vApt)
        {
            try
            {
                //提取参数
                string vParaStr = vApt.Attributes[0];
                // The second attribute is read as an integer and cast directly to WdDropPosition,
                // so it must use Word's numeric values for drop-cap position.
                WdDropPosition vPosion = (WdDropPosition)Convert.ToInt32(vApt.Attributes[1]);
                // The line count, font and distance checks are optional and are skipped when their
                // attribute is absent or empty.
                string vLine = "";
                string vFont = "";
                string vDis = "";
                if (vApt.Attributes.Count > 2)
                {
                    vLine = vApt.Attributes[2];
                }
                if (vApt.Attributes.Count > 3)
                {
                    vFont = vApt.Attributes[3];
                }
                if (vApt.Attributes.Count > 4)
                {
                    vDis = vApt.Attributes[4];
                }
                // A font of "*" is treated the same as no font, so the font check is skipped.
                if (vFont == "*")
                {
                    vFont = "";
                }

                bool isallnum = false;
                // The paragraph expression is resolved against the document's paragraph count into
                // paragraph numbers. When the helper sets the flag, the rule is rejected at once.
                List<int> vPLI = DratetraWordHelper.GetNumByString(vParaStr, WordDoc.Paragraphs.Count, ref isallnum);
                if (isallnum)
                {
                    return vApt.ErrorInfo;
                }
                for (int i = 1; i <= WordDoc.Paragraphs.Count; i++)
                {
                    // A first entry of 0 selects every paragraph. An empty list makes this index
                    // throw, and the outer handler returns that exception's message.
                    if (vPLI[0] == 0 || vPLI.Contains(i))
                    {
                        // The position must match on every selected paragraph, and the first
                        // mismatching paragraph ends the check.
                        if (vPosion != WordDoc.Paragraphs[i].DropCap.Position)
                        {
                            return vApt.ErrorInfo;
                        }
                        if (vLine != "")
                        {
                            // Lines to drop and distance from text are compared through
                            // CompareNumber using the rule's text value, while the font name is
                            // compared as an exact string.
                            if (!CompareNumber(WordDoc.Application, WordDoc.Paragraphs[i].DropCap.LinesToDrop, vLine, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (vFont != "")
                        {
                            if (vFont != WordDoc.Paragraphs[i].DropCap.FontName)
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                        if (vDis != "")
                        {
                            if (!CompareNumber(WordDoc.Application, WordDoc.Paragraphs[i].DropCap.DistanceFromText, vDis, null))
                            {
                                return vApt.ErrorInfo;
                            }
                        }
                    }
                }

                // Success is reported only after every selected paragraph has passed every
                // configured check.
                return "";
            }
            catch (Exception vError)
            {
                return vError.Message;
            }
        }
    }
}
