/*
 * Checks the formatting of one Word table against an expected-value spec and reports the outcome
 * as a string: empty for a match, vApt.ErrorInfo for a mismatch or an out-of-range table or cell,
 * and the exception message when anything throws. Each public method reads positional settings
 * from vApt.Attributes, and some also parse entries from vApt.AdditionalAttributes, before
 * touching the document. Every method finds the table by a 1-based index. Those that take a cell
 * address turn it into row and column numbers through GetRowColByTableAdress, where a 0 part means
 * a whole row or column. Values are then compared directly or through CompareNumber,
 * GetTableCharacterRes or GetTableBorderRes.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    {

        #region 表格
        /// <summary>
        /// 表格行列检测
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableRowCol(Document WordDoc, Appointer vApt)
        {
            // The whole check runs inside this try, so a non-numeric table index, a bad address or
            // a COM error returns the exception's message instead of ErrorInfo.
            try
            {
                // Settings are positional: Attributes[0] is the table index (default 1), [1] the
                // address or "0" for the whole table, [2] picks row heights ("1") or column widths
                // ("2"), and [3] is handed unchanged to CompareNumber. Missing trailing entries
                // keep these defaults.
                int TableIndex = 1;//table
                string RowIndex = "";//0
                string RowColIndex = "";//1
                string LineHeightOption = "";//LineHeight
                // Example: attributes "2", "0", "1" and an option text check every row height of
                // the second table against that option.
                if (vApt.Attributes.Count > 0) TableIndex = Convert.ToInt32(vApt.Attributes[0]);
                if (vApt.Attributes.Count > 1) RowIndex = vApt.Attributes[1];
                if (vApt.Attributes.Count > 2) RowColIndex = vApt.Attributes[2];
                if (vApt.Attributes.Count > 3) LineHeightOption = vApt.Attributes[3];
                
                // An index past the last table fails here; an index of 0 or below passes this
                // test, matches no table in the loop below and so ends with the empty pass result.
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                // Only the iteration whose i equals TableIndex does any work; each continue below
                // just leaves that iteration, so after a match the loop runs out and the method
                // returns the pass value.
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    {
                        Table t = WordDoc.Tables[i];
                        // RowHeight[j-1] ends up holding the tallest cell height in row j, and
                        // ColWidth[k-1] the widest cell width in column k, in whatever unit Word
                        // reports. Slots start at 0, so a row with no readable cell stays 0.
                        float[] RowHeight = new float[t.Rows.Count];
                        float[] ColWidth = new float[t.Columns.Count];
                        //统计每行宽度 长度
                        for (int j = 1; j <= t.Rows.Count; j++)
                        {
                            for (int k = 1; k <= t.Columns.Count; k++)
                            {
                                // Table.Cell throws for positions that hold no cell, as in tables
                                // with merged or uneven rows; the empty catch skips such positions
                                // so one gap does not abort the scan.
                                try
                                {
                                    float h = t.Cell(j, k).Height;
                                    // Example: row 2 with cell heights 14, 20 and 18 leaves
                                    // RowHeight[1] at 20, since each larger height replaces the
                                    // stored one.
                                    if (RowHeight[j - 1] < t.Cell(j, k).Height)
                                        RowHeight[j - 1] = t.Cell(j, k).Height;
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Same scan transposed, with columns outer and rows inner, keeping the
                        // largest width seen in each column. Example: column 1 with widths 40, 55,
                        // 40 stores 55 in ColWidth[0].
                        for (int j = 1; j <= t.Columns.Count; j++)
                        {
                            for (int k = 1; k <= t.Rows.Count; k++)
                            {
                                try
                                {
                                    float h = t.Cell(k, j).Width;
                                    if (ColWidth[j - 1] < t.Cell(k, j).Width)
                                        ColWidth[j - 1] = t.Cell(k, j).Width;
                                }
                                catch
                                {
                                }
                            }
                        }
                        // With address "0", every row or every column must satisfy the option, and
                        // the first failing one ends the check. Any RowColIndex other than "1" or
                        // "2" compares nothing and passes.
                        if (RowIndex == "0")//全部行比较
                        {
                            if (RowColIndex == "1")//行比较
                            {
                                for (int j = 0; j < RowHeight.Length; j++)
                                {
                                    // CompareNumber is given the Word Application, the measured
                                    // value and the option text; the first false result ends the
                                    // check with ErrorInfo.
                                    if (!CompareNumber(WordDoc.Application, RowHeight[j], LineHeightOption))
                                        return vApt.ErrorInfo;
                                }
                            }
                            else if (RowColIndex == "2")
                            {
                                for (int j = 0; j < ColWidth.Length; j++)
                                {
                                    if (!CompareNumber(WordDoc.Application, ColWidth[j], LineHeightOption))
                                        return vApt.ErrorInfo;
                                }
                            }
                        }//全部行比较
                        else//指定行比较
                        {
                            // rc[0] is the row and rc[1] the column taken from the address, with 0
                            // meaning the whole row or column.
                            int[] rc = GetRowColByTableAdress(RowIndex);
                            // A row part of 0 names a whole column, so only that column's widest
                            // width is compared, whatever RowColIndex says.
                            if (rc[0] == 0)//全部行，单行比较
                            {
                                // The column number is checked against the table before indexing,
                                // so an address past the last column fails rather than throwing.
                                if (rc[1] <= t.Columns.Count)
                                {
                                    // rc[1] - 1 turns the 1-based column from the address into its
                                    // 0-based slot in ColWidth.
                                    if (!CompareNumber(WordDoc.Application, ColWidth[rc[1] - 1], LineHeightOption))
                                        return vApt.ErrorInfo;
                                    else
                                        continue;
                                }
                                else
                                    return vApt.ErrorInfo;
                            }
                            else if (rc[1] == 0)//指定行，全部列比较
                            {
                                // A column part of 0 names a whole row; only that row's tallest
                                // height is compared, at slot rc[0] - 1 of RowHeight.
                                if (rc[0] <= t.Rows.Count)
                                {
                                    if (!CompareNumber(WordDoc.Application, RowHeight[rc[0] - 1], LineHeightOption))
                                        return vApt.ErrorInfo;
                                    else
                                        continue;
                                }
                                else
                                    return vApt.ErrorInfo;
                            }
                            else if (rc[0] <= t.Rows.Count && rc[1] <= t.Columns.Count)
                            {
                                // For a single cell, RowColIndex decides whether its row's height
                                // or its column's width is compared; the values are the row and
                                // column maxima found above, not the cell's own size. A
                                // RowColIndex other than "1" or "2" makes both tests false and the
                                // cell passes.
                                if ((RowColIndex == "1" && !CompareNumber(WordDoc.Application, RowHeight[rc[0] - 1], LineHeightOption)) ||
                                    (RowColIndex == "2" && !CompareNumber(WordDoc.Application, ColWidth[rc[1] - 1], LineHeightOption)))
                                    return vApt.ErrorInfo;
                                else
                                    continue;
                            }
                            else
                            {
                                // Any address with a row or column beyond the table fails here
                                // rather than indexing past the arrays.
                                return vApt.ErrorInfo;
                            }
                        }
                    }
                }
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }//TableRowCol
        /// <summary>
        /// 表格对齐
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableAlign(Document WordDoc, Appointer vApt)
        {
            // Unlike TableRowCol, no attribute has a default: Attributes[0] must parse as the
            // table index and Attributes[1] as an integer.
            try
            {
                int TableIndex = int.Parse(vApt.Attributes[0]);//table
                // Attributes[1] holds the numeric value of a WdRowAlignment member, cast directly;
                // for example 1 is wdAlignRowCenter.
                WdRowAlignment RowAlign = (WdRowAlignment)int.Parse(vApt.Attributes[1]);
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    { 
                        // Rows.Alignment is the horizontal placement of the table's rows, not the
                        // paragraph alignment of the text inside cells. The first matching table
                        // decides the result at once.
                        if(WordDoc.Tables[i].Rows.Alignment != RowAlign)
                            return vApt.ErrorInfo;
                        else
                            return "";
                    }
                }
                // Only reached when TableIndex is 0 or below, since any valid index returns inside
                // the loop.
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }//TableAlign
        /// <summary>
        /// 表格排版
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableFormat(Document WordDoc, Appointer vApt)
        {
            // Attributes[0] is the table, [1] the scope ("0" for the whole table, otherwise a cell
            // address or a colon span) and [2] one of nine position codes; all three are required.
            try
            {
                int TableIndex = int.Parse(vApt.Attributes[0]);//table
                string FormatType = vApt.Attributes[1];//0 1 2
                string FormatLevel = vApt.Attributes[2];//3
                // These defaults are the center/center pair, which any code not listed below
                // leaves in place, the same result as "4".
                WdParagraphAlignment CellAlign = WdParagraphAlignment.wdAlignParagraphCenter;
                WdCellVerticalAlignment CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
                // The nine codes form a 3x3 grid read row by row: code / 3 picks top, center or
                // bottom, and code % 3 picks the horizontal alignment. Example: "5" gives 5 / 3 =
                // 1 (center) and 5 % 3 = 2 (right). Left positions expect Justify, not Left.
                switch (FormatLevel)
                {
                    case "0"://左上
                        CellAlign = WdParagraphAlignment.wdAlignParagraphJustify;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalTop;
                        break;
                    case "1"://上中
                        CellAlign = WdParagraphAlignment.wdAlignParagraphCenter;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalTop;
                        break;
                    case "2"://右上
                        CellAlign = WdParagraphAlignment.wdAlignParagraphRight;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalTop;
                        break;
                    case "3"://左中
                        CellAlign = WdParagraphAlignment.wdAlignParagraphJustify;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
                        break;
                    case "4"://中中
                        CellAlign = WdParagraphAlignment.wdAlignParagraphCenter;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
                        break;
                    case "5"://右中
                        CellAlign = WdParagraphAlignment.wdAlignParagraphRight;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
                        break;
                    case "6"://左下
                        CellAlign = WdParagraphAlignment.wdAlignParagraphJustify;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalBottom;
                        break;
                    case "7"://下中
                        CellAlign = WdParagraphAlignment.wdAlignParagraphCenter;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalBottom;
                        break;
                    case "8"://右下
                        CellAlign = WdParagraphAlignment.wdAlignParagraphRight;
                        CellVAlign = WdCellVerticalAlignment.wdCellAlignVerticalBottom;
                        break;
                }
                // Checked after the code mapping, so an unknown code never causes a failure by
                // itself; only the table index can fail here.
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    {
                        Table t = WordDoc.Tables[i];
                        // Whole-table scope: every cell must match both the paragraph alignment of
                        // its range and its vertical alignment.
                        if (FormatType == "0")//按表格
                        {
                            for (int j = 1; j <= t.Rows.Count; j++)
                            {
                                for (int k = 1; k <= t.Columns.Count; k++)
                                {
                                    try
                                    {
                                        // Reading Height first means a position with no cell
                                        // throws before the comparison and is skipped by the empty
                                        // catch rather than failing the check.
                                        float h = t.Cell(j, k).Height;
                                        if (t.Cell(j, k).Range.ParagraphFormat.Alignment != CellAlign ||
                                            t.Cell(j, k).VerticalAlignment != CellVAlign)
                                            return vApt.ErrorInfo;
                                    }
                                    catch { }
                                }
                            }
                        }
                        else//按单元格
                        {
                            // Without a colon the scope is one address, read as in TableRowCol:
                            // row part 0 means the whole column, column part 0 the whole row, and
                            // both nonzero a single cell.
                            if (FormatType.IndexOf(":") < 0)
                            {
                                int[] rc = GetRowColByTableAdress(FormatType);
                                if (rc[0] == 0)//全部行，单行比较
                                {
                                    // Only the column number is checked against the table; each
                                    // row of that column is then tested, and missing cells are
                                    // skipped by the catch.
                                    if (rc[1] <= t.Columns.Count)
                                    {
                                        for (int j = 1; j <= t.Rows.Count; j++)
                                        {
                                            try
                                            {
                                                float h = t.Cell(j, rc[1]).Height;
                                                if (t.Cell(j, rc[1]).Range.ParagraphFormat.Alignment != CellAlign ||
                                                    t.Cell(j, rc[1]).VerticalAlignment != CellVAlign)
                                                    return vApt.ErrorInfo;
                                            }
                                            catch { }
                                        }
                                        // continue leaves the table iteration with every cell
                                        // matched, so the method reaches the final pass return.
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[1] == 0)//指定行，全部列比较
                                {
                                    if (rc[0] <= t.Rows.Count)
                                    {
                                        for (int k = 1; k <= t.Columns.Count; k++)
                                        {
                                            try
                                            {
                                                float h = t.Cell(rc[0], k).Height;
                                                if (t.Cell(rc[0], k).Range.ParagraphFormat.Alignment != CellAlign ||
                                                    t.Cell(rc[0], k).VerticalAlignment != CellVAlign)
                                                    return vApt.ErrorInfo;
                                            }
                                            catch { }
                                        }
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[0] <= t.Rows.Count && rc[1] <= t.Columns.Count)
                                {
                                    try
                                    {
                                        float h = t.Cell(rc[0], rc[1]).Height;
                                        if (t.Cell(rc[0], rc[1]).Range.ParagraphFormat.Alignment != CellAlign ||
                                            t.Cell(rc[0], rc[1]).VerticalAlignment != CellVAlign)
                                            return vApt.ErrorInfo;
                                        // A single cell that cannot be read is treated as passing,
                                        // through the continue in the catch.
                                        continue;
                                    }
                                    catch { continue; }
                                }
                                else
                                    return vApt.ErrorInfo;
                            }
                            else
                            {
                                // With a colon, the text is split at the first colon into a start
                                // and an end address, each converted separately.
                                int[] rc1 = GetRowColByTableAdress(FormatType.Substring(0, FormatType.IndexOf(":")));
                                int[] rc2 = GetRowColByTableAdress(FormatType.Substring(FormatType.IndexOf(":") + 1));
                                // When both ends share a nonzero column, only that column from the
                                // start row to the end row is checked. Example: start row 2 and
                                // end row 5 in column 3 test cells (2,3) to (5,3). Positions
                                // beyond the table throw into the catch and are skipped.
                                if (rc1[1] > 0 && rc1[1] == rc2[1])//只取一列
                                {
                                    for (int j = rc1[0]; j <= rc2[0]; j++)
                                    {
                                        try
                                        {
                                            float h = t.Cell(j, rc2[1]).Height;
                                            if (t.Cell(j, rc2[1]).Range.ParagraphFormat.Alignment != CellAlign ||
                                                t.Cell(j, rc2[1]).VerticalAlignment != CellVAlign)
                                                return vApt.ErrorInfo;
                                        }
                                        catch { }
                                    }
                                }
                                else
                                {
                                    for (int j = 1; j <= t.Rows.Count; j++)
                                    {
                                        for (int k = 1; k <= t.Columns.Count; k++)
                                        {
                                            // Otherwise the span runs in reading order: on a
                                            // single row it is the columns between the two ends;
                                            // on the start row and on middle rows it is the start
                                            // column onward; on the end row it is the columns up
                                            // to the end column. Example: start (2,3) and end
                                            // (4,2) in a 5-column table give row 2 columns 3-5,
                                            // row 3 columns 3-5 and row 4 columns 1-2.
                                            if ((j == rc1[0] && j == rc2[0] && k >= rc1[1] && k <= rc2[1]) ||
                                                (j == rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                                (j > rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                                (j > rc1[0] && j == rc2[0] && k <= rc2[1]))
                                            {
                                                try
                                                {
                                                    float h = t.Cell(j, k).Height;
                                                    if (t.Cell(j, k).Range.ParagraphFormat.Alignment != CellAlign ||
                                                        t.Cell(j, k).VerticalAlignment != CellVAlign)
                                                        return vApt.ErrorInfo;
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }
                            }//if (FormatType.IndexOf(":") < 0)
                        }//按单元格
                    }//if (i == TableIndex)
                }//for (int i = 1; i <= WordDoc.Tables.Count; i++)
                // Pass value once every selected cell of the matched table agrees, or when a
                // nonpositive index matched no table.
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }//TableFormat
        /// <summary>
        /// 表格文字
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableCharacter(Document WordDoc, Appointer vApt)
        {
            try
            {
                // Attributes[0] is required and parsed as the table. Attributes[1] is optional and
                // left empty when absent, in which case no cell text is compared and only the
                // autofit setting, if given, is checked.
                int TableIndex = 1;//table
                string RowIndex = "";//0
                TableIndex = int.Parse(vApt.Attributes[0]);
                if (vApt.Attributes.Count > 1) RowIndex = vApt.Attributes[1];
                string FontName = "";
                string FontSize = "";
                int FontBold = 12345;
                int FontItalic = 12345;
                string FontColor = "";
                // FontUnderline records whether a U entry was present, while FontUnderLine holds
                // its WdUnderline value.
                bool FontUnderline = false;
                WdUnderline FontUnderLine = WdUnderline.wdUnderlineNone;
                string TextAutofit = "";
                string TextTopPad = "";
                string TextBottomPad = "";
                string TextLeftPad = "";
                string TextRightPad = "";
                string TextDirection = "";
                WdTextOrientation wdDirection = WdTextOrientation.wdTextOrientationHorizontal;
                string AttriType = ""; 
                string AttriValueStr = "";
                // Each additional attribute is one setting. The prefix tests ignore case and run
                // in this order, so an entry is taken by the first prefix that matches: S for
                // size, C for colour, UC for shading, F for font name. Anything else must have the
                // form KEY=VALUE.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("S"))//FontSize
                    {
                        // The text after S is searched for the first operator from
                        // DratetraWordHelper.ComparisonOperators, in that list's order, that it
                        // contains.
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(1).Trim();
                        string Comparison = "";
                        for (int j = 0; j < DratetraWordHelper.ComparisonOperators.Count; j++)
                        {
                            if (AttriValueStr.Contains(DratetraWordHelper.ComparisonOperators[j]))
                            {
                                Comparison = DratetraWordHelper.ComparisonOperators[j];
                                break;
                            }
                        }
                        // The operator is removed to get the size key. A key present in
                        // FontDictionary is replaced by its mapped value, with the operator put
                        // back in front; otherwise the whole text after S is kept.
                        string SizeKey = Comparison == "" ? AttriValueStr : AttriValueStr.Replace(Comparison, "");
                        if (DratetraWordHelper.FontDictionary.ContainsKey(SizeKey))//中文数字
                            FontSize = Comparison + DratetraWordHelper.FontDictionary[SizeKey].ToString();
                        else//数字
                            FontSize = AttriValueStr;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("C"))//FontColor
                    {
                        // Colour text is kept as given, trimmed, with no conversion.
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(1).Trim(); FontColor = AttriValueStr;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("UC"))
                    {
                        //底纹
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(2).Trim();
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("F"))//FontName
                    {
                        // The font name is the rest of the entry after F, trimmed.
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(1).Trim(); FontName = AttriValueStr;
                    }
                    else
                    {
                        // An entry here with no '=' makes IndexOf return -1 and Substring throw,
                        // so the whole check returns the exception message. Keys must match
                        // exactly in upper case, since there is no ToUpper here, and unknown keys
                        // are ignored.
                        AttriType = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        switch (AttriType)
                        {
                            case "B":
                                // Bold and italic are stored as -1 for "1" and 0 for any other
                                // value.
                                if (AttriValueStr == "1") FontBold = -1;
                                else FontBold = 0;
                                break;
                            case "I":
                                if (AttriValueStr == "1") FontItalic = -1;
                                else FontItalic = 0;
                                break;
                            case "U":
                                // The value is cast directly to WdUnderline, and the flag records
                                // that an underline was requested.
                                FontUnderline = true; FontUnderLine = (WdUnderline)int.Parse(AttriValueStr);//0-18
                                break;
                            case "AF":
                                // The AF, TP, BP, LP and RP values stay as text; the padding
                                // values go unchanged to GetTableCharacterRes.
                                TextAutofit = AttriValueStr;
                                break;
                            case "TP":
                                TextTopPad = AttriValueStr;
                                break;
                            case "BP":
                                TextBottomPad = AttriValueStr;
                                break;
                            case "LP":
                                TextLeftPad = AttriValueStr;
                                break;
                            case "RP":
                                TextRightPad = AttriValueStr;
                                break;
                            case "DR":
                                TextDirection = AttriValueStr;
                                // TextDirection keeps the raw text while wdDirection holds it cast
                                // to WdTextOrientation; both go to GetTableCharacterRes.
                                wdDirection = (WdTextOrientation)int.Parse(AttriValueStr);
                                break;
                        }
                    }
                }
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    {
                        // Autofit is checked before any text settings and can fail the check on
                        // its own.
                        Table t = WordDoc.Tables[i];
                        // Autofit "0" requires AllowAutoFit to be off; "1" and "2" require it to
                        // be on.
                        if (TextAutofit != "")//TextAutofit
                        {
                            if (TextAutofit == "0" && t.AllowAutoFit) return vApt.ErrorInfo;
                            if ((TextAutofit == "1" || TextAutofit == "2") && !t.AllowAutoFit) return vApt.ErrorInfo;
                            if (TextAutofit == "1")
                            {
                                // The autofit call is applied to the table in the open document,
                                // and the check fails if the preferred width differs afterwards.
                                // The change stays in the document for any later check.
                                float w = t.PreferredWidth;
                                t.AutoFitBehavior(WdAutoFitBehavior.wdAutoFitContent);
                                if (w != t.PreferredWidth)
                                    return vApt.ErrorInfo;
                            }
                            if (TextAutofit == "2")
                            {
                                float w = t.PreferredWidth;
                                // Same test, using the fit-to-window behaviour instead of
                                // fit-to-content.
                                t.AutoFitBehavior(WdAutoFitBehavior.wdAutoFitWindow);
                                if (w != t.PreferredWidth)
                                    return vApt.ErrorInfo;
                            }
                        }
                        // Address "0" checks every cell through Rows[j].Cells[k]. There is no
                        // inner catch here, so a row with fewer cells ends the method with the
                        // exception message.
                        if (RowIndex == "0")//全部文字  自动比较
                        {
                            for (int j = 1; j <= t.Rows.Count; j++)
                            {
                                for (int k = 1; k <= t.Columns.Count; k++)
                                {
                                    // Every cell is passed along with all parsed settings, and the
                                    // helper's first false result ends the whole check.
                                    Cell theCell = t.Rows[j].Cells[k];
                                    if (!GetTableCharacterRes(WordDoc, t, theCell, FontName, FontSize, FontBold, FontItalic,
                                        FontColor, FontUnderline, FontUnderLine, TextTopPad, TextBottomPad, TextLeftPad,
                                        TextRightPad, TextAutofit, TextDirection, wdDirection))
                                        return vApt.ErrorInfo;
                                }
                            }
                        }
                        else if (RowIndex != "")//指定文字  自动比较
                        {
                            //1:2
                            if (RowIndex.IndexOf(":") < 0)
                            {
                                // A single address follows the same row-0, column-0 and
                                // single-cell rules as TableFormat. It uses t.Cell with no catch,
                                // so a missing cell ends the method with the exception message.
                                int[] rc = GetRowColByTableAdress(RowIndex);
                                if (rc[0] == 0)//全部行，单行比较
                                {
                                    if (rc[1] <= t.Columns.Count)
                                    {
                                        for (int j = 1; j <= t.Rows.Count; j++)
                                        {
                                            Cell theCell = t.Cell(j, rc[1]);
                                            if (!GetTableCharacterRes(WordDoc, t, theCell, FontName, FontSize, FontBold, FontItalic, FontColor,
                                                FontUnderline, FontUnderLine, TextTopPad, TextBottomPad,
                                                TextLeftPad, TextRightPad, TextAutofit, TextDirection, wdDirection))
                                                return vApt.ErrorInfo;
                                        }
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[1] == 0)//指定行，全部列比较
                                {
                                    if (rc[0] <= t.Rows.Count)
                                    {
                                        for (int k = 1; k <= t.Columns.Count; k++)
                                        {
                                            Cell theCell = t.Cell(rc[0], k);
                                            if (!GetTableCharacterRes(WordDoc, t, theCell, FontName, FontSize, FontBold, FontItalic, FontColor,
                                                FontUnderline, FontUnderLine, TextTopPad, TextBottomPad,
                                                TextLeftPad, TextRightPad, TextAutofit, TextDirection, wdDirection))
                                                return vApt.ErrorInfo;
                                        }
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[0] <= t.Rows.Count && rc[1] <= t.Columns.Count)
                                {
                                    // For one cell, the helper's result decides directly: continue
                                    // to the pass return, or ErrorInfo.
                                    Cell theCell = t.Cell(rc[0], rc[1]);
                                    if (GetTableCharacterRes(WordDoc, t, theCell, FontName, FontSize, FontBold, FontItalic, FontColor,
                                        FontUnderline, FontUnderLine, TextTopPad, TextBottomPad,
                                        TextLeftPad, TextRightPad, TextAutofit, TextDirection, wdDirection))
                                        continue;
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else
                                    return vApt.ErrorInfo;
                            }
                            else
                            {
                                // A colon span selects cells with the same reading-order rule as
                                // TableFormat, but without the single-column shortcut. Example:
                                // start (1,2) and end (1,4) check only row 1, columns 2 to 4.
                                int[] rc1 = GetRowColByTableAdress(RowIndex.Substring(0, RowIndex.IndexOf(":")));
                                int[] rc2 = GetRowColByTableAdress(RowIndex.Substring(RowIndex.IndexOf(":") + 1));
                                for (int j = 1; j <= t.Rows.Count; j++)
                                {
                                    for (int k = 1; k <= t.Columns.Count; k++)
                                    {
                                        if ((j == rc1[0] && j == rc2[0] && k >= rc1[1] && k <= rc2[1]) ||
                                            (j == rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                            (j > rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                            (j > rc1[0] && j == rc2[0] && k <= rc2[1]))
                                        {
                                            Cell theCell = t.Rows[j].Cells[k];
                                            if (!GetTableCharacterRes(WordDoc, t, theCell, FontName, FontSize, FontBold, FontItalic, FontColor,
                                                FontUnderline, FontUnderLine, TextTopPad, TextBottomPad,
                                                TextLeftPad, TextRightPad, TextAutofit, TextDirection, wdDirection))
                                                return vApt.ErrorInfo;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after all selected cells pass, when the address is empty, or when a
                // nonpositive index matched no table.
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 表格边框
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableCellBorder(Document WordDoc, Appointer vApt)
        {
            try
            {
                // Attributes[0] to [2] are required: the table index, the scope ("0", an address
                // or a colon span) and a colour value handed unchanged to GetTableBorderRes.
                // Attributes[3] optionally names the border side.
                int TableIndex = int.Parse(vApt.Attributes[0]);
                string BorderPosition = vApt.Attributes[1];
                string ColorValue = vApt.Attributes[2];
                string BorderStart = "";
                if (vApt.Attributes.Count > 3)
                    BorderStart = vApt.Attributes[3];
                WdBorderType BorderType = WdBorderType.wdBorderTop;
                // Each code maps to a Word border side, and an absent or unknown code keeps
                // wdBorderTop. BorderStart itself is also passed on, so the helper sees the raw
                // code as well.
                switch (BorderStart)
                {
                    case "T": BorderType = WdBorderType.wdBorderTop; break;
                    case "B": BorderType = WdBorderType.wdBorderBottom; break;
                    case "L": BorderType = WdBorderType.wdBorderLeft; break;
                    case "R": BorderType = WdBorderType.wdBorderRight; break;
                    case "V": BorderType = WdBorderType.wdBorderVertical; break;
                    case "H": BorderType = WdBorderType.wdBorderHorizontal; break;
                    case "DL": BorderType = WdBorderType.wdBorderDiagonalDown; break;
                    case "DR": BorderType = WdBorderType.wdBorderDiagonalUp; break;
                }
                // Each bool records whether the matching setting was supplied. The paired value
                // keeps its initial member until an entry overrides it, so the flag, not the
                // value, tells the helper what to compare.
                bool BorderLineStyle = false;
                WdLineStyle LineStyleValue = WdLineStyle.wdLineStyleDashDot;
                bool WidthValue = false;
                WdLineWidth LineWidthValue = WdLineWidth.wdLineWidth025pt;
                bool ShadowValue = false;
                WdTextureIndex TextureValue = WdTextureIndex.wdTexture10Percent;
                string BorderColorValue = "";
                string SideColorValue = "";
                string TopColorValue = "";
                string LevelValue = "";
                string AttriValueStr = "";
                string AttriType = "";
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    // BC, SC and TC are prefix entries whose value is the rest of the text; they
                    // are tested before the KEY=VALUE form.
                    if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("BC"))//Border Color
                    {
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        BorderColorValue = AttriValueStr;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("SC"))//Side Color
                    {
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        SideColorValue = AttriValueStr;
                    }
                    else if (vApt.AdditionalAttributes[i].ToUpper().StartsWith("TC"))//Top Color
                    {
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(2).Trim();
                        TopColorValue = AttriValueStr;
                    }
                    else
                    {
                        // As in TableCharacter, an entry with no '=' throws and returns the
                        // exception message. Keys are compared after ToUpper here, so lower-case
                        // keys also match, and unknown keys are ignored.
                        AttriType = vApt.AdditionalAttributes[i].Substring(0, vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
                        AttriValueStr = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                        switch (AttriType.ToUpper())
                        {
                            case "BL":
                                BorderLineStyle = true;
                                // BL, BW and ST values are integer members of the Word enums, cast
                                // without range checks.
                                LineStyleValue = (WdLineStyle)int.Parse(AttriValueStr);
                                break;
                            case "BW":
                                WidthValue = true;
                                LineWidthValue = (WdLineWidth)int.Parse(AttriValueStr);
                                break;
                            case "ST":
                                ShadowValue = true;
                                TextureValue = (WdTextureIndex)int.Parse(AttriValueStr);
                                break;
                            case "LV":
                                // LV stays as text and is passed to the helper unchanged.
                                LevelValue = AttriValueStr;
                                break;
                        }
                    }
                }
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    {
                        Table t = WordDoc.Tables[i];
                        Cell theCell = null;
                        // Whole-table scope calls the helper once and passes the table itself,
                        // while every per-cell call below passes null in that position. An empty
                        // scope checks nothing and passes.
                        if (BorderPosition == "0")//全部比较
                        { 
                            theCell = t.Cell(1, 1);//这里单元格是假值
                            if (!GetTableBorderRes(WordDoc, theCell, ColorValue, BorderStart, BorderType, ShadowValue, 
                                TextureValue, SideColorValue, TopColorValue, LevelValue, BorderLineStyle, LineStyleValue, 
                                WidthValue, LineWidthValue, BorderColorValue, t))
                                return vApt.ErrorInfo;
                        }
                        else if (BorderPosition != "")//指定比较
                        {
                            if (BorderPosition.IndexOf(":") < 0)//指定行或列比较
                            {
                                // Single address: row part 0 checks each cell of that column,
                                // column part 0 each cell of that row, and otherwise one cell. Any
                                // out-of-range part fails with ErrorInfo before t.Cell is called.
                                int[] rc = GetRowColByTableAdress(BorderPosition);
                                if (rc[0] == 0)//全部行，单行比较
                                {                                              
                                    if (rc[1] <= t.Columns.Count)
                                    {
                                        for (int j = 1; j <= t.Rows.Count; j++)
                                        {
                                            theCell = t.Cell(j, rc[1]);
                                            if (!GetTableBorderRes(WordDoc, theCell, ColorValue, BorderStart, BorderType, ShadowValue, TextureValue,
                                                SideColorValue, TopColorValue, LevelValue,
                                                BorderLineStyle, LineStyleValue, WidthValue, LineWidthValue, BorderColorValue, null))
                                                return vApt.ErrorInfo;
                                        }
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[1] == 0)//指定行，全部列比较
                                {
                                    if (rc[0] <= t.Rows.Count)
                                    {
                                        for (int k = 1; k <= t.Columns.Count; k++)
                                        {
                                            theCell = t.Cell(rc[0], k);
                                            if (!GetTableBorderRes(WordDoc, theCell, ColorValue, BorderStart, BorderType, ShadowValue, TextureValue,
                                                SideColorValue, TopColorValue, LevelValue,
                                                BorderLineStyle, LineStyleValue, WidthValue, LineWidthValue, BorderColorValue, null))
                                                return vApt.ErrorInfo;
                                        }
                                        continue;
                                    }
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else if (rc[0] <= t.Rows.Count && rc[1] <= t.Columns.Count)
                                {
                                    // A single cell's result is final: a pass continues to the
                                    // closing return, and a failure returns ErrorInfo.
                                    theCell = t.Cell(rc[0], rc[1]);
                                    if (GetTableBorderRes(WordDoc, theCell, ColorValue, BorderStart, BorderType, ShadowValue, TextureValue,
                                                SideColorValue, TopColorValue, LevelValue,
                                                BorderLineStyle, LineStyleValue, WidthValue, LineWidthValue, BorderColorValue, null))
                                        continue;
                                    else
                                        return vApt.ErrorInfo;
                                }
                                else
                                    return vApt.ErrorInfo;
                            }
                            else//指定行列比较
                            { 
                                // Colon span: the same reading-order selection as in
                                // TableCharacter, checked cell by cell, with the first failing
                                // cell ending the method.
                                int[] rc1 = GetRowColByTableAdress(BorderPosition.Substring(0, BorderPosition.IndexOf(":")));
                                int[] rc2 = GetRowColByTableAdress(BorderPosition.Substring(BorderPosition.IndexOf(":") + 1));
                                for (int j = 1; j <= t.Rows.Count; j++)
                                {
                                    for (int k = 1; k <= t.Columns.Count; k++)
                                    {
                                        if ((j == rc1[0] && j == rc2[0] && k >= rc1[1] && k <= rc2[1]) ||
                                            (j == rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                            (j > rc1[0] && j < rc2[0] && k >= rc1[1]) ||
                                            (j > rc1[0] && j == rc2[0] && k <= rc2[1]))
                                        {
                                            theCell = t.Cell(j, k);
                                            if (!GetTableBorderRes(WordDoc, theCell, ColorValue, BorderStart, BorderType, ShadowValue, TextureValue,
                                                SideColorValue, TopColorValue, LevelValue,
                                                BorderLineStyle, LineStyleValue, WidthValue, LineWidthValue, BorderColorValue, null))
                                                return vApt.ErrorInfo;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached when every selected cell passes, when the scope is empty, or when a
                // nonpositive index matched no table.
                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 表格公式
        /// </summary>
        /// <param name="WordDoc"></param>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string TableFormula(Document WordDoc, Appointer vApt)
        {
            try
            {
                // Attributes[0] is the table, [1] a single cell address and [2] the expected
                // formula text; all three are required.
                int TableIndex = int.Parse(vApt.Attributes[0]);//table
                string CellIndex = vApt.Attributes[1];//1:2
                // The expected formula has every '=' and space removed and is upper-cased, so
                // "=Sum(Above)" becomes "SUM(ABOVE)".
                string FormulaRule = vApt.Attributes[2].Replace("=", "").Replace(" ", "").ToUpper();
                if (WordDoc.Tables.Count == 0 || TableIndex > WordDoc.Tables.Count)
                    return vApt.ErrorInfo;
                for (int i = 1; i <= WordDoc.Tables.Count; i++)
                {
                    if (i == TableIndex)
                    {
                        Table t = WordDoc.Tables[i];
                        // Unlike the other checks, this address has no whole-row or whole-column
                        // meaning; the two numbers are used directly as row and column.
                        int[] rc = GetRowColByTableAdress(CellIndex);
                        if (rc[0] <= t.Rows.Count && rc[1] <= t.Columns.Count)
                        {
                            // The cell is reached through Rows[row].Cells[col], which counts the
                            // position within that row.
                            Cell theCell = t.Rows[rc[0]].Cells[rc[1]];
                            if (theCell.Range.Fields.Count > 0)
                            {
                                // Only the first field in the cell is read. Its code is normalised
                                // the same way, and the check passes when the expected text
                                // contains it. Example: field code " =SUM(ABOVE) " becomes
                                // "SUM(ABOVE)", which "SUM(ABOVE)" contains.
                                if (FormulaRule.Contains(theCell.Range.Fields[1].Code.Text.ToUpper().Replace(" ", "").Replace("=", "")))
                                    return "";
                                else
                                    continue;
                            }
                            else
                            {
                                // A cell with no field, or a field whose code is not found,
                                // continues past the table and falls through to the failure
                                // return.
                                continue;
                            }

                        }
                        else
                            return vApt.ErrorInfo;
                    }
                }//for循环
                // Failure is the default here: only a matching field returns the pass value, so
                // unlike the other checks an index of 0 or below also fails.
                return vApt.ErrorInfo;
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion
    }
}
