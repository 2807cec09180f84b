/*
 * Checks a Word document's text against an expected string and returns "" on a match, the
 * appointer's error text when nothing matches or the paragraph spec is bad, or an exception
 * message. The paragraph spec and match mode come from vApt.Attributes, and the expected text
 * comes from AdditionalAttributes[0]. All Word access runs through a dynamic wrapper over the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    { 
        public string InputText(Document wordDoc, Appointer vApt)
        {
            return ComDynamicInvoke.Dyanmic<Document, string>(wordDoc, (dynamic WordDoc) =>
            {
                try
                {
                    string attributeText = vApt.Attributes[0];
                    MatchType matchType = (MatchType)Convert.ToInt32(vApt.Attributes[1]);
                    string serialTypeName = vApt.AdditionalAttributes[0];
                    bool flagError = false;
                    // Turns attributeText into paragraph numbers, given the document's paragraph
                    // count; a 0 in the list switches to comparing the whole document.
                    List<int> numList = DratetraWordHelper.GetNumByString(attributeText, WordDoc.Paragraphs.Count, ref flagError);
                    if (flagError)
                        return vApt.ErrorInfo;
                    if (numList.Contains(0))
                    {
                        bool matchIsChecked = matchType == MatchType.Whole;
                        // Whole mode strips the paragraph marks "\r" first, so the text "Abc\r"
                        // equals "Abc".
                        dynamic isPassed = matchIsChecked && WordDoc.Content.Text.Replace("\r", "") == serialTypeName;
                        if (!isPassed)
                        {
                            bool matchIsContainChecked = matchType == MatchType.Contain;
                            // Contain mode searches the raw text with the marks still in it; any
                            // other match type never passes.
                            isPassed = isPassed || matchIsContainChecked && WordDoc.Content.Text.Contains(serialTypeName);
                            if (isPassed)
                                return "";
                        }
                        else
                            return "";
                    }
                    else
                    {
                        // The first listed paragraph that matches returns success, and control
                        // reaches the error return only if none match. Word numbers paragraphs
                        // from 1.
                        foreach (int index in numList)
                        {
                            dynamic paragraph = WordDoc.Paragraphs[index];
                            bool matchIsChecked = matchType == MatchType.Whole;
                            dynamic isPassed = matchIsChecked && paragraph.Range.Text.Replace("\r", "") == serialTypeName;
                            if (!isPassed)
                            {
                                bool matchIsContainChecked = matchType == MatchType.Contain;
                                isPassed = isPassed || matchIsContainChecked && paragraph.Range.Text.Contains(serialTypeName);
                                if (isPassed)
                                    return "";
                            }
                            else
                                return "";
                        }
                    }
                    return vApt.ErrorInfo;
                }
                catch (Exception ex)
                {
                    // A failure, such as a non-numeric match type attribute, comes back as its
                    // message instead of being thrown.
                    return ex.Message;
                }
            });
        }
    }
}
