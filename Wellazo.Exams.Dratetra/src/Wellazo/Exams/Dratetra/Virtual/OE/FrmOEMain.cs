namespace Wellazo.Exams.Dratetra.Virtual.OE
{
    using System;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 模拟的Outlook Express：写邮件，发送的邮件存入考生文件夹的outlook.mdb（表tbl_outemail）供评分
    /// </summary>
    public class FrmOEMain : Form
    {
        private string mdbPath;
        private Panel PanelHead;
        private Button BtnSend;
        private Button BtnAttach;
        private Label lblTo;
        private Label lblCopy;
        private Label lblSubject;
        private Label lblAttach;
        private TextBox txtTo;
        private TextBox txtCopy;
        private TextBox txtSubject;
        private TextBox txtAttach;
        private RichTextBox richContent;

        /// <summary>
        /// 打开的邮件窗体，关闭后为null
        /// </summary>
        public static FrmOEMain MailFrm { get; set; }

        public FrmOEMain(string mdbPath)
        {
            this.mdbPath = mdbPath;
            this.InitializeComponent();
        }

        private void BtnAttach_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { InitialDirectory = Path.GetDirectoryName(this.mdbPath) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtAttach.Text = Path.GetFileName(dialog.FileName);
                }
            }
        }

        private void BtnSend_Click(object sender, EventArgs e)
        {
            try
            {
                using (OleDbConnection cn = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.mdbPath))
                using (OleDbCommand cmd = cn.CreateCommand())
                {
                    // OleDb binds the parameters by position.
                    cmd.CommandText = "insert into tbl_outemail (c_addressee, c_copyfor, c_accessories, m_emailcont) values (?, ?, ?, ?)";
                    cmd.Parameters.AddWithValue("@addressee", this.txtTo.Text);
                    cmd.Parameters.AddWithValue("@copyfor", this.txtCopy.Text);
                    cmd.Parameters.AddWithValue("@accessories", this.txtAttach.Text);
                    cmd.Parameters.AddWithValue("@emailcont", this.richContent.Rtf);
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (OleDbException ex)
            {
                MessageBox.Show("邮件发送失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            MessageBox.Show("邮件已发送。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            base.Close();
        }

        private void FrmOEMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (MailFrm == this)
            {
                MailFrm = null;
            }
        }

        private void InitializeComponent()
        {
            this.PanelHead = new Panel();
            this.BtnSend = new Button();
            this.BtnAttach = new Button();
            this.lblTo = new Label();
            this.lblCopy = new Label();
            this.lblSubject = new Label();
            this.lblAttach = new Label();
            this.txtTo = new TextBox();
            this.txtCopy = new TextBox();
            this.txtSubject = new TextBox();
            this.txtAttach = new TextBox();
            this.richContent = new RichTextBox();
            this.PanelHead.SuspendLayout();
            base.SuspendLayout();
            this.BtnSend.Location = new Point(12, 8);
            this.BtnSend.Name = "BtnSend";
            this.BtnSend.Size = new Size(75, 28);
            this.BtnSend.Text = "发送(&S)";
            this.BtnSend.Click += new EventHandler(this.BtnSend_Click);
            this.BtnAttach.Location = new Point(93, 8);
            this.BtnAttach.Name = "BtnAttach";
            this.BtnAttach.Size = new Size(75, 28);
            this.BtnAttach.Text = "附件(&A)";
            this.BtnAttach.Click += new EventHandler(this.BtnAttach_Click);
            this.InitField(this.lblTo, "lblTo", "收件人：", this.txtTo, "txtTo", 46);
            this.InitField(this.lblCopy, "lblCopy", "抄送：", this.txtCopy, "txtCopy", 74);
            this.InitField(this.lblSubject, "lblSubject", "主题：", this.txtSubject, "txtSubject", 102);
            this.InitField(this.lblAttach, "lblAttach", "附件：", this.txtAttach, "txtAttach", 130);
            this.txtAttach.ReadOnly = true;
            this.PanelHead.Controls.Add(this.BtnSend);
            this.PanelHead.Controls.Add(this.BtnAttach);
            this.PanelHead.Controls.Add(this.lblTo);
            this.PanelHead.Controls.Add(this.txtTo);
            this.PanelHead.Controls.Add(this.lblCopy);
            this.PanelHead.Controls.Add(this.txtCopy);
            this.PanelHead.Controls.Add(this.lblSubject);
            this.PanelHead.Controls.Add(this.txtSubject);
            this.PanelHead.Controls.Add(this.lblAttach);
            this.PanelHead.Controls.Add(this.txtAttach);
            this.PanelHead.Dock = DockStyle.Top;
            this.PanelHead.Name = "PanelHead";
            this.PanelHead.Size = new Size(600, 160);
            this.richContent.Dock = DockStyle.Fill;
            this.richContent.Name = "richContent";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(600, 460);
            base.Controls.Add(this.richContent);
            base.Controls.Add(this.PanelHead);
            base.Name = "FrmOEMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新邮件 - Outlook Express";
            base.FormClosed += new FormClosedEventHandler(this.FrmOEMain_FormClosed);
            this.PanelHead.ResumeLayout(false);
            this.PanelHead.PerformLayout();
            base.ResumeLayout(false);
        }

        private void InitField(Label label, string labelName, string text, TextBox textBox, string textBoxName, int top)
        {
            label.Location = new Point(12, top + 3);
            label.Name = labelName;
            label.Size = new Size(60, 20);
            label.Text = text;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox.Location = new Point(78, top);
            textBox.Name = textBoxName;
            textBox.Size = new Size(510, 21);
        }
    }
}
