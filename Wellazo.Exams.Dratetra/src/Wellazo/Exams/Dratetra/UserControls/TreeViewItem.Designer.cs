namespace Wellazo.Exams.Dratetra.UserControls {
    public partial class TreeViewItem {
        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.Panel panelHeader;
        private global::System.Windows.Forms.Panel panel2;
        private global::System.Windows.Forms.Label lblCount;
        private global::System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private global::System.Windows.Forms.Button BtnBegin;
        private global::System.Windows.Forms.Panel panel1;
        private global::System.Windows.Forms.Panel panel3;
        private global::System.Windows.Forms.Panel PanelChildren;
        private global::System.Windows.Forms.Label lblTitle;
        private global::System.Windows.Forms.Panel PanelSpaceing;
        private global::System.Windows.Forms.PictureBox picBox;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnBegin = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.PanelChildren = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.PanelSpaceing = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.PanelSpaceing.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.panel2);
            this.panelHeader.Controls.Add(this.flowLayoutPanel1);
            this.panelHeader.Controls.Add(this.PanelSpaceing);
            this.panelHeader.Controls.Add(this.panel1);
            this.panelHeader.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new global::System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new global::System.Drawing.Size(725, 48);
            this.panelHeader.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.BackColor = global::System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblCount);
            this.panel2.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new global::System.Drawing.Point(413, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new global::System.Drawing.Size(207, 48);
            this.panel2.TabIndex = 17;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.ForeColor = global::System.Drawing.Color.Gray;
            this.lblCount.Location = new global::System.Drawing.Point(3, 19);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new global::System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = global::System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.BtnBegin);
            this.flowLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = global::System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new global::System.Drawing.Point(620, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new global::System.Drawing.Size(105, 48);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // BtnBegin
            // 
            this.BtnBegin.Location = new global::System.Drawing.Point(10, 8);
            this.BtnBegin.Margin = new global::System.Windows.Forms.Padding(0, 8, 10, 8);
            this.BtnBegin.Name = "BtnBegin";
            this.BtnBegin.Size = new global::System.Drawing.Size(85, 33);
            this.BtnBegin.TabIndex = 2;
            this.BtnBegin.Text = "开始做题";
            this.BtnBegin.UseVisualStyleBackColor = true;
            this.BtnBegin.Click += new global::System.EventHandler(this.BtnBegin_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = global::System.Drawing.Color.White;
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new global::System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(18, 48);
            this.panel1.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.BackColor = global::System.Drawing.Color.White;
            this.panel3.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new global::System.Drawing.Point(0, 48);
            this.panel3.Name = "panel3";
            this.panel3.Size = new global::System.Drawing.Size(18, 0);
            this.panel3.TabIndex = 18;
            // 
            // PanelChildren
            // 
            this.PanelChildren.AutoSize = true;
            this.PanelChildren.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.PanelChildren.Location = new global::System.Drawing.Point(18, 48);
            this.PanelChildren.Name = "PanelChildren";
            this.PanelChildren.Size = new global::System.Drawing.Size(707, 0);
            this.PanelChildren.TabIndex = 19;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = global::System.Drawing.Color.Transparent;
            this.lblTitle.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new global::System.Drawing.Font("宋体", 10.5F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new global::System.Drawing.Point(44, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new global::System.Drawing.Size(369, 48);
            this.lblTitle.TabIndex = 19;
            this.lblTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picBox
            // 
            this.picBox.BackColor = global::System.Drawing.Color.Transparent;
            this.picBox.BackgroundImage = global::Wellazo.Exams.Dratetra.Properties.Resources.Tree02;
            this.picBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
            this.picBox.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.picBox.Location = new global::System.Drawing.Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new global::System.Drawing.Size(23, 48);
            this.picBox.TabIndex = 14;
            this.picBox.TabStop = false;
            this.picBox.Click += new global::System.EventHandler(this.picBox_Click);
            // 
            // PanelSpaceing
            // 
            this.PanelSpaceing.BackColor = global::System.Drawing.Color.Transparent;
            this.PanelSpaceing.Controls.Add(this.picBox);
            this.PanelSpaceing.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.PanelSpaceing.Location = new global::System.Drawing.Point(18, 0);
            this.PanelSpaceing.Name = "PanelSpaceing";
            this.PanelSpaceing.Size = new global::System.Drawing.Size(26, 48);
            this.PanelSpaceing.TabIndex = 12;
            // 
            // TreeViewItem
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.PanelChildren);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelHeader);
            this.Name = "TreeViewItem";
            this.Size = new global::System.Drawing.Size(725, 48);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeViewItem_Paint);
            this.panelHeader.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.PanelSpaceing.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
