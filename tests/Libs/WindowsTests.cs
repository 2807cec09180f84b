using System;
using System.Drawing;
using System.Windows.Forms;
using Wellazo.Windows.Forms;
using Wellazo.Windows.SDKs;
using Wellazo.Windows.Text;
using Xunit;

namespace Tests.Libs
{
    [Collection("Program")]
    public class WindowsTests
    {
        [Fact]
        public void ShowNextHidesThePreviousFormUntilTheNextCloses()
        {
            using (var prev = new Form())
            using (var next = new Form())
            {
                prev.Show();
                prev.ShowNext(next);
                Assert.False(prev.Visible);
                Assert.True(next.Visible);
                next.Close();
                Assert.True(prev.Visible);
            }
            using (var prev = new Form())
            using (var next = new Form())
            using (var dialog = new Form())
            {
                prev.Show();
                prev.ShowNext(next, onclosedBack: false);
                next.Close();
                Assert.False(prev.Visible);

                // a dialog brings the previous form back once it is closed
                dialog.Shown += (o, e) => dialog.Close();
                prev.ShowNext(dialog, true);
                Assert.True(prev.Visible);
            }
        }

        [Fact]
        public void ShowNextCanClosePreviousForm()
        {
            using (var prev = new Form())
            using (var next = new Form())
            {
                bool closed = false;
                prev.FormClosed += (o, e) => closed = true;
                prev.Show();
                prev.ShowNext(next, prevClose: true);
                next.Close();
                Assert.True(closed);
            }
        }

        [Fact]
        public void ShowTopDialogShowsTheFormModally()
        {
            using (var form = new Form())
            {
                bool shown = false;
                form.Shown += (o, e) => { shown = true; form.Close(); };
                form.ShowTopDialog();
                Assert.True(shown);
                form.SetZIndex(WndlnsertAfter.HWND_NOTOPMOST);
            }
        }

        [Fact]
        public void WaterMarkTextBoxShowsTheHintOnlyWhileEmpty()
        {
            using (var box = new WaterMarkTextBox { Watermark = "name", WatermarkColor = Color.Gray, TextForeColor = Color.Black })
            {
                box.PasswordChar = '*';
                Assert.Null(box.Text);
                Assert.Equal(Color.Gray, box.ForeColor);

                box.Text = "secret";
                Assert.Equal("secret", box.Text);
                Assert.Equal(Color.Black, box.ForeColor);
                Assert.False(box.IsEmpty);

                box.Text = "";
                Assert.True(box.IsEmpty);
                Assert.Null(box.Text);
            }
        }

        [Fact]
        public void SetBorderPaintsTheClientEdge()
        {
            using (var panel = new Panel { Size = new Size(10, 10) })
            using (var bitmap = new Bitmap(10, 10))
            {
                panel.SetBorder(new BorderDrawStyle(Color.Red, ButtonBorderStyle.Solid, 1));
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 10, 10));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void RichTextHelperAppendsColouredText()
        {
            using (var form = new Form())
            using (var rtf = new RichTextBox())
            using (var share = new RichTextBox())
            {
                form.Controls.Add(rtf);
                form.Controls.Add(share);
                form.Show();
                // ASCII only: Mono's RichTextBox garbles other characters in RTF it copies itself
                rtf.AppendString("Q1 ", Color.Red);
                rtf.AppendString("A", Color.Blue, share);
                rtf.InsertString("!");
                Assert.Equal("Q1 A!", rtf.Text.TrimEnd());
                rtf.Select(0, 1);
                Assert.Equal(Color.Red.ToArgb(), rtf.SelectionColor.ToArgb());
            }
        }
    }
}
