/*
 * Shows a student's graded exam in a form. The constructor fills a grid with one row per question,
 * in group order, sets the total and starts a background STA thread running Grade. Grade walks the
 * groups in the same order. It scores operation questions through scorers from ScoreFactory and
 * choice questions by comparing answers, writes scores back into the grid through Invoke, grows a
 * progress bar, saves once, then shows the first question and hides the overlay. Selecting grid
 * cells shows that question, and the buttons set Result and close the form. Grid row index,
 * questionList index and Grade's idx counter must stay in step.
 */
namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Collections;
    using Wellazo.DesignPatterns;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.Dratetra.Scores;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class FrmGrade : Form
    {
        private int studentScore;
        private int totalScore;
        /// <summary>
        /// Which button closed the form, read back through Result; closing any other way leaves it
        /// at its initial value.
        /// </summary>
        private FrmGradeResult result;
        private IContainer components;
        private GroupDictionary<QuestionType, Question> groupedQuestions;
        /// <summary>
        /// Flat copy of the grouped questions, indexed by grid row so the selection handler can
        /// find a row's question.
        /// </summary>
        private IList<Question> questionList;
        private Student student;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private DataGridView dgQuestion;
        private Label label1;
        private SplitContainer splitContainer2;
        private RichTextBox rtfTitle;
        private SplitContainer splitContainer3;
        private RichTextBox rtfAnalyse;
        private RichTextBox rtfError;
        private Panel panel2;
        private Label label3;
        private Label label2;
        private Panel PanelProgress;
        private Label lblScore;
        private Label lblTotalScore;
        /// <summary>
        /// Hidden box where ShowQuestion builds choice items before copying their RTF into the
        /// analysis box.
        /// </summary>
        private RichTextBox richItems;
        /// <summary>
        /// Hidden scratch box passed along with richItems to
        /// QuestionHelper.BuildChoiceItemRichTextBox.
        /// </summary>
        private RichTextBox richTemp;
        private Label lblGradeProcess;
        /// <summary>
        /// Background thread running Grade; both Exit and FormClosing abort it.
        /// </summary>
        private Thread gradingThread;
        private Panel panel3;
        private Button BtnExit;
        private Button BtnBack;
        private Button BtnPreview;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn Score;
        private DataGridViewTextBoxColumn GradeScore;
        private DataGridViewTextBoxColumn QuestionType;
        private DataGridViewTextBoxColumn StandAnswer;
        private DataGridViewTextBoxColumn Answer;

        /// <summary>
        /// score is read only when mode is not General. mode also decides whether Exit depends on
        /// the group count and whether Back is enabled.
        /// </summary>
        public FrmGrade(GroupDictionary<QuestionType, Question> questions, Student student, int score = 100, ExamMode mode = ExamMode.General)
        {
            this.questionList = new List<Question>();
            this.Student = student;
            if (mode == ExamMode.General)
            {
                // In general mode the total is the full marks of the questions graded, not the
                // score argument.
                this.TotalScore = (int) questions.SelectMany(p => p.Value).Sum(q => q.Score);
            }
            else
            {
                this.TotalScore = score;
            }
            this.Questions = questions;
            try
            {
                // An ArgumentException while building the controls is shown in a message box, and
                // construction goes on.
                this.InitializeComponent();
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (mode == ExamMode.General)
            {
                // In other modes Exit keeps the enabled state set by InitializeComponent.
                this.BtnExit.Enabled = questions.Count > 1;
            }
            // The grading thread's Invoke calls need the window handle, and they start before the
            // form is displayed. (Under Mono a form shown and hidden first opens as a disabled dialog.)
            base.CreateHandle();
            // Back is disabled only in Virtual mode.
            this.BtnBack.Enabled = mode != ExamMode.Virtual;
            foreach (KeyValuePair<QuestionType, ICollection<Question>> pair in this.Questions)
            {
                foreach (Question question in pair.Value)
                {
                    // questionList is filled in grid row order, because the selection handler maps
                    // a row index straight to this list.
                    this.questionList.Add(question);
                    DataGridViewRow row = new DataGridViewRow();
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells[0].Value = question.QuestionNo;
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells[1].Value = question.Score;
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells[2].Value = question.GradeScore;
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells[3].Value = question.QuestionType.Name;
                    if (!question.QuestionType.IsOperationType)
                    {
                        row.Cells.Add(new DataGridViewTextBoxCell());
                        // Choice answers are stored as integer strings. int.Parse throws on
                        // anything else.
                        row.Cells[4].Value = QuestionHelper.IntAnswerToChar(int.Parse(question.Answer));
                        // Unanswered choice rows get only five cells, so the student answer column
                        // stays empty. Operation rows get four.
                        if (question.StudentAnswer != null)
                        {
                            row.Cells.Add(new DataGridViewTextBoxCell());
                            row.Cells[5].Value = QuestionHelper.IntAnswerToChar(int.Parse(question.StudentAnswer));
                            // Choice rows show a score at once, because they need no scorer.
                            row.Cells[2].Value = (question.Answer == question.StudentAnswer) ? question.Score : decimal.Zero;
                        }
                    }
                    this.dgQuestion.Rows.Add(row);
                }
            }
            this.lblTotalScore.Text = this.TotalScore.ToString();
            // With a single group the question list is collapsed. Panel1MinSize is 0 so a distance
            // of 0 is allowed.
            if ((questions.Count == 1) && (base.WindowState != FormWindowState.Minimized))
            {
                this.splitContainer1.SplitterDistance = 0;
            }
            // Grading runs off the UI thread, and every control update goes through Invoke. The
            // apartment state must be set before Start.
            this.gradingThread = new Thread(new ThreadStart(this.Grade));
            this.gradingThread.SetApartmentState(ApartmentState.STA);
            this.gradingThread.Start();
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which aborts the grading thread if it is still running.
            this.Result = FrmGradeResult.Back;
            base.Close();
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Grading is stopped before the form closes.
            if (this.gradingThread != null)
            {
                this.gradingThread.Abort();
            }
            this.Result = FrmGradeResult.Exit;
            base.Close();
        }

        private void BtnPreview_Click(object sender, EventArgs e)
        {
            // Tag holds the question last shown by ShowQuestion. The button starts disabled, so
            // Tag is set before it can be clicked.
            QuestionHelper.PlayDemoFile(this.BtnPreview.Tag as Question);
        }

        private void dgQuestion_SelectionChanged(object sender, EventArgs e)
        {
            // Each selected cell shows its question, so the last selected cell decides what stays
            // displayed.
            foreach (object item in this.dgQuestion.SelectedCells)
            {
                DataGridViewTextBoxCell cell = item as DataGridViewTextBoxCell;
                // Every grid column is a text box column, so the cast yields a cell for each
                // selected item.
                Question question = this.questionList[cell.RowIndex];
                this.ShowQuestion(question);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmGrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.gradingThread != null)
            {
                this.gradingThread.Abort();
            }
        }

        /// <summary>
        /// Builds the layout: a bottom panel with score labels, the progress bar and the three
        /// buttons; the question grid on the left; and the title, analysis and error boxes stacked
        /// on the right. lblGradeProcess spans the whole client area and is added first, so it sits
        /// on top of the z-order and hides everything until HideGradeProcess. The form starts
        /// maximized and borderless, and the progress panel starts at width 0.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmGrade));
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.BtnExit = new Button();
            this.BtnBack = new Button();
            this.BtnPreview = new Button();
            this.panel2 = new Panel();
            this.lblTotalScore = new Label();
            this.lblScore = new Label();
            this.PanelProgress = new Panel();
            this.label3 = new Label();
            this.label2 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.dgQuestion = new DataGridView();
            this.No = new DataGridViewTextBoxColumn();
            this.Score = new DataGridViewTextBoxColumn();
            this.GradeScore = new DataGridViewTextBoxColumn();
            this.QuestionType = new DataGridViewTextBoxColumn();
            this.StandAnswer = new DataGridViewTextBoxColumn();
            this.Answer = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.splitContainer2 = new SplitContainer();
            this.richItems = new RichTextBox();
            this.rtfTitle = new RichTextBox();
            this.splitContainer3 = new SplitContainer();
            this.richTemp = new RichTextBox();
            this.rtfAnalyse = new RichTextBox();
            this.rtfError = new RichTextBox();
            this.lblGradeProcess = new Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize) this.dgQuestion).BeginInit();
            ((ISupportInitialize) this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize) this.splitContainer3).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x216);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x3ea, 0x2a);
            this.panel1.TabIndex = 1;
            this.panel3.Controls.Add(this.BtnExit);
            this.panel3.Controls.Add(this.BtnBack);
            this.panel3.Controls.Add(this.BtnPreview);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(0x2d8, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x116, 0x2a);
            this.panel3.TabIndex = 4;
            this.BtnExit.Location = new Point(0xb1, 11);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new Size(0x4b, 0x17);
            this.BtnExit.TabIndex = 5;
            this.BtnExit.Text = "退出（&C)";
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
            this.BtnBack.Location = new Point(0x60, 11);
            this.BtnBack.Name = "BtnBack";
            this.BtnBack.Size = new Size(0x4b, 0x17);
            this.BtnBack.TabIndex = 4;
            this.BtnBack.Text = "返回（&R)";
            this.BtnBack.UseVisualStyleBackColor = true;
            this.BtnBack.Click += new EventHandler(this.BtnBack_Click);
            this.BtnPreview.Enabled = false;
            this.BtnPreview.Location = new Point(15, 11);
            this.BtnPreview.Name = "BtnPreview";
            this.BtnPreview.Size = new Size(0x4b, 0x17);
            this.BtnPreview.TabIndex = 3;
            this.BtnPreview.Text = "操作演示";
            this.BtnPreview.UseVisualStyleBackColor = true;
            this.BtnPreview.Click += new EventHandler(this.BtnPreview_Click);
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.lblTotalScore);
            this.panel2.Controls.Add(this.lblScore);
            this.panel2.Controls.Add(this.PanelProgress);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x189, 0x2a);
            this.panel2.TabIndex = 3;
            this.lblTotalScore.AutoSize = true;
            this.lblTotalScore.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblTotalScore.ForeColor = Color.Black;
            this.lblTotalScore.Location = new Point(0xf6, 0x10);
            this.lblTotalScore.Name = "lblTotalScore";
            this.lblTotalScore.Size = new Size(12, 12);
            this.lblTotalScore.TabIndex = 5;
            this.lblTotalScore.Text = "0";
            this.lblScore.AutoSize = true;
            this.lblScore.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblScore.ForeColor = Color.Black;
            this.lblScore.Location = new Point(0x2f, 0x10);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new Size(12, 12);
            this.lblScore.TabIndex = 4;
            this.lblScore.Text = "0";
            this.PanelProgress.BackgroundImage = (Image) manager.GetObject("PanelProgress.BackgroundImage");
            this.PanelProgress.Location = new Point(14, 0x36);
            this.PanelProgress.Name = "PanelProgress";
            this.PanelProgress.Size = new Size(0, 0x18);
            this.PanelProgress.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0xd1, 0x10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2c, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "总分：";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(12, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2c, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "得分：";
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dgQuestion);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(0x3ea, 0x216);
            this.splitContainer1.SplitterDistance = 0x170;
            this.splitContainer1.TabIndex = 2;
            this.dgQuestion.AllowUserToAddRows = false;
            this.dgQuestion.AllowUserToDeleteRows = false;
            this.dgQuestion.AllowUserToResizeRows = false;
            this.dgQuestion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgQuestion.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            this.dgQuestion.ColumnHeadersDefaultCellStyle = style;
            this.dgQuestion.ColumnHeadersHeight = 0x23;
            this.dgQuestion.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgQuestion.Columns.AddRange(new DataGridViewColumn[] { this.No, this.Score, this.GradeScore, this.QuestionType, this.StandAnswer, this.Answer });
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgQuestion.DefaultCellStyle = style2;
            this.dgQuestion.Dock = DockStyle.Fill;
            this.dgQuestion.Location = new Point(0, 12);
            this.dgQuestion.Name = "dgQuestion";
            this.dgQuestion.ReadOnly = true;
            this.dgQuestion.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dgQuestion.RowHeadersDefaultCellStyle = style3;
            this.dgQuestion.RowHeadersVisible = false;
            this.dgQuestion.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgQuestion.RowTemplate.Height = 0x17;
            this.dgQuestion.Size = new Size(0x170, 0x20a);
            this.dgQuestion.TabIndex = 1;
            this.dgQuestion.SelectionChanged += new EventHandler(this.dgQuestion_SelectionChanged);
            this.No.HeaderText = "题号";
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Score.HeaderText = "分值";
            this.Score.Name = "Score";
            this.Score.ReadOnly = true;
            this.Score.SortMode = DataGridViewColumnSortMode.NotSortable;
            style4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.GradeScore.DefaultCellStyle = style4;
            this.GradeScore.HeaderText = "考生得分";
            this.GradeScore.Name = "GradeScore";
            this.GradeScore.ReadOnly = true;
            this.GradeScore.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.QuestionType.HeaderText = "试题类型";
            this.QuestionType.Name = "QuestionType";
            this.QuestionType.ReadOnly = true;
            this.QuestionType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.StandAnswer.HeaderText = "标准答案";
            this.StandAnswer.Name = "StandAnswer";
            this.StandAnswer.ReadOnly = true;
            this.StandAnswer.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Answer.HeaderText = "考生答案";
            this.Answer.Name = "Answer";
            this.Answer.ReadOnly = true;
            this.Answer.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "试题一览表";
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.richItems);
            this.splitContainer2.Panel1.Controls.Add(this.rtfTitle);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new Size(0x27a, 0x216);
            this.splitContainer2.SplitterDistance = 0xde;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 0;
            this.richItems.Enabled = false;
            this.richItems.Location = new Point(0x34, 0x8a);
            this.richItems.Name = "richItems";
            this.richItems.Size = new Size(100, 0x60);
            this.richItems.TabIndex = 1;
            this.richItems.Text = "";
            this.richItems.Visible = false;
            this.rtfTitle.BorderStyle = BorderStyle.FixedSingle;
            this.rtfTitle.DetectUrls = false;
            this.rtfTitle.Dock = DockStyle.Fill;
            this.rtfTitle.Location = new Point(0, 0);
            this.rtfTitle.Name = "rtfTitle";
            this.rtfTitle.ReadOnly = true;
            this.rtfTitle.Size = new Size(0x27a, 0xde);
            this.rtfTitle.TabIndex = 0;
            this.rtfTitle.Text = "";
            this.rtfTitle.KeyDown += new KeyEventHandler(this.rtfError_KeyDown);
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.richTemp);
            this.splitContainer3.Panel1.Controls.Add(this.rtfAnalyse);
            this.splitContainer3.Panel2.Controls.Add(this.rtfError);
            this.splitContainer3.Size = new Size(0x27a, 0x137);
            this.splitContainer3.SplitterDistance = 0xac;
            this.splitContainer3.SplitterWidth = 1;
            this.splitContainer3.TabIndex = 0;
            this.richTemp.Location = new Point(0x29, 110);
            this.richTemp.Name = "richTemp";
            this.richTemp.Size = new Size(100, 0x60);
            this.richTemp.TabIndex = 2;
            this.richTemp.Text = "";
            this.richTemp.Visible = false;
            this.rtfAnalyse.BorderStyle = BorderStyle.FixedSingle;
            this.rtfAnalyse.DetectUrls = false;
            this.rtfAnalyse.Dock = DockStyle.Fill;
            this.rtfAnalyse.Location = new Point(0, 0);
            this.rtfAnalyse.Name = "rtfAnalyse";
            this.rtfAnalyse.ReadOnly = true;
            this.rtfAnalyse.Size = new Size(0x27a, 0xac);
            this.rtfAnalyse.TabIndex = 1;
            this.rtfAnalyse.Text = "";
            this.rtfAnalyse.KeyDown += new KeyEventHandler(this.rtfError_KeyDown);
            this.rtfError.BorderStyle = BorderStyle.FixedSingle;
            this.rtfError.Dock = DockStyle.Fill;
            this.rtfError.Location = new Point(0, 0);
            this.rtfError.Name = "rtfError";
            this.rtfError.ReadOnly = true;
            this.rtfError.Size = new Size(0x27a, 0x8a);
            this.rtfError.TabIndex = 1;
            this.rtfError.Text = "";
            this.rtfError.KeyDown += new KeyEventHandler(this.rtfError_KeyDown);
            this.lblGradeProcess.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.lblGradeProcess.BackColor = SystemColors.ActiveCaptionText;
            this.lblGradeProcess.Font = new Font("黑体", 24f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblGradeProcess.ForeColor = Color.White;
            this.lblGradeProcess.Location = new Point(0, 0);
            this.lblGradeProcess.Name = "lblGradeProcess";
            this.lblGradeProcess.Size = new Size(0x3ea, 0x240);
            this.lblGradeProcess.TabIndex = 6;
            this.lblGradeProcess.Text = "正在进行评分，请稍候...";
            this.lblGradeProcess.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3ea, 0x240);
            base.Controls.Add(this.lblGradeProcess);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmGrade";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "评分";
            base.WindowState = FormWindowState.Maximized;
            base.FormClosing += new FormClosingEventHandler(this.FrmGrade_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize) this.dgQuestion).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer3).EndInit();
            this.splitContainer3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on gradingThread. grade holds the running integer total. idx is the grid row of the
        /// current question and advances for every question, skipped ones included, so it matches
        /// the order in which the constructor added rows.
        /// </summary>
        private void Grade()
        {
            int grade = 0;
            int idx = 0;
            foreach (KeyValuePair<QuestionType, ICollection<Question>> pair in this.Questions)
            {
                if (pair.Key.IsOperationType)
                {
                    using (IEnumerator<Question> enumerator = pair.Value.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            Question question = enumerator.Current;
                            // A new scorer is made for each question from its type's ScoreType and
                            // WrapperType, and it reads the student's exam folder.
                            IScore score = Singleton<ScoreFactory>.Instance<ScoreFactory>().Create(question.QuestionType.ScoreType, question.QuestionType.WrapperType, this.StudentExamPath);
                            if (score == null)
                            {
                                // With no scorer for the type, the question is skipped and left
                                // ungraded.
                                idx++;
                                continue;
                            }
                            // A question score of 0 means the question uses its type's configured
                            // score.
                            decimal fullScore = (question.Score == 0M) ? (decimal) ExamLauncher.GetScoreByQuestionType()[question.QuestionType] : question.Score;
                            string errorMessage = "";
                            // The cast drops any fraction, so 7.5 becomes 7.
                            int s = (int) score.Score(question.Answer, fullScore, out errorMessage);
                            // A non-negative value counts consecutive misses, and full marks flip
                            // it negative. For example, 2 followed by full marks gives -2, and -2
                            // followed by a miss gives 3.
                            question.ErrorTimes = (fullScore == s) ? -Math.Abs(question.ErrorTimes) : (Math.Abs(question.ErrorTimes) + 1);
                            question.ExtractionTimes++;
                            base.Invoke(new Action(delegate {
                                // Invoke waits for the UI thread, so the delegate reads idx before
                                // the increment below. s is a fresh local for each question.
                                this.dgQuestion.Rows[idx].Cells[2].Value = s;
                            }));
                            grade += s;
                            // These property changes reach storage only through the single
                            // SaveChanges call after the loop.
                            question.GradeScore = s;
                            question.LastDateTime = DateTime.Now;
                            question.ErrorMessage = errorMessage;
                            idx++;
                        }
                    }
                }
                else
                {
                    // Choice rows already show their score from the constructor, so here only the
                    // question object and the total are updated.
                    foreach (Question answered in pair.Value)
                    {
                        // Plain string comparison. A null student answer scores 0 unless the key
                        // is also null.
                        answered.GradeScore = (answered.Answer == answered.StudentAnswer) ? answered.Score : 0M;
                        // The decimal score is truncated to an int when it is added to the total.
                        grade += (int) answered.GradeScore;
                        idx++;
                    }
                }
                // The bar grows once per group, using the running total so far rather than
                // per-question steps.
                base.Invoke(new Action(delegate {
                    // Skips the update if the form has no handle by the time the delegate runs.
                    if (this.Handle != IntPtr.Zero)
                    {
                        // 3.5 pixels per point, so 40 points gives a 140-pixel bar.
                        this.PanelProgress.Width = (int) (3.5 * grade);
                    }
                }));
            }
            // One save after all questions persists every GradeScore, ErrorTimes and
            // ExtractionTimes change together.
            ExamLauncher.ExamContext.SaveChanges();
            // Set on the grading thread; it stays 0 until this point.
            this.StudentScore = grade;
            base.Invoke(new Action(delegate {
                if (this.Handle != IntPtr.Zero)
                {
                    // First throws if there are no groups. An empty first group passes null to
                    // ShowQuestion.
                    this.ShowQuestion(this.Questions.First<KeyValuePair<QuestionType, ICollection<Question>>>().Value.FirstOrDefault<Question>());
                    this.lblScore.Text = grade.ToString();
                }
            }));
            // The overlay is removed only after the score and the first question are in place.
            base.Invoke(new Action(this.HideGradeProcess));
        }

        /// <summary>
        /// Called from the selection handler and once from Grade. The title's [%USER%] placeholder
        /// becomes the exam path, with backslashes doubled because a single backslash starts a
        /// control word in RTF.
        /// </summary>
        private void ShowQuestion(Question question)
        {
            this.rtfTitle.Rtf = question.Title.Replace("[%USER%]", this.StudentExamPath.Replace("\\", "\\\\"));
            this.rtfAnalyse.SelectionColor = Color.Black;
            if (question.QuestionType.IsOperationType)
            {
                this.rtfAnalyse.Rtf = question.Analyse;
                // The error text for operation questions is plain text from the scorer, shown in a
                // larger font.
                this.rtfError.Font = new Font(new FontFamily("宋体"), 14f);
                this.rtfError.Text = question.ErrorMessage;
            }
            else
            {
                // Choice items are built in the hidden richItems box, with richTemp as scratch,
                // and then copied into the analysis box. For choice questions the analysis goes in
                // the error box instead.
                this.richItems.Rtf = "";
                QuestionHelper.BuildChoiceItemRichTextBox(question, this.richItems, this.richTemp);
                this.rtfAnalyse.Rtf = this.richItems.Rtf;
                this.rtfError.Rtf = question.Analyse;
            }
            // Demo playback is offered only for operation questions whose demo file exists on
            // disk.
            this.BtnPreview.Enabled = question.QuestionType.IsOperationType && File.Exists(QuestionHelper.DemoFilename(question));
            // Tag is set even when the button is disabled, so it always refers to the question now
            // displayed.
            this.BtnPreview.Tag = question;
        }

        private void HideGradeProcess()
        {
            this.lblGradeProcess.Visible = false;
            // The borderless overlay state ends only after grading finishes.
            this.FormBorderStyle = FormBorderStyle.Sizable;
        }

        /// <summary>
        /// Shared by the title, analysis and error boxes. Other keys are left unhandled and reach
        /// the box as usual.
        /// </summary>
        private void rtfError_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C, and V or A with any modifiers, are passed to the form's key handling and
            // marked handled.
            if ((e.Control && (e.KeyCode == Keys.C)) || ((e.KeyCode == Keys.V) || (e.KeyCode == Keys.A)))
            {
                base.OnKeyDown(e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Worked out again on each read from Student. It is used for scorer creation and for the
        /// title placeholder.
        /// </summary>
        public string StudentExamPath
        {
            get
            {
                return AttachmentHelper.GetStudentExamPath(this.Student);
            }
        }

        public Student Student
        {
            get
            {
                return this.student;
            }
            set
            {
                this.student = value;
            }
        }

        public int StudentScore
        {
            get
            {
                return this.studentScore;
            }
            set
            {
                this.studentScore = value;
            }
        }

        /// <summary>
        /// Set once in the constructor and shown in lblTotalScore.
        /// </summary>
        public int TotalScore
        {
            get
            {
                return this.totalScore;
            }
            set
            {
                this.totalScore = value;
            }
        }

        /// <summary>
        /// The enumeration order of this dictionary decides the grid row order, the questionList
        /// order and Grade's idx, so the three must stay in step.
        /// </summary>
        private GroupDictionary<QuestionType, Question> Questions
        {
            get
            {
                return this.groupedQuestions;
            }
            set
            {
                this.groupedQuestions = value;
            }
        }

        /// <summary>
        /// Set only by BtnBack_Click and BtnExit_Click just before closing.
        /// </summary>
        public FrmGradeResult Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }
    }
}
