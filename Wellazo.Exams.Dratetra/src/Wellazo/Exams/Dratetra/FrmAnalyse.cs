namespace Wellazo.Exams.Dratetra
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 试题评析
    /// </summary>
    public class FrmAnalyse : Form
    {
        private RichTextBox richAnalyse;

        public FrmAnalyse(string rtf)
        {
            this.InitializeComponent();
            this.richAnalyse.Rtf = rtf;
        }

        private void InitializeComponent()
        {
            this.richAnalyse = new RichTextBox();
            base.SuspendLayout();
            this.richAnalyse.BackColor = Color.White;
            this.richAnalyse.Dock = DockStyle.Fill;
            this.richAnalyse.Name = "richAnalyse";
            this.richAnalyse.ReadOnly = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(600, 400);
            base.Controls.Add(this.richAnalyse);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FrmAnalyse";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "试题评析";
            base.ResumeLayout(false);
        }
    }
}
