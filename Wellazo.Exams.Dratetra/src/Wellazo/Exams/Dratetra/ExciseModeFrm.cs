namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Collections.Trees;
    using Wellazo.Exams.DataAccess;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 练习一个知识点（含下级知识点）的选择题
    /// </summary>
    public class ExciseModeFrm : Form
    {
        private Label lblKnowledge;

        public ExciseModeFrm()
        {
            this.InitializeComponent();
        }

        public TreeNode<Knowledge> Node { get; set; }

        public Subject Subject { get; set; }

        private void ExciseModeFrm_Load(object sender, EventArgs e)
        {
            this.lblKnowledge.Text = this.Node.Value.Name;
        }

        private void ExciseModeFrm_Shown(object sender, EventArgs e)
        {
            using (ChoiceFrm frm = new ChoiceFrm(this.Node.Value.TotalChoiceQuestions.ToList(), ExamMode.Exam) { Knowledge = this.Node.Value })
            {
                frm.ShowDialog();
            }
            base.Close();
        }

        private void InitializeComponent()
        {
            this.lblKnowledge = new Label();
            base.SuspendLayout();
            this.lblKnowledge.Dock = DockStyle.Fill;
            this.lblKnowledge.Font = new Font("宋体", 10.5f, FontStyle.Bold);
            this.lblKnowledge.Name = "lblKnowledge";
            this.lblKnowledge.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(300, 80);
            base.Controls.Add(this.lblKnowledge);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "ExciseModeFrm";
            base.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "知识点练习";
            base.Load += new EventHandler(this.ExciseModeFrm_Load);
            base.Shown += new EventHandler(this.ExciseModeFrm_Shown);
            base.ResumeLayout(false);
        }
    }
}
