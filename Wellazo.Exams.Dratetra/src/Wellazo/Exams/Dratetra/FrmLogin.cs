/*
 * A borderless, maximized form takes an exam candidate through three panels in turn: entering a
 * passport number, confirming it, and reading a notice that shows the paper's name, its time limit
 * and the points for each question type. The buttons move between the panels through ShowView,
 * which tracks the visible one in currentView. The constructor fills the notice panel from the
 * PaperSolution. The start button, enabled only once the notice is ticked as read, extracts the
 * questions and hands them to the exam form with the confirmed passport number. SizeChanged
 * repositions the bar and panels whenever the form is resized.
 */
namespace Wellazo.Exams.Dratetra
{
    using Wellazo;
    using Wellazo.Collections;
    using Wellazo.Exams;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;


    public class FrmLogin : Form
    {
        /// <summary>
        /// Index 0 holds zero, so each numeral sits at its own value, and the constructor's i + 1
        /// numbers the first question type as one.
        /// </summary>
        private readonly IList<string> chineseNumber = new List<string>
        { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        /// <summary>
        /// Only read here: while it is false, moving to the notice panel resets the remaining-time
        /// labels.
        /// </summary>
        private bool bStarted;
        /// <summary>
        /// Starts at 0, which matches the login panel, the only step panel InitializeComponent
        /// leaves visible.
        /// </summary>
        private int currentView;
        private PaperSolution paperSolution;
        private readonly IList<Panel> panels = new List<Panel>();
        private System.ComponentModel.IContainer components;
        private Panel PanelBar;
        private Panel panel1;
        private Panel PanelLayout;
        private Panel PanelLogin;
        private Label lblPassport;
        private Button btnNext1;
        private TextBox txtPassport;
        private Panel PanelStudent;
        private Button btnNext2;
        private Button BtnBack1;
        private Label lblPassportNo;
        private Panel panel2;
        private Button BtnExit;
        private Panel PanelNotice;
        private Label lblSolution;
        private Label lblTotalMiniute;
        private Label lblLeftSecond;
        private Label lblLeftMinute;
        private CheckBox chkReaded;
        private Button btnStartExam;
        private Label label1;

        #region UI

        /// <summary>
        /// The solution must be non-null, since its Name, ExamTimeSpan, question types and exam
        /// number are read straight away.
        /// </summary>
        public FrmLogin(PaperSolution solution)
        {
            Solution = solution;
            InitializeComponent();
            // The order of these adds fixes the view indexes ShowView uses: 0 is the login panel,
            // 1 the student panel, 2 the notice panel.
            panels.Add(PanelLogin);
            panels.Add(PanelStudent);
            panels.Add(PanelNotice);
            lblSolution.Text = solution.Name;
            // ExamTimeSpan is shown in whole minutes, so 5400 displays as 90.
            lblTotalMiniute.Text = (solution.ExamTimeSpan / 60).ToString();
            // The start button stays disabled until the candidate ticks the "read" box, and it
            // follows that box from then on.
            btnStartExam.Enabled = chkReaded.Checked;
            // Entries are sorted by Order before grouping, so each question type's line appears in
            // the order of its first entry. A type's points are the sum of Score × Count, so 2 ×
            // 10 plus 3 × 5 gives 35.
            var list1 = (from item in solution.SolutionQuestiontypes
                         orderby item.Order
                         select item).GroupBy(item => item.QuestionType).Select<IGrouping<QuestionType, SolutionQuestionType>, QuestionScore<QuestionType, float>>(delegate(IGrouping<QuestionType, SolutionQuestionType> k)
                         {
                             // Every group has at least one entry, so FirstOrDefault returns a
                             // real entry and its QuestionType equals the group key.
                             return new QuestionScore<QuestionType, float>(k.FirstOrDefault<SolutionQuestionType>().QuestionType, k.Sum<SolutionQuestionType>(item => item.Score * item.Count));
                         }).ToList<QuestionScore<QuestionType, float>>();
            for (int i = 0; i < list1.Count; i++)
            {
                QuestionScore<QuestionType, float> on = list1[i];
                Label item = new Label
                {
                    Font = new Font("宋体", 14f, FontStyle.Bold),
                    Text = string.Format("{0}、{1}", this.chineseNumber[i + 1], on.QuestionType.Name)
                };
                Label label2 = new Label
                {
                    Font = new Font("宋体", 14f, FontStyle.Bold),
                    Text = string.Format("{0}分", on.Score)
                };
                // label3 and label1 below are the same object as label2, so their AutoSize and Top
                // settings land on the score label.
                Label label3 = label2;
                item.AutoSize = true;
                label3.AutoSize = true;
                item.BackColor = label2.BackColor = Color.Transparent;
                // Rows are laid out in two columns 400 px apart, 30 px per row from y = 130. For
                // example, i = 3 lands at left 450, top 160, with its score 150 px further right.
                item.Left = 50 + (i % 2 * 400);
                label2.Left = item.Left + 150;
                Label label1 = label2;
                // Both labels get the same Top, so a type's name and its points share a row.
                item.Top = label1.Top = 130 + (i / 2 * 30);
                PanelNotice.Controls.Add(item);
                PanelNotice.Controls.Add(label2);
            }
            // Setting Text raises TextChanged, so "next" is enabled only when a number is
            // prefilled.
            txtPassport.Text = solution.StudentExamNo;
        }

        /// <summary>
        /// Extract returns the questions grouped by type and sets count through its out parameter,
        /// and both go to the exam form along with the confirmed passport number.
        /// </summary>
        private void btnStartExam_Click(object sender, EventArgs e)
        {
            int count;
            GroupDictionary<QuestionType, Question> dictionary = ExtractQuestion.Extract(Solution, out count);
            GeneralExamForm form = new GeneralExamForm(Solution, dictionary, new Student { Passport = this.lblPassportNo.Text }, ExamMode.Virtual, count);
            FormHelper.ShowNext(this, form, false, true, true);
        }

        private void btnNext1_Click(object sender, EventArgs e)
        {
            this.ShowView(1);
            // The exam later takes the passport from this label, so the number confirmed here is
            // the one the exam receives.
            this.lblPassportNo.Text = txtPassport.Text;
        }

        private void btnNext2_Click(object sender, EventArgs e)
        {
            this.ShowView(2);
            if (!this.bStarted)
            {
                // Before the exam starts, the remaining time reads as the full limit with zero
                // seconds.
                this.lblLeftMinute.Text = this.lblTotalMiniute.Text;
                this.lblLeftSecond.Text = "0";
            }
        }

        private int GetCurrentView()
        {
            return this.currentView;
        }

        private void ShowView(int view)
        {
            // The current panel is hidden before currentView moves, so only one panel is visible
            // at a time.
            panels[this.currentView].Visible = false;
            // view must be 0, 1 or 2, the indexes of the panels list.
            panels[this.currentView = view].Visible = true;
        }

        /// <summary>
        /// A plain wrapper around paperSolution, set once in the constructor.
        /// </summary>
        private PaperSolution Solution
        {
            get
            {
                PaperSolution item = this.paperSolution;
                return item;
            }
            set
            {
                this.paperSolution = value;
            }
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
        }

        private void txtPassport_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text counts, so emptying the box disables "next".
            this.btnNext1.Enabled = this.txtPassport.Text.Length >= 1;
        }


