/*
 * Shows a note's rich text in a rich text box that fills the form and writes each change back into
 * that same Note object. The constructor stamps a creation time on a note with no content, builds
 * the controls, then loads the content. From then on, each TextChanged copies the RTF into the
 * note, bumps its Times count and sets IsModified for the caller to read.
 */
namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Exams.DataAccess;
    using System;
    using System.Windows.Forms;

    public class NoteFrm : Form
    {
        private bool isModified;
        private Wellazo.Exams.DataAccess.Note note;
        private RichTextBox richTextContent;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The note must not be null, since its Content is read at once; a null Content marks a new
        /// note and sets CreateDate to now.
        /// </summary>
        public NoteFrm(Wellazo.Exams.DataAccess.Note note)
        {
            this.Note = note;
            if (note.Content == null)
            {
                this.Note.CreateDate = DateTime.Now;
            }
            this.InitializeComponent();
            // The TextChanged handler is already wired at this point, so any change raised while
            // loading the RTF is counted like an edit.
            // Mono's Rtf setter throws on null (a new note); .NET's takes null as empty.
            this.richTextContent.Rtf = this.Note.Content ?? "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextContent = new RichTextBox();
            base.SuspendLayout();
            this.richTextContent.Dock = DockStyle.Fill;
            this.richTextContent.Location = new System.Drawing.Point(0, 0);
            this.richTextContent.Margin = new Padding(1);
            this.richTextContent.Name = "richTextContent";
            this.richTextContent.Size = new System.Drawing.Size(0x12d, 0x102);
            this.richTextContent.TabIndex = 0;
            this.richTextContent.Text = "";
            this.richTextContent.TextChanged += new EventHandler(this.richTextContent_TextChanged);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x12d, 0x102);
            base.Controls.Add(this.richTextContent);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "NoteFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "笔记";
            base.ResumeLayout(false);
        }

        private void richTextContent_TextChanged(object sender, EventArgs e)
        {
            this.Note.Content = this.richTextContent.Rtf;
            // Times grows by one per TextChanged event, so it counts change events rather than
            // saves.
            this.Note.Times++;
            this.IsModified = true;
        }

        public bool IsModified
        {
            get
            {
                return this.isModified;
            }
            set
            {
                this.isModified = value;
            }
        }

        public Wellazo.Exams.DataAccess.Note Note
        {
            get
            {
                return this.note;
            }
            set
            {
                this.note = value;
            }
        }
    }
}
