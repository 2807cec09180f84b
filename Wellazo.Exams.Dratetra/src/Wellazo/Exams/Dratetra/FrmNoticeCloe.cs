namespace Wellazo.Exams.Dratetra
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 交卷前提示考生文件夹中仍被打开的文件
    /// </summary>
    public class FrmNoticeCloe : Form
    {
        private Label lblNotice;
        private ListBox lbFiles;
        private Button BtnOK;
        private Button BtnCancel;

        public FrmNoticeCloe(IDictionary<string, Process> openFiles)
        {
            this.InitializeComponent();
            foreach (string file in openFiles.Keys)
            {
                this.lbFiles.Items.Add(Path.GetFileName(file));
            }
        }

        private void InitializeComponent()
        {
            this.lblNotice = new Label();
            this.lbFiles = new ListBox();
            this.BtnOK = new Button();
            this.BtnCancel = new Button();
            base.SuspendLayout();
            this.lblNotice.Location = new Point(12, 9);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(376, 36);
            this.lblNotice.Text = "以下文件仍被打开，请保存并关闭后再交卷。点击“确定”继续交卷。";
            this.lbFiles.Location = new Point(12, 48);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new Size(376, 124);
            this.BtnOK.DialogResult = DialogResult.OK;
            this.BtnOK.Location = new Point(196, 182);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new Size(90, 28);
            this.BtnOK.Text = "确  定";
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(298, 182);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(90, 28);
            this.BtnCancel.Text = "取  消";
            base.AcceptButton = this.BtnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.BtnCancel;
            base.ClientSize = new Size(400, 222);
            base.Controls.Add(this.lblNotice);
            base.Controls.Add(this.lbFiles);
            base.Controls.Add(this.BtnOK);
            base.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FrmNoticeCloe";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提示";
            base.ResumeLayout(false);
        }
    }
}
