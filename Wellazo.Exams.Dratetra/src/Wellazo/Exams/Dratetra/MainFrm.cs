namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Collections;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.DataAccess.Contexts;
    using Wellazo.Exams.Dratetra.Properties;
    using Wellazo.Windows.Forms;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 主窗体：选择练习方式
    /// </summary>
    public class MainFrm : Form
    {
        private Label lblSubject;
        private Label lblSolution;
        private FlowLayoutPanel PanelModes;
        private Button BtnVirtualExam;
        private Button BtnOperation;
        private Button BtnKnowledge;
        private Button BtnCollected;

        public MainFrm(ExamDbContext context)
        {
            this.ExamContext = context;
            this.InitializeComponent();
            this.lblSubject.Text = Settings.Default.Subject;
            this.lblSolution.Text = ExamLauncher.GetCurrentPaper().Name;
        }

        public ExamDbContext ExamContext { get; private set; }

        private void BtnVirtualExam_Click(object sender, EventArgs e)
        {
            this.ShowNext(new FrmLogin(ExamLauncher.GetCurrentPaper()));
        }

        private void BtnOperation_Click(object sender, EventArgs e)
        {
            PaperSolution paper = ExamLauncher.GetCurrentPaper();
            int setNo;
            GroupDictionary<QuestionType, Question> questions = ExtractQuestion.Extract(paper, out setNo);
            this.ShowNext(new GeneralExamForm(paper, questions, new Student { Passport = paper.StudentExamNo }, ExamMode.General, setNo));
        }

        private void BtnKnowledge_Click(object sender, EventArgs e)
        {
            ExamLauncher.KnowledgeFrm = new KnowledgeFrm();
            this.ShowNext(ExamLauncher.KnowledgeFrm);
        }

        private void BtnCollected_Click(object sender, EventArgs e)
        {
            var typeIds = ExamLauncher.GetCurrentPaper().SolutionQuestiontypes
                .Where(s => !s.QuestionType.IsOperationType).Select(s => s.QuestionTypeId).ToList();
            var questions = this.ExamContext.Questions.Where(q => q.Collected && typeIds.Contains(q.QuestionTypeId)).ToList();
            using (ChoiceFrm frm = new ChoiceFrm(questions, ExamMode.Collected))
            {
                base.Hide();
                frm.ShowDialog();
                base.Show();
            }
        }

        private void InitializeComponent()
        {
            this.lblSubject = new Label();
            this.lblSolution = new Label();
            this.PanelModes = new FlowLayoutPanel();
            this.BtnVirtualExam = new Button();
            this.BtnOperation = new Button();
            this.BtnKnowledge = new Button();
            this.BtnCollected = new Button();
            this.PanelModes.SuspendLayout();
            base.SuspendLayout();
            this.lblSubject.Dock = DockStyle.Top;
            this.lblSubject.Font = new Font("黑体", 18f, FontStyle.Bold);
            this.lblSubject.ForeColor = Color.FromArgb(0x2a, 0x45, 0x63);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new Size(560, 70);
            this.lblSubject.TextAlign = ContentAlignment.BottomCenter;
            this.lblSolution.Dock = DockStyle.Top;
            this.lblSolution.Font = new Font("宋体", 10.5f);
            this.lblSolution.ForeColor = Color.Gray;
            this.lblSolution.Name = "lblSolution";
            this.lblSolution.Size = new Size(560, 40);
            this.lblSolution.TextAlign = ContentAlignment.MiddleCenter;
            this.PanelModes.Controls.Add(this.BtnVirtualExam);
            this.PanelModes.Controls.Add(this.BtnOperation);
            this.PanelModes.Controls.Add(this.BtnKnowledge);
            this.PanelModes.Controls.Add(this.BtnCollected);
            this.PanelModes.Dock = DockStyle.Fill;
            this.PanelModes.Name = "PanelModes";
            this.PanelModes.Padding = new Padding(30, 20, 0, 0);
            this.InitModeButton(this.BtnVirtualExam, "BtnVirtualExam", "模拟考试", this.BtnVirtualExam_Click);
            this.InitModeButton(this.BtnOperation, "BtnOperation", "操作题练习", this.BtnOperation_Click);
            this.InitModeButton(this.BtnKnowledge, "BtnKnowledge", "按知识点练习", this.BtnKnowledge_Click);
            this.InitModeButton(this.BtnCollected, "BtnCollected", "收藏的试题", this.BtnCollected_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(560, 330);
            base.Controls.Add(this.PanelModes);
            base.Controls.Add(this.lblSolution);
            base.Controls.Add(this.lblSubject);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "MainFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "考试练习";
            this.PanelModes.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void InitModeButton(Button button, string name, string text, EventHandler click)
        {
            button.BackColor = Color.FromArgb(0x34, 0x99, 0xea);
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("微软雅黑", 12f, FontStyle.Bold);
            button.ForeColor = Color.White;
            button.Margin = new Padding(10);
            button.Name = name;
            button.Size = new Size(230, 70);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
        }
    }
}
