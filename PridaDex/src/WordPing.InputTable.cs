/*
 * Checks whether a chosen table in a Word document still matches a template described by an
 * Appointer. It returns an empty string on a match, vApt.ErrorInfo on a mismatch, and the
 * exception message if anything throws. The first attribute picks the table by its 1-based index,
 * and an optional later attribute carries a '#'-separated list of '*'-separated numbers. Each
 * additional attribute is one template row of '|'-separated expected cell texts, where a '*' entry
 * matches any text. When all template rows share one width, cells are compared by their Word
 * coordinates; otherwise, unless a merge string was given, cells are compared in order after
 * skipping the grid slots that merged cells leave empty.
 */
using System;
using System.Collections.Generic;
using Wellazo;
using Wellazo.Windows;
using Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        public static string InputTable(Document wordDoc, Appointer vApt)
        {
            try
            {
                // The check runs inside a callback handed to ComDynamicInvoke.Dyanmic, with the
                // document typed as dynamic; the string the callback produces is what this method
                // returns.
                return ComDynamicInvoke.Dyanmic(wordDoc, (dynamic WordDoc) =>
                {
                    // Defaults to the first table when no attributes are given; a non-numeric
                    // first attribute throws, and the catch returns its message.
                    int mbcf = 1;
                    string ostring = "";
                    if (vApt.Attributes.Count > 0)
                    { mbcf = Convert.ToInt32(vApt.Attributes[0]); }
                    // With exactly two attributes, the second counts as a merge string only when
                    // it is longer than three characters; with three attributes, the third is used
                    // and the second is ignored.
                    if (vApt.Attributes.Count == 2)
                    {
                        if (vApt.Attributes[1].Length > 3)
                        { ostring = vApt.Attributes[1]; }
                    }
                    else if (vApt.Attributes.Count == 3)
                    {
                        ostring = vApt.Attributes[2];
                    }
                    List<int[]> mergecoord = new List<int[]>();
                    if (ostring != "")
                    {
                        // Example: "1*1*2*2#3*1*3*2" gives the coordinates {1,1,2,2} and
                        // {3,1,3,2}; fewer than four parts leave trailing zeros, and more than
                        // four overrun the array and throw.
                        foreach (string combstring in ostring.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string[] outstring = combstring.Split(new string[] { "*" }, StringSplitOptions.None);

                            int[] coord = new int[4];
                            for (int i = 0; i < outstring.Length; i++)
                                coord[i] = int.Parse(outstring[i]);
                            mergecoord.Add(coord);
                        }
                    }
                    string formType = "";
                    List<string[]> additionalAttributes = new List<string[]>();
                    for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                    { additionalAttributes.Add(vApt.AdditionalAttributes[i].Replace("\\", "&").Split(new char[] { '|' })); }
                    List<int> datalennums = new List<int>();
                    int datalenMax = 0;
                    for (int i = 0; i < additionalAttributes.Count; i++)
                    { if (additionalAttributes[i].Length > datalenMax) { datalenMax = additionalAttributes[i].Length; } }
                    // datalennums starts with the widest row width and then gathers every other
                    // distinct width, so its count is the number of distinct widths.
                    datalennums.Add(datalenMax);
                    for (int i = 0; i < additionalAttributes.Count; i++)
                    {
                        if (!datalennums.Contains(additionalAttributes[i].Length) && additionalAttributes[i].Length != datalenMax)
                        { datalennums.Add(additionalAttributes[i].Length); }
                    }
                    // Example: widths 3, 3, 2 give [3, 2] and form type "1"; widths 4, 3, 2 give
                    // "2"; no additional attributes give [0] and "0".
                    if (datalennums.Count == 1)
                    { formType = "0"; }
                    else if (datalennums.Count == 2)
                    { formType = "1"; }
                    else
                    { formType = "2"; }
                    if (WordDoc.Tables.Count == 0)
                    {
                        return vApt.ErrorInfo;
                    }
                    // Word table indexes are 1-based, so mbcf must lie within 1..Tables.Count; a
                    // zero or negative index passes this check but matches no table in the loop
                    // and ends as ErrorInfo.
                    if (mbcf > WordDoc.Tables.Count)
                    {
                        return vApt.ErrorInfo;
                    }
                    bool istrue = false;
                    for (int i = 1; i <= WordDoc.Tables.Count; i++)
                    {
                        if (i != mbcf) { continue; }
                        Table tab = WordDoc.Tables[i];
                        bool f = true;
                        // A template wider or taller than the table marks a mismatch, but the
                        // later checks still run.
                        if (additionalAttributes.Count > tab.Rows.Count || datalenMax > tab.Columns.Count) { f = false; }
                        if (formType != "0")
                        {
                            List<string[]> tbstr = new List<string[]>();
                            for (int j = 0; j < tab.Rows.Count; j++)
                            { tbstr.Add(new string[tab.Columns.Count]); }
                            // Slots are filled by each cell's own row and column index, so grid
                            // positions covered by a merged cell stay null; "\r\a" is Word's
                            // end-of-cell marker.
                            foreach (Cell cell in tab.Range.Cells)
                            { tbstr[cell.RowIndex - 1][cell.ColumnIndex - 1] = cell.Range.Text.Replace("\r\a", ""); }
                            // With a merge string, each empty cell blanks its left and upper
                            // neighbours and no cell text is compared, so the result rests on the
                            // size check alone.
                            if (ostring != "")
                            {
                                for (int j = 0; j < tab.Rows.Count; j++)
                                {
                                    for (int k = 1; k < tab.Columns.Count; k++)
                                    { if (tbstr[j][k] == "") { tbstr[j][k - 1] = ""; } }
                                }
                                for (int j = 0; j < tab.Columns.Count; j++)
                                {
                                    for (int k = 1; k < tab.Rows.Count; k++)
                                    { if (tbstr[k][j] == "") { tbstr[k - 1][j] = ""; } }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < additionalAttributes.Count; j++)
                                {
                                    int mbnullnum = 0;
                                    // Counting non-null slots gives the number of real cells in
                                    // the row, which must equal the template row's width.
                                    for (int k = 0; k < tbstr[j].Length; k++)
                                    {
                                        if (tbstr[j][k] != null)
                                        { mbnullnum++; }
                                    }
                                    if (mbnullnum != additionalAttributes[j].Length)//插入的行列数和模板行列数不匹配，文档模板被修改
                                    { return vApt.ErrorInfo; }
                                }
                                // Each row is compacted to its real cells, so template item k is
                                // compared with the k-th real cell rather than with grid column k.
                                List<List<string>> sarr = new List<List<string>>();
                                for (int j = 0; j < tbstr.Count; j++)
                                {
                                    List<string> str = new List<string>();
                                    for (int k = 0; k < tbstr[j].Length; k++)
                                    {
                                        if (tbstr[j][k] != null)
                                        { str.Add(tbstr[j][k]); }
                                    }
                                    sarr.Add(str);
                                }
                                for (int j = 0; j < additionalAttributes.Count; j++)
                                {
                                    for (int k = 0; k < additionalAttributes[j].Length; k++)
                                    {
                                        // Comparison here is exact and untrimmed; any difference
                                        // returns ErrorInfo at once.
                                        if (additionalAttributes[j][k] != "*" && additionalAttributes[j][k] != sarr[j][k])
                                        { return vApt.ErrorInfo; }//文档模板被修改
                                    }
                                }
                            }
                        }
                        else
                        {
                            List<string[]> tbstr = new List<string[]>();
                            for (int j = 0; j < tab.Rows.Count; j++)
                            { tbstr.Add(new string[tab.Columns.Count]); }
                            foreach (Cell cell in tab.Range.Cells)
                            { tbstr[cell.RowIndex - 1][cell.ColumnIndex - 1] = cell.Range.Text.Replace("\r\a", ""); }
                            // This is the same real-cell count check as in the other branch,
                            // applied before any text comparison.
                            for (int j = 0; j < additionalAttributes.Count; j++)
                            {
                                int mbnullnum = 0;
                                for (int k = 0; k < tbstr[j].Length; k++)
                                {
                                    if (tbstr[j][k] != null)
                                    { mbnullnum++; }
                                }
                                if (mbnullnum != additionalAttributes[j].Length)
                                { return vApt.ErrorInfo; }//插入的行列数和模板行列数不匹配，文档模板被修改
                            }
                            // The size guards in both loop conditions stop these loops at once
                            // when the template does not fit the table.
                            for (int j = 0; j < additionalAttributes.Count && additionalAttributes.Count <= tab.Rows.Count; j++)
                            {
                                for (int k = 0; k < additionalAttributes[j].Length && additionalAttributes[j].Length <= tab.Columns.Count; k++)
                                {
                                    if (additionalAttributes[j][k] != "*")
                                    {
                                        // Here cells are read by Word coordinates, so column k+1
                                        // is the grid column, and the text is trimmed before
                                        // comparing.
                                        string addvalue = tab.Cell(j + 1, k + 1).Range.Text.Replace("\r\a", "").Trim();
                                        if (additionalAttributes[j][k].Contains("&"))
                                        {
                                            // Tabs and paragraph marks in the cell also become
                                            // '&'; each non-empty '&'-separated part of the
                                            // template must appear somewhere in the cell text, in
                                            // any order.
                                            addvalue = addvalue.Replace("\t", "&").Replace("\r", "&").Trim();
                                            string[] substercoord = additionalAttributes[j][k].Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                                            for (int y = 0; y < substercoord.Length; y++)
                                            { if (!addvalue.Contains(substercoord[y])) { f = false; break; } }
                                        }
                                        else
                                        { if (addvalue != additionalAttributes[j][k].Trim()) { f = false; break; } }//文档模板被修改
                                    }
                                }
                                // The inner break only leaves the column loop, so this line exits
                                // the row loop on the first mismatch.
                                if (!f) { break; }
                            }
                        }
                        if (f)
                        { istrue = true; }
                        // Only the selected table is examined, so the loop ends after it.
                        break;
                    }
                    if (!istrue)
                    { return vApt.ErrorInfo; }//文档模板被修改
                    return "";
                });
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a bad number in the attributes or a COM failure, turns
                // its message into the result, so callers get a string in every case.
                return ex.Message;
            }
        }
    }
}