        #endregion

        /// <summary>
        /// txtPassport is left untouched, so the earlier entry is still there for editing.
        /// </summary>
        private void BtnBack1_Click(object sender, EventArgs e)
        {
            this.ShowView(0);
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkReaded_CheckedChanged(object sender, EventArgs e)
        {
            this.btnStartExam.Enabled = this.chkReaded.Checked;
        }

        private void FrmLogin_ResizeEnd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For example, at a height of 900 the layout's top is 450 − 259 = 191.
        /// </summary>
        private void FrmLogin_SizeChanged(object sender, EventArgs e)
        {
            // 0x280 (640) is half the 1280-px bar, which centres the bar on wide screens. Above
            // 982 px of height the layout sits just under the 232-px bar; otherwise it is centred
            // vertically.
            this.PanelBar.Left = this.Width > 1280 ? (this.Width / 2 - 0x280) : 0;
            if (this.Height > 0x3d6)
            {
                this.PanelLayout.Top = 0xe8;
            }
            else
            {
                this.PanelLayout.Top = this.Height / 2 - 0x103;
            }
            // The layout follows the form's width but keeps a fixed height of 730 px.
            this.PanelLayout.Width = this.Width;
            this.PanelLayout.Height = 0x2da;
            // Each offset is half its panel's width (780, 584 and 782), which centres the panel
            // horizontally.
            this.PanelLogin.Left = this.PanelLayout.Width / 2 - 390;
            this.PanelStudent.Left = this.PanelLayout.Width / 2 - 292;
            this.PanelNotice.Left = this.PanelLayout.Width / 2 - 391;
        }

        /// <summary>
        /// Only the components container is disposed here. Child controls are left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The passport text is set before its TextChanged handler is attached, so that assignment
        /// runs no handler and btnNext1 starts enabled. Only PanelLogin is left visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.PanelBar = new Panel();
            this.panel1 = new Panel();
            this.PanelLayout = new Panel();
            this.PanelStudent = new Panel();
            this.lblPassportNo = new Label();
            this.btnNext2 = new Button();
            this.BtnBack1 = new Button();
            this.PanelLogin = new Panel();
            this.btnNext1 = new Button();
            this.txtPassport = new TextBox();
            this.lblPassport = new Label();
            this.PanelNotice = new Panel();
            this.btnStartExam = new Button();
            this.chkReaded = new CheckBox();
            this.lblLeftSecond = new Label();
            this.lblLeftMinute = new Label();
            this.lblTotalMiniute = new Label();
            this.lblSolution = new Label();
            this.panel2 = new Panel();
            this.BtnExit = new Button();
            this.label1 = new Label();
            this.PanelLayout.SuspendLayout();
            this.PanelStudent.SuspendLayout();
            this.PanelLogin.SuspendLayout();
            this.PanelNotice.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.PanelBar.BackgroundImage = (Image)manager.GetObject("PanelBar.BackgroundImage");
            this.PanelBar.Location = new Point(0x38, 0);
            this.PanelBar.Name = "PanelBar";
            this.PanelBar.Size = new Size(0x500, 0xe8);
            this.PanelBar.TabIndex = 0;
            this.panel1.BackgroundImage = (Image)manager.GetObject("panel1.BackgroundImage");
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x117, 60);
            this.panel1.TabIndex = 1;
            this.PanelLayout.Controls.Add(this.PanelStudent);
            this.PanelLayout.Controls.Add(this.PanelLogin);
            this.PanelLayout.Controls.Add(this.PanelNotice);
            this.PanelLayout.Location = new Point(0x19, 0x105);
            this.PanelLayout.Name = "PanelLayout";
            this.PanelLayout.Size = new Size(0x3f8, 0x2b7);
            this.PanelLayout.TabIndex = 2;
            this.PanelStudent.BackgroundImage = (Image)manager.GetObject("PanelStudent.BackgroundImage");
            this.PanelStudent.BackgroundImageLayout = ImageLayout.None;
            this.PanelStudent.Controls.Add(this.label1);
            this.PanelStudent.Controls.Add(this.lblPassportNo);
            this.PanelStudent.Controls.Add(this.btnNext2);
            this.PanelStudent.Controls.Add(this.BtnBack1);
            this.PanelStudent.Location = new Point(15, 0);
            this.PanelStudent.Name = "PanelStudent";
            this.PanelStudent.Size = new Size(0x248, 0x1b0);
            this.PanelStudent.TabIndex = 5;
            this.PanelStudent.Visible = false;
            this.lblPassportNo.BackColor = Color.FromArgb(0xeb, 0xec, 0xef);
            this.lblPassportNo.Font = new Font("宋体", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblPassportNo.ForeColor = SystemColors.ControlDarkDark;
            this.lblPassportNo.Location = new Point(0x119, 0x85);
            this.lblPassportNo.Name = "lblPassportNo";
            this.lblPassportNo.Size = new Size(0xa9, 0x17);
            this.lblPassportNo.TabIndex = 2;
            this.lblPassportNo.Text = "9";
            this.btnNext2.BackColor = Color.FromArgb(0, 0xaf, 0xf2);
            this.btnNext2.ForeColor = Color.White;
            this.btnNext2.Location = new Point(0x12b, 0x160);
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Size = new Size(0x6b, 0x21);
            this.btnNext2.TabIndex = 1;
            this.btnNext2.Text = "下一步";
            this.btnNext2.UseVisualStyleBackColor = false;
            this.btnNext2.Click += new EventHandler(this.btnNext2_Click);
            this.BtnBack1.BackColor = Color.FromArgb(0x31, 70, 0x65);
            this.BtnBack1.ForeColor = Color.White;
            this.BtnBack1.Location = new Point(190, 0x160);
            this.BtnBack1.Name = "BtnBack1";
            this.BtnBack1.Size = new Size(0x6b, 0x21);
            this.BtnBack1.TabIndex = 0;
            this.BtnBack1.Text = "重输准考证号";
            this.BtnBack1.UseVisualStyleBackColor = false;
            this.BtnBack1.Click += new EventHandler(this.BtnBack1_Click);
            this.PanelLogin.BackgroundImage = (Image)manager.GetObject("PanelLogin.BackgroundImage");
            this.PanelLogin.BackgroundImageLayout = ImageLayout.None;
            this.PanelLogin.Controls.Add(this.btnNext1);
            this.PanelLogin.Controls.Add(this.txtPassport);
            this.PanelLogin.Controls.Add(this.lblPassport);
            this.PanelLogin.Location = new Point(0x19, 0);
            this.PanelLogin.Name = "PanelLogin";
            this.PanelLogin.Size = new Size(780, 0x206);
            this.PanelLogin.TabIndex = 0;
            this.btnNext1.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnNext1.ForeColor = Color.Black;
            this.btnNext1.Location = new Point(0x17d, 270);
            this.btnNext1.Name = "btnNext1";
            this.btnNext1.Size = new Size(0x7c, 0x27);
            this.btnNext1.TabIndex = 2;
            this.btnNext1.Text = "下一步";
            this.btnNext1.UseVisualStyleBackColor = true;
            this.btnNext1.Click += new EventHandler(this.btnNext1_Click);
            this.txtPassport.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.txtPassport.Location = new Point(0x17d, 0xe1);
            this.txtPassport.Name = "txtPassport";
            this.txtPassport.Size = new Size(0xd0, 0x1d);
            this.txtPassport.TabIndex = 1;
            this.txtPassport.Text = "240199990001";
            this.txtPassport.TextChanged += new EventHandler(this.txtPassport_TextChanged);
            this.lblPassport.AutoSize = true;
            this.lblPassport.BackColor = Color.Transparent;
            this.lblPassport.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblPassport.Location = new Point(0x17b, 190);
            this.lblPassport.Name = "lblPassport";
            this.lblPassport.Size = new Size(120, 0x15);
            this.lblPassport.TabIndex = 0;
            this.lblPassport.Text = "准考证号：";
            this.PanelNotice.BackColor = Color.White;
            this.PanelNotice.BackgroundImage = (Image)manager.GetObject("PanelNotice.BackgroundImage");
            this.PanelNotice.Controls.Add(this.btnStartExam);
            this.PanelNotice.Controls.Add(this.chkReaded);
            this.PanelNotice.Controls.Add(this.lblLeftSecond);
            this.PanelNotice.Controls.Add(this.lblLeftMinute);
            this.PanelNotice.Controls.Add(this.lblTotalMiniute);
            this.PanelNotice.Controls.Add(this.lblSolution);
            this.PanelNotice.Location = new Point(0, 0);
            this.PanelNotice.Name = "PanelNotice";
            this.PanelNotice.Size = new Size(0x30e, 0x240);
            this.PanelNotice.TabIndex = 6;
            this.PanelNotice.Visible = false;
            this.btnStartExam.BackColor = Color.FromArgb(0x34, 0x99, 0xea);
            this.btnStartExam.ForeColor = Color.White;
            this.btnStartExam.Location = new Point(0x146, 0x1ec);
            this.btnStartExam.Name = "btnStartExam";
            this.btnStartExam.Size = new Size(110, 0x29);
            this.btnStartExam.TabIndex = 5;
            this.btnStartExam.Text = "开始考试并计时";
            this.btnStartExam.UseVisualStyleBackColor = false;
            this.btnStartExam.Click += new EventHandler(this.btnStartExam_Click);
            this.chkReaded.AutoSize = true;
            this.chkReaded.BackColor = Color.Transparent;
            this.chkReaded.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.chkReaded.Location = new Point(0x161, 0x1cf);
            this.chkReaded.Name = "chkReaded";
            this.chkReaded.Size = new Size(0x3f, 0x10);
            this.chkReaded.TabIndex = 4;
            this.chkReaded.Text = "已阅读";
            this.chkReaded.UseVisualStyleBackColor = false;
            this.chkReaded.CheckedChanged += new EventHandler(this.chkReaded_CheckedChanged);
            this.lblLeftSecond.BackColor = Color.Transparent;
            this.lblLeftSecond.Font = new Font("宋体", 21.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblLeftSecond.ForeColor = Color.FromArgb(110, 0x41, 0x22);
            this.lblLeftSecond.Location = new Point(0x26b, 0x18a);
            this.lblLeftSecond.Name = "lblLeftSecond";
            this.lblLeftSecond.Size = new Size(0x3d, 0x1d);
            this.lblLeftSecond.TabIndex = 3;
            this.lblLeftSecond.TextAlign = ContentAlignment.MiddleCenter;
            this.lblLeftMinute.BackColor = Color.Transparent;
            this.lblLeftMinute.Font = new Font("宋体", 21.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblLeftMinute.ForeColor = Color.FromArgb(110, 0x41, 0x22);
            this.lblLeftMinute.Location = new Point(0x1fc, 0x18a);
            this.lblLeftMinute.Name = "lblLeftMinute";
            this.lblLeftMinute.Size = new Size(0x3d, 0x1d);
            this.lblLeftMinute.TabIndex = 2;
            this.lblLeftMinute.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTotalMiniute.BackColor = Color.Transparent;
            this.lblTotalMiniute.Font = new Font("宋体", 21.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblTotalMiniute.ForeColor = Color.FromArgb(110, 0x41, 0x22);
            this.lblTotalMiniute.Location = new Point(0xc4, 0x189);
            this.lblTotalMiniute.Name = "lblTotalMiniute";
            this.lblTotalMiniute.Size = new Size(0x46, 0x1d);
            this.lblTotalMiniute.TabIndex = 1;
            this.lblTotalMiniute.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSolution.BackColor = Color.Transparent;
            this.lblSolution.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblSolution.ForeColor = Color.White;
            this.lblSolution.Location = new Point(0x1f, 30);
            this.lblSolution.Name = "lblSolution";
            this.lblSolution.Size = new Size(0x2d1, 0x4e);
            this.lblSolution.TabIndex = 0;
            this.lblSolution.TextAlign = ContentAlignment.MiddleCenter;
            this.panel2.Controls.Add(this.BtnExit);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(0x4db, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x7f, 0x304);
            this.panel2.TabIndex = 3;
            this.BtnExit.BackgroundImage = (Image)manager.GetObject("BtnExit.BackgroundImage");
            this.BtnExit.BackgroundImageLayout = ImageLayout.None;
            this.BtnExit.FlatAppearance.BorderSize = 0;
            this.BtnExit.FlatStyle = FlatStyle.Flat;
            this.BtnExit.Location = new Point(0x13, 7);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new Size(0x5c, 0x1a);
            this.BtnExit.TabIndex = 0;
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
            this.label1.BackColor = Color.FromArgb(0xeb, 0xec, 0xef);
            this.label1.Font = new Font("宋体", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.ForeColor = SystemColors.ControlDarkDark;
            this.label1.Location = new Point(280, 0xab);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xa9, 0x17);
            this.label1.TabIndex = 3;
            this.label1.Text = "示例考场";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0x2a, 0x45, 0x63);
            this.BackgroundImageLayout = ImageLayout.None;
            base.ClientSize = new Size(0x556, 0x304);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.PanelLayout);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.PanelBar);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmLogin";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmLogin";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.FrmLogin_Load);
            base.ResizeEnd += new EventHandler(this.FrmLogin_ResizeEnd);
            base.SizeChanged += new EventHandler(this.FrmLogin_SizeChanged);
            this.PanelLayout.ResumeLayout(false);
            this.PanelStudent.ResumeLayout(false);
            this.PanelLogin.ResumeLayout(false);
            this.PanelLogin.PerformLayout();
            this.PanelNotice.ResumeLayout(false);
            this.PanelNotice.PerformLayout();
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
