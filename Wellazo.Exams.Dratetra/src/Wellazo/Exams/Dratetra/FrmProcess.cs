namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Collections;
    using Wellazo.Exams.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 作答进度：每个题型已做/总数及未做的题号；交卷时由考生确认
    /// </summary>
    public class FrmProcess : Form
    {
        private ListView lvProcess;
        private ColumnHeader colType;
        private ColumnHeader colDone;
        private ColumnHeader colNoDone;
        private Label lblNotice;
        private Button BtnCommit;
        private Button BtnCancel;

        public FrmProcess(GroupDictionary<QuestionType, Question> questions, bool handIn)
        {
            this.InitializeComponent();
            foreach (KeyValuePair<QuestionType, ICollection<Question>> pair in questions)
            {
                int done = pair.Value.Count(q => q.IsDone);
                string noDone = string.Join("、", pair.Value.Where(q => !q.IsDone).Select(q => q.QuestionNo.ToString()));
                this.lvProcess.Items.Add(new ListViewItem(new[] { pair.Key.Name, string.Format("{0}/{1}", done, pair.Value.Count), noDone }));
            }
            this.lblNotice.Visible = this.BtnCommit.Visible = handIn;
            this.BtnCancel.Text = handIn ? "取  消" : "关  闭";
        }

        /// <summary>
        /// 考生确认交卷
        /// </summary>
        public bool Commit { get; private set; }

        private void BtnCommit_Click(object sender, EventArgs e)
        {
            this.Commit = true;
            base.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.lvProcess = new ListView();
            this.colType = new ColumnHeader();
            this.colDone = new ColumnHeader();
            this.colNoDone = new ColumnHeader();
            this.lblNotice = new Label();
            this.BtnCommit = new Button();
            this.BtnCancel = new Button();
            base.SuspendLayout();
            this.colType.Text = "题型";
            this.colType.Width = 160;
            this.colDone.Text = "已做/总数";
            this.colDone.Width = 90;
            this.colNoDone.Text = "未做题号";
            this.colNoDone.Width = 220;
            this.lvProcess.Columns.AddRange(new[] { this.colType, this.colDone, this.colNoDone });
            this.lvProcess.FullRowSelect = true;
            this.lvProcess.Location = new Point(12, 12);
            this.lvProcess.Name = "lvProcess";
            this.lvProcess.Size = new Size(476, 200);
            this.lvProcess.View = View.Details;
            this.lblNotice.ForeColor = Color.FromArgb(240, 96, 0);
            this.lblNotice.Location = new Point(12, 224);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(260, 20);
            this.lblNotice.Text = "交卷后不能再作答，是否交卷？";
            this.BtnCommit.Location = new Point(296, 220);
            this.BtnCommit.Name = "BtnCommit";
            this.BtnCommit.Size = new Size(90, 28);
            this.BtnCommit.Text = "确定交卷";
            this.BtnCommit.Click += new EventHandler(this.BtnCommit_Click);
            this.BtnCancel.Location = new Point(398, 220);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(90, 28);
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.BtnCancel;
            base.ClientSize = new Size(500, 260);
            base.Controls.Add(this.lvProcess);
            base.Controls.Add(this.lblNotice);
            base.Controls.Add(this.BtnCommit);
            base.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FrmProcess";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "作答进度";
            base.ResumeLayout(false);
        }
    }
}
