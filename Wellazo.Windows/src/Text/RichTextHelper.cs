/*
 * Inserts images, plain text and RTF into a RichTextBox through the system clipboard, replacing
 * whatever the clipboard held. InsertImage and InsertString paste at the current selection when
 * the box accepts that format. AppendString and AppendRtf go through AppendImpl, which loads the
 * content into a scratch or caller-supplied box, optionally recolors it, copies it as RTF and
 * pastes that into the target. Every method returns the target box.
 */
namespace Wellazo.Windows.Text
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public static class RichTextHelper
    {
        public static RichTextBox InsertImage(this RichTextBox rtf, Image img)
        {
            Clipboard.SetDataObject(img);
            DataFormats.Format ff = DataFormats.GetFormat(DataFormats.Bitmap);
            // If the box cannot take a bitmap, nothing is inserted, but the image stays on the
            // clipboard.
            if (rtf.CanPaste(ff))
            {
                rtf.Paste(ff);
            }

            return rtf;
        }

        public static RichTextBox InsertString(this RichTextBox rtf, String str)
        {
            Clipboard.SetDataObject(str);
            DataFormats.Format ff = DataFormats.GetFormat(DataFormats.Text);
            if (rtf.CanPaste(ff))
            {
                rtf.Paste(ff);
            }

            return rtf;
        }

        /// <summary>
        /// 向textbox追加文本
        /// </summary>
        public static RichTextBox AppendString(this RichTextBox rtf, String str, Color color, RichTextBox sharertf = null)
        {
            AppendImpl(rtf, str, color, false, sharertf);
            return rtf;
        }

        private static void AppendImpl(this RichTextBox rtf, String str, Color? color, bool isrtf, RichTextBox sharertf = null)
        {
            RichTextBox tmpRtf = sharertf;

            if (tmpRtf == null)
            {
                tmpRtf = new RichTextBox();
            }

            //保存前一个color
            Color prevColor = tmpRtf.SelectionColor;

            // A null or empty str pastes nothing, though the scratch box is still cleared.
            tmpRtf.Clear();
            if (!String.IsNullOrEmpty(str))
            {
                if (isrtf)
                {
                    tmpRtf.Rtf = str;
                }
                else
                {
                    tmpRtf.Text = str;
                }

                // Selecting everything makes the color apply to all the content, while AppendRtf
                // with no color keeps the RTF's own colors.
                tmpRtf.SelectAll();
                if (color.HasValue)
                {
                    tmpRtf.SelectionColor = color.Value;
                }

                tmpRtf.Copy();

                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Rtf))
                {
                    rtf.Paste(DataFormats.GetFormat(DataFormats.Rtf));
                }
            }

            // A box created here is disposed. A shared one is kept for reuse, with its earlier
            // selection color put back.
            if (sharertf == null)
            {
                tmpRtf.Dispose();
            }
            else
            {
                sharertf.SelectionColor = prevColor;
            }
        }

        public static RichTextBox AppendRtf(this RichTextBox rtf, String rtf2, RichTextBox sharertf = null, Color? color = null)
        {
            AppendImpl(rtf, rtf2, color, true, sharertf);
            return rtf;
        }
    }
}
