using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UI.Forms
{
    partial class ExamBarFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamBarFrm));
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.PanelMain = new System.Windows.Forms.Panel();
            this.PanelRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.PanelOperation = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblStudentName = new System.Windows.Forms.Label();
            this.lblPassport = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTimer = new System.Windows.Forms.Label();
            this.BtnExamPath = new System.Windows.Forms.Button();
            this.BtnHide = new System.Windows.Forms.Button();
            this.BtnProces = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.BtnCommit = new System.Windows.Forms.Button();
            this.PanelLeft = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelMain.SuspendLayout();
            this.PanelRight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.PanelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClock
            // 
            this.timerClock.Interval = 1000;
            this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            // 
            // PanelMain
            // 
            this.PanelMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))),((int)(((byte)(94)))),((int)(((byte)(122))))); 
            this.PanelMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PanelMain.BackgroundImage")));
            this.PanelMain.BackgroundImageLayout = ImageLayout.None;
            this.PanelMain.Controls.Add(this.PanelRight);
            this.PanelMain.Controls.Add(this.PanelLeft);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(8, 7);
            this.PanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(1269, 34);
            this.PanelMain.TabIndex = 0;
            // 
            // PanelRight
            // 
            this.PanelRight.Controls.Add(this.panel2);
            this.PanelRight.Controls.Add(this.PanelOperation);
            this.PanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelRight.Location = new System.Drawing.Point(72, 0);
            this.PanelRight.Name = "PanelRight";
            this.PanelRight.Size = new System.Drawing.Size(1197, 34);
            this.PanelRight.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(352, 34);
            this.panel2.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(352, 34);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "二级C语言程序设计";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelOperation
            // 
            this.PanelOperation.Controls.Add(this.pictureBox1);
            this.PanelOperation.Controls.Add(this.lblStudentName);
            this.PanelOperation.Controls.Add(this.lblPassport);
            this.PanelOperation.Controls.Add(this.pictureBox2);
            this.PanelOperation.Controls.Add(this.lblTimer);
            this.PanelOperation.Controls.Add(this.flowLayoutPanel1);
            this.PanelOperation.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelOperation.Location = new System.Drawing.Point(352, 0);
            this.PanelOperation.Name = "PanelOperation";
            this.PanelOperation.Size = new System.Drawing.Size(845, 34);
            this.PanelOperation.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 31);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // lblStudentName
            // 
            this.lblStudentName.AutoSize = true;
            this.lblStudentName.Location = new System.Drawing.Point(192, 12);
            this.lblStudentName.Name = "lblStudentName";
            this.lblStudentName.Size = new System.Drawing.Size(52, 12);
            this.lblStudentName.TabIndex = 15;
            this.lblStudentName.Text = "考生XXX";
            // 
            // lblPassport
            // 
            this.lblPassport.AutoSize = true;
            this.lblPassport.Location = new System.Drawing.Point(55, 12);
            this.lblPassport.Name = "lblPassport";
            this.lblPassport.Size = new System.Drawing.Size(131, 12);
            this.lblPassport.TabIndex = 14;
            this.lblPassport.Text = "000000000000000000";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(267, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(35, 31);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // lblTimer
            // 
            this.lblTimer.AutoSize = true;
            this.lblTimer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimer.Location = new System.Drawing.Point(305, 10);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(0, 14);
            this.lblTimer.TabIndex = 13;
            // 
            // BtnExamPath
            // 
            this.BtnExamPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(242)))));  
            this.BtnExamPath.FlatAppearance.BorderSize = 0;
            this.BtnExamPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnExamPath.Location = new System.Drawing.Point(60, 3);
            this.BtnExamPath.Margin = new System.Windows.Forms.Padding(1,3,1,3);
            this.BtnExamPath.Name = "BtnExamPath";
            this.BtnExamPath.Size = new System.Drawing.Size(93, 28);
            this.BtnExamPath.TabIndex = 12;
            this.BtnExamPath.Text = "考生文件夹";
            this.BtnExamPath.UseVisualStyleBackColor = false;
            this.BtnExamPath.Click += new System.EventHandler(this.BtnExamPath_Click);
            // 
            // BtnHide
            // 
            this.BtnHide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(242))))); 
            this.BtnHide.FlatAppearance.BorderSize = 0;
            this.BtnHide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45,163,89); 
            this.BtnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnHide.Location = new System.Drawing.Point(250, 3);
            this.BtnHide.Margin = new System.Windows.Forms.Padding(1,3,1,3);
            this.BtnHide.Name = "BtnHide";
            this.BtnHide.Size = new System.Drawing.Size(93, 28);
            this.BtnHide.TabIndex = 11;
            this.BtnHide.Text = "隐藏试题";
            this.BtnHide.UseVisualStyleBackColor = false;
            this.BtnHide.Click += new System.EventHandler(this.BtnHide_Click);
            // 
            // BtnProces
            // 
            this.BtnProces.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(242)))));
            this.BtnProces.FlatAppearance.BorderSize = 0;
            this.BtnProces.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45,163,89); 
            this.BtnProces.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnProces.Location = new System.Drawing.Point(155, 3);
            this.BtnProces.Margin = new System.Windows.Forms.Padding(1,3,1,3);
            this.BtnProces.Name = "BtnProces";
            this.BtnProces.Size = new System.Drawing.Size(93, 28);
            this.BtnProces.TabIndex = 10;
            this.BtnProces.Text = "作答进度";
            this.BtnProces.UseVisualStyleBackColor = false;
            this.BtnProces.Click += new System.EventHandler(this.BtnProces_Click);
            // 
            // BtnHelp
            // 
            this.BtnHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(242)))));
            this.BtnHelp.FlatAppearance.BorderSize = 0;
            this.BtnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45,163,89); 
            this.BtnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnHelp.Location = new System.Drawing.Point(345, 3);
            this.BtnHelp.Margin = new System.Windows.Forms.Padding(1,3,1,3);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(93, 28);
            this.BtnHelp.TabIndex = 9;
            this.BtnHelp.Text = "帮助";
            this.BtnHelp.UseVisualStyleBackColor = false;
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // BtnCommit
            // 
            this.BtnCommit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(175)))), ((int)(((byte)(242)))));
            this.BtnCommit.FlatAppearance.BorderSize = 0;
            this.BtnCommit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45,163,89); 
            this.BtnCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCommit.Location = new System.Drawing.Point(440, 3);
            this.BtnCommit.Margin = new System.Windows.Forms.Padding(1,3,1,3);
            this.BtnCommit.Name = "BtnCommit";
            this.BtnCommit.Size = new System.Drawing.Size(93, 28);
            this.BtnCommit.TabIndex = 8;
            this.BtnCommit.Text = "交卷";
            this.BtnCommit.UseVisualStyleBackColor = false;
            this.BtnCommit.Click += new System.EventHandler(this.BtnCommit_Click);
            // 
            // PanelLeft
            // 
            this.PanelLeft.BackColor = System.Drawing.Color.Transparent;
            this.PanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelLeft.Location = new System.Drawing.Point(0, 0);
            this.PanelLeft.Name = "PanelLeft";
            this.PanelLeft.Size = new System.Drawing.Size(72, 34);
            this.PanelLeft.TabIndex = 11;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.BtnCommit);
            this.flowLayoutPanel1.Controls.Add(this.BtnHelp);
            this.flowLayoutPanel1.Controls.Add(this.BtnHide);
            this.flowLayoutPanel1.Controls.Add(this.BtnProces);
            this.flowLayoutPanel1.Controls.Add(this.BtnExamPath);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(311, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(534, 34);
            this.flowLayoutPanel1.TabIndex = 17;
            // 
            // ExamBarFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(180,180,180);
            this.ClientSize = new System.Drawing.Size(1285, 48);
            this.Controls.Add(this.PanelMain);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White; 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExamBarFrm";
            this.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ExamBarFrm";
            this.PanelMain.ResumeLayout(false);
            this.PanelRight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.PanelOperation.ResumeLayout(false);
            this.PanelOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerClock;
        private System.Windows.Forms.Panel PanelMain;
        private System.Windows.Forms.Panel PanelLeft;
        private System.Windows.Forms.Panel PanelRight;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel PanelOperation;
        private System.Windows.Forms.Label lblPassport;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTimer;
        private System.Windows.Forms.Button BtnExamPath;
        private System.Windows.Forms.Button BtnHide;
        private System.Windows.Forms.Button BtnProces;
        private System.Windows.Forms.Button BtnHelp;
        private System.Windows.Forms.Button BtnCommit;
        private System.Windows.Forms.Label lblStudentName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
