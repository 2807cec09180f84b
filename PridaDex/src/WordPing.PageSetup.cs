/*
 * Checks one page-setup property of a Word document against an expected value taken from the
 * Appointer, returning an empty string on success, vApt.ErrorInfo on the first mismatch, or an
 * exception message. The first switch parses vApt.Attributes and AdditionalAttributes into local
 * expected values and "was set" flags for the one PageSetupType selected by Attributes[1]. The
 * page count is then read, and the pages to check are chosen from Attributes[0]. The second switch
 * walks those pages in order and compares each page's PageSetup with the parsed values.
 * CompareNumber, CompareMarginType and DratetraWordHelper do the numeric, margin-type and
 * page-list work.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing:IPing
    {
        #region 页面设置验证
        /// <summary>
        /// 页面设置验证
        /// </summary>
        /// <param name="vApt"></param>
        /// <returns></returns>
        public static string PageSetup(Document wordDoc, Appointer vApt)
        {
            // Holds the result returned after the try/catch: "" when every checked page passes, or
            // the exception message when parsing or a Word call throws.
            string ret;
            try
            {
                // The document is used through dynamic, so the ComputeStatistics, GoTo and
                // Application calls below are bound at run time.
                dynamic wordApp=wordDoc;
                // Attributes[0] is the page selection and Attributes[1] must be an integer
                // PageSetupType, otherwise Convert throws and the catch returns its message.
                string attributesToPing = vApt.Attributes[0];
                PageSetupType attributesFlag = (PageSetupType)Convert.ToInt32(vApt.Attributes[1]);
                string attributesValue = "";
                // The third attribute is optional, and an empty attributesValue is treated below
                // as "nothing to compare".
                if (vApt.Attributes.Count > 2)
                {
                    attributesValue = vApt.Attributes[2];
                }
                // Each expected value left as "" is skipped in the comparison pass, so only the
                // keys actually given are checked.
                string mtop = "";
                string mbottom = "";
                string mleft = "";
                string mright = "";
                string cutpos = "";
                string marginType = "";
                string HeaderPos = "";
                string FooterPos = "";
                string PgHeight = "";
                string PgWidth = "";
                // These enum defaults apply only when a flag below is set, except pgKindes, which
                // keeps A4 if the paper name matches no case.
                WdOrientation pgOrientation = WdOrientation.wdOrientPortrait;
                WdGutterStyle cpos = WdGutterStyle.wdGutterPosLeft;
                WdPaperSize pgKindes = WdPaperSize.wdPaperA4;
                string pgKinds = "";
                // These flags record whether an expected orientation, gutter position or paper
                // kind was supplied, because the enum fields always hold some value.
                bool IsPersetOrni = false;
                bool IsPersetCpos = false;
                bool IsPersetPgKind = false;
                string sName = "";
                string sValue = "";
                // First pass: only the branch for attributesFlag fills its locals, so for example
                // the margin fields stay empty unless the flag is Margins.
                switch (attributesFlag)
                { //根据标记判断
                    case PageSetupType.Margins:
                        // Each additional attribute is a one-letter key followed by its value,
                        // e.g. "T2.5" gives mtop = "2.5"; unknown letters are ignored and an empty
                        // entry makes Substring throw.
                        for (int index = 0; index < vApt.AdditionalAttributes.Count; index++)
                        {//提取附加属性
                            sName = vApt.AdditionalAttributes[index].Substring(0, 1).ToUpper();
                            sValue = vApt.AdditionalAttributes[index].Substring(1).Trim();
                            switch (sName)
                            {
                                case "T":
                                    mtop = sValue;
                                    break;
                                case "B":
                                    mbottom = sValue;
                                    break;
                                case "L":
                                    mleft = sValue;
                                    break;
                                case "R":
                                    mright = sValue;
                                    break;
                            }
                        }
                        break;
                    // The gutter width comes from the third attribute rather than from
                    // AdditionalAttributes.
                    case PageSetupType.Gutter:
                        cutpos = attributesValue;
                        break;
                    case PageSetupType.Paper:
                        // Paper entries use one-letter keys: "W" and "H" carry a size right after
                        // the letter, and "T" carries a paper name after "=".
                        for (int index = 0; index < vApt.AdditionalAttributes.Count; index++)
                        {//提取附加属性
                            sName = vApt.AdditionalAttributes[index].Substring(0, 1).ToUpper();
                            sValue = vApt.AdditionalAttributes[index].Substring(1).Trim();
                            switch (sName)
                            {
                                case "W":
                                    PgWidth = sValue;
                                    break;
                                case "H":
                                    PgHeight = sValue;
                                    break;
                                case "T":
                                    // The paper name is everything after the first "=", so "T=A4"
                                    // gives "A4"; without "=", IndexOf returns -1 and the whole
                                    // entry, key letter included, is used.
                                    sValue = vApt.AdditionalAttributes[index].Substring(vApt.AdditionalAttributes[index].IndexOf("=") + 1).Trim();   //截取该页代码
                                    if (sValue != "")
                                    {
                                        IsPersetPgKind = true;
                                    }
                                    // pgKinds keeps the normalised name, spaces removed and
                                    // upper-cased, so the comparison pass can pick out the names
                                    // that are checked by size instead of by enum.
                                    pgKinds = sValue.Replace(" ", "").ToUpper(); //将要比较的文本都加上大
                                    var pgordernum = sValue.Replace(" ", "").ToUpper();
                                    // Maps the normalised name to a WdPaperSize, for example "16开"
                                    // to wdPaperB5; names matching no case leave pgKindes at its
                                    // A4 default.
                                    switch (pgordernum)  //根据纸张类型进行判断
                                    {
                                        case "A3":
                                            pgKindes = WdPaperSize.wdPaperA3;
                                            break;
                                        case "A4":
                                            pgKindes = WdPaperSize.wdPaperA4;
                                            break;
                                        // B4, 32开 and 大32开 map to wdPaperCustom here, but the
                                        // comparison pass checks them by exact width and height
                                        // instead.
                                        case "B4":
                                        case "B4(JIS)":
                                            pgKindes = WdPaperSize.wdPaperCustom;
                                            break;
                                        case "B5":
                                        case "B5(JIS)":
                                            pgKindes = WdPaperSize.wdPaperB5;
                                            break;
                                        case "信纸":
                                            pgKindes = WdPaperSize.wdPaperLetter;
                                            break;
                                        case "TABLOID":
                                            pgKindes = WdPaperSize.wdPaperTabloid;
                                            break;
                                        case "法律专用纸":
                                            pgKindes = WdPaperSize.wdPaperLegal;
                                            break;
                                        case "EXECUTIVE":
                                            pgKindes = WdPaperSize.wdPaperExecutive;
                                            break;
                                        case "信封#10":
                                            pgKindes = WdPaperSize.wdPaperEnvelope10;
                                            break;
                                        case "信封MONARCH":
                                            pgKindes = WdPaperSize.wdPaperEnvelopeMonarch;
                                            break;
                                        case "16":
                                        case "16开":
                                        case "16开(18.4X26厘米)":
                                            pgKindes = WdPaperSize.wdPaperB5;
                                            break;
                                        case "32":
                                        case "32开":
                                        case "32开(13X18.4厘米)":
                                            pgKindes = WdPaperSize.wdPaperCustom;
                                            break;
                                        case "大32":
                                        case "大32开":
                                        case "大32开(14X20.3厘米)":
                                            pgKindes = WdPaperSize.wdPaperCustom;
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    case PageSetupType.CutterPosition:
                        // Only the first additional attribute is read, as "NAME=VALUE"; it must
                        // contain "=", or Substring(0, -1) throws and the catch returns the
                        // message.
                        sName = vApt.AdditionalAttributes[0].Substring(0, vApt.AdditionalAttributes[0].IndexOf("=")).Trim().ToUpper();
                        sValue = vApt.AdditionalAttributes[0].Substring(vApt.AdditionalAttributes[0].IndexOf("=") + 1).Trim();
                        switch (sName)
                        {
                            case "PD":
                                if (sValue != "")
                                {
                                    IsPersetCpos = true;
                                }
                                // Digits select the gutter side: "0" top, "1" left, "2" right. Any
                                // other non-empty value still sets IsPersetCpos and keeps the left
                                // default.
                                switch (sValue)
                                {
                                    case "0":
                                        cpos = WdGutterStyle.wdGutterPosTop;
                                        break;
                                    case "1":
                                        cpos = WdGutterStyle.wdGutterPosLeft;
                                        break;
                                    case "2":
                                        cpos = WdGutterStyle.wdGutterPosRight;
                                        break;
                                }
                                break;
                        }
                        break;
                    case PageSetupType.Orientation:
                        if (attributesValue != "")
                        {
                            IsPersetOrni = true;
                        }
                        // "0" or "L>C" expects portrait and "1" or "L<C" expects landscape. Any
                        // other non-empty value sets the flag but leaves the portrait default.
                        var numrti = attributesValue.ToUpper();
                        switch (numrti) //判断页面方向
                        {
                            case "0":
                            case "L>C":
                                pgOrientation = WdOrientation.wdOrientPortrait;
                                break;
                            case "1":
                            case "L<C":
                                pgOrientation = WdOrientation.wdOrientLandscape;
                                break;
                        }
                        break;
                    // A non-empty margin type makes the shared Margins/MarginType branch below
                    // call CompareMarginType instead of comparing single margins.
                    case PageSetupType.MarginType:
                        marginType = attributesValue;
                        break;
                    case PageSetupType.HeaderFooterPading:
                        for (int index = 0; index < vApt.AdditionalAttributes.Count; index++)
                        {//提取附加属性
                            // Header and footer keys are two letters, e.g. "HD1.2" gives HeaderPos
                            // = "1.2" and "FD0.8" gives FooterPos = "0.8".
                            sName = vApt.AdditionalAttributes[index].Substring(0, 2).ToUpper();
                            sValue = vApt.AdditionalAttributes[index].Substring(2).Trim();
                            switch (sName)
                            {
                                case "HD":
                                    HeaderPos = sValue;
                                    break;
                                case "FD":
                                    FooterPos = sValue;
                                    break;
                            }
                        }
                        break;
                }
                var StatisticType = WdStatistic.wdStatisticPages;  //页面数量
                // Word's page statistic supplies the upper bound for both the page-list parsing
                // and the loop below.
                var PageNums = (int)wordApp.ComputeStatistics(StatisticType);
                var IsInvalid = false;
                // Turns the page selection text into page numbers within 1..PageNums; if IsInvalid
                // comes back true, the check fails before any page is visited.
                var pagenum = DratetraWordHelper.GetNumByString(attributesToPing, PageNums, ref IsInvalid);   //获取要验证的页码
                if (IsInvalid)
                {
                    return vApt.ErrorInfo;
                }
                object Go_To = WdGoToItem.wdGoToPage;
                object WdDirection = WdGoToDirection.wdGoToAbsolute;
                // Pages are visited in ascending order and the method returns on the first failing
                // page, so later pages are not examined.
                for (var i = 1; i <= PageNums; i++)
                {
                    // A leading 0 in the list selects every page; otherwise only the listed pages
                    // are checked.
                    if (pagenum[0] == 0 || pagenum.Contains(i))
                    {
                        object PgNum = i;
                        // GoTo with an absolute page number gives a range on page i, and its
                        // PageSetup is the section setup that applies to that page.
                        Microsoft.Office.Interop.Word.PageSetup pgset = wordApp.GoTo(What: Go_To, Which: WdDirection, Count: Missing, Name: PgNum).PageSetup;

                        // Second pass: the same flag picks which PageSetup properties are compared
                        // with the values parsed above.
                        switch (attributesFlag)
                        {
                            case PageSetupType.Margins:
                            case PageSetupType.MarginType:
                                // With flag Margins, marginType is always empty, so only the given
                                // single margins are compared. With flag MarginType and no third
                                // attribute, nothing at all is checked.
                                if (marginType == "")
                                {
                                    if (mtop != "" && !CompareNumber(wordApp.Application, pgset.TopMargin, mtop))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                    if (mbottom != "" && !CompareNumber(wordApp.Application, pgset.BottomMargin, mbottom))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                    if (mleft != "" && !CompareNumber(wordApp.Application, pgset.LeftMargin, mleft))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                    if (mright != "" && !CompareNumber(wordApp.Application, pgset.RightMargin, mright))
                                    {
                                        return vApt.ErrorInfo;
                                    }
                                    break;
                                }
                                // The named margin type is judged from all four actual margins
                                // together, in left, right, top, bottom order.
                                if (!CompareMarginType(marginType, pgset.LeftMargin, pgset.RightMargin, pgset.TopMargin, pgset.BottomMargin))
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case PageSetupType.Gutter:
                                // An empty cutpos, when no third attribute was given, means the
                                // gutter width is not checked.
                                if (cutpos != "" && !CompareNumber(wordApp.Application, pgset.Gutter, cutpos))
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case PageSetupType.Paper:
                                if (IsPersetPgKind)
                                {
                                    // pgKinds is already upper-cased; these three groups are the
                                    // names mapped to wdPaperCustom above, so they are checked by
                                    // exact size.
                                    switch ((pgKinds).ToUpper())
                                    {
                                        case "B4":
                                        case "B4(JIS)":
                                            // Sizes are compared as two-decimal strings, so a
                                            // width must round to exactly this text, with no
                                            // tolerance beyond the F2 rounding.
                                            if (pgset.PageWidth.ToString("F2") !="728.60" ||
                                                 pgset.PageHeight.ToString("F2") !="1031.95")
                                            {  return vApt.ErrorInfo;}
                                            break;
                                        case "32":
                                        case "32开":
                                        case "32开(13X18.4厘米)":
                                            if (pgset.PageWidth.ToString("F2") != "368.55" ||
                                                pgset.PageHeight.ToString("F2") != "521.65")
                                            {  return vApt.ErrorInfo;}
                                            break;
                                        case "大32":
                                        case "大32开":
                                        case "大32开(14X20.3厘米)":
                                            if (pgset.PageWidth.ToString("F2") != "396.90" ||
                                                pgset.PageHeight.ToString("F2") != "575.50")
                                            {  return vApt.ErrorInfo;}
                                            break;
                                        // All other names compare the mapped enum with Word's
                                        // PaperSize; an unmatched name is compared as A4.
                                        default:
                                            if (pgKindes != pgset.PaperSize)
                                            {
                                                return vApt.ErrorInfo;
                                            }
                                            break;
                                    }
                                }
                                // An explicit width or height is checked in addition to any
                                // paper-kind check, and both must pass.
                                if (PgWidth != "" && !CompareNumber(wordApp.Application, pgset.PageWidth, PgWidth))
                                {
                                    return vApt.ErrorInfo;
                                }
                                if (PgHeight != "" && !CompareNumber(wordApp.Application, pgset.PageHeight, PgHeight))
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case PageSetupType.CutterPosition:
                                // Only a supplied "PD" value is checked; a missing or differently
                                // named key leaves IsPersetCpos false, so every page passes.
                                if (IsPersetCpos && pgset.GutterPos != cpos)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case PageSetupType.Orientation:
                                // Orientation is compared only when a third attribute was given.
                                if (IsPersetOrni && pgset.Orientation != pgOrientation)
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                            case PageSetupType.HeaderFooterPading:
                                // Header and footer distances are checked independently, and each
                                // is skipped when its key was absent.
                                if (HeaderPos != "" && !CompareNumber(wordApp.Application, pgset.HeaderDistance, HeaderPos))
                                {
                                    return vApt.ErrorInfo;
                                }
                                if (FooterPos != "" && !CompareNumber(wordApp.Application, pgset.FooterDistance, FooterPos))
                                {
                                    return vApt.ErrorInfo;
                                }
                                break;
                        }
                    }
                }
                // Reached only after every selected page has passed, so an empty string signals
                // success to the caller.
                ret = "";
            }
            catch (Exception ex)
            {
                // Any failure in parsing, in the Word interop calls or in the helpers is reported
                // as the exception text rather than as ErrorInfo.
                ret = ex.Message;
            }
            return ret;
        }
        #endregion


    }
}
