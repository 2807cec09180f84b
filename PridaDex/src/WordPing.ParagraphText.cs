/*
 * Flattens a Word paragraph to a string, replacing each field with the one character after the
 * first comma in its field code.
 */
using System;
using System.Windows.Forms;
using Wellazo;
using Wellazo.Windows;
using Word = Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        public static string GetParagraphText(Word.Paragraph vPara)
        {
            string getParagraphText = "";
            // Without fields, the range text is used with its carriage returns removed.
            if (vPara.Range.Fields.Count == 0)
            {
                getParagraphText = vPara.Range.Text.Replace("\r", "");
            }
            else 
            {
                // Every character inside a field reports that field, so its result start is
                // remembered to emit it once; -1 matches no position.
                int vLastFieldStart = -1;
                // Word collections are 1-based.
                for (int c = 1; c <= vPara.Range.Characters.Count; c++)
                {
                    if (vPara.Range.Characters[c].Fields.Count > 0)
                    {
                        Word.Field vField = vPara.Range.Characters[c].Fields[1];
                        if (vField.Result.Start != vLastFieldStart)
                        {
                            vLastFieldStart = vField.Result.Start;
                            string vTemp = vField.Code.Text;
                            // With no comma, IndexOf gives -1, so the code's first character is
                            // taken.
                            getParagraphText += vTemp.Substring(vTemp.IndexOf(",") + 1, 1);
                        }
                    }
                    else
                    {
                        getParagraphText += vPara.Range.Characters[c].Text;

                    }
                }
            }
            return getParagraphText;


        }

    }
}
