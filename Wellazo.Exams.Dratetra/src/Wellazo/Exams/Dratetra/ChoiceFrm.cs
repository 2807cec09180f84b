/*
 * Shows four-option questions one at a time in a borderless, maximized window and records each
 * pick on the Question entity and its Knowledge counters, saving through ExamLauncher.ExamContext.
 * The constructor picks the starting list, which is the first 10 questions in Exam mode and every
 * question otherwise. The Questions setter then rebuilds the answer-card tiles and the
 * question-to-tile map that ShowQuestion and the click handlers read. Current is the shared
 * 0-based position used by ShowQuestion, the answer handler and the navigation buttons.
 * LoadedCount counts questions taken from AllQuestions so far and drives NoMoreBatches and
 * LoadNextBatch. A one-second timer counts up, or counts down in Virtual mode.
 */
using Wellazo.Collections;
using Wellazo.Data.Entity;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.Properties;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Exams.Dratetra.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// Multiple-choice practice form with four options per question, an answer card of numbered
	/// tiles and batches of 10 in Exam and Collected modes.
	/// </summary>
	public class ChoiceFrm : Form
	{
		/// <summary>
		/// Holds rbChoice1 to rbChoice4 in order, so index i pairs with source.Items[i] in
		/// ShowQuestion and with the stored answer flag 1 &lt;&lt; i.
		/// </summary>
		private RadioButton[] choiceButtons;

		/// <summary>
		/// Set by ShowQuestion to the button whose option Id equals the question's Answer;
		/// rbChoice1_Click compares the clicked button against it.
		/// </summary>
		private RadioButton correctButton;

		/// <summary>
		/// Backing store for Questions, the batch currently on screen and on the answer card.
		/// </summary>
		private IList<Question> questions;

		/// <summary>
		/// One tile per question in the current batch, keyed by the Question object; the Questions
		/// setter fills it.
		/// </summary>
		private IDictionary<Question, UCQuestionNo> questionNoMap;

		private Knowledge knowledge;

		/// <summary>
		/// Elapsed time in most modes and remaining time in Virtual mode, changed by one second on
		/// each Timer_Tick.
		/// </summary>
		private TimeSpan timeSpan;

		private ExamMode examMode;

		private IContainer components;

		private Panel PanelHeader;

		private Panel panel3;

		private Label label1;

		private Label lblName;

		private Panel panel4;

		private Button BtnExit;

		private Label label2;

		private Panel panelRightOperation;

		private Button BtnNote;

		private Button BtnCollection;

		private Button BtnAnswer;

		private Label label5;

		private Label label4;

		private Label lblPassport;

		private Label lblStudentName;

		private Panel PanelLeft;

		private FlowLayoutPanel fpQuestionType;

		private Button button1;

		private FlowLayoutPanel flowLayoutPanel1;

		private Button BtnCloseLeft;

		private Panel panelBody;

		private Panel PanelTail;

		private FlowLayoutPanel flQuestionNos;

		private Panel panel6;

		private Panel panel8;

		private TableLayoutPanel tableLayoutPanel1;

		private Button BtnNext;

		private Button BtnPrev;

		private Panel panel9;

		private Label lblQuestionNo;

		private Label label3;

		private Panel panel7;

		private Label lblTime;

		private Timer timer;

		private Panel PanelLefttime;

		private Panel PanelProcess;

		private Button BtnHelp;

		private Button BtnProcess;

		private Panel panel10;

		private RadioButton rbChoice1;

		private RadioButton rbChoice2;

		private RadioButton rbChoice3;

		private RadioButton rbChoice4;

		private UCQuestionNo lblQuestNo;

		private Panel panelAnalyse;

		private Label lblAnswer;

		private RichTextBox richAnaylise;

		private Label lblAnalyse;

		private Panel panel15;

		private RichTextBox richChoice4;

		private RichTextBox richTextBox4;

		private RichTextBox richTextBox5;

		private Panel panel16;

		private Panel panel13;

		private RichTextBox richChoice3;

		private RichTextBox richTextBox3;

		private Panel panel14;

		private Panel panel11;

		private RichTextBox richChoice2;

		private RichTextBox richTextBox2;

		private Panel panel12;

		private Panel panel1;

		private RichTextBox richChoice1;

		private RichTextBox richTextBox1;

		private Panel panel5;

		private Panel panelTitle;

		private Panel panel2;

		private Panel panel17;

		private RichTextBox richTextTitle;

		/// <summary>
		/// The answer-card tile drawn large for the current question; ShowQuestion shrinks the
		/// previous one before replacing it.
		/// </summary>
		private UCQuestionNo SelectedQuestionNo { get; set; }

		/// <summary>
		/// The full question list copied once in the constructor; batches are sliced from it using
		/// LoadedCount.
		/// </summary>
		private IEnumerable<Question> AllQuestions { get; set; }

		public IList<Question> Questions
		{
			get
			{
				return this.questions;
			}
			set
			{
				this.questions = value;
				// Old tiles are removed from the panel here, but questionNoMap keeps its earlier
				// entries.
				this.flQuestionNos.Controls.Clear();
				int j = 0;
				while (j < this.Questions.Count)
				{
					// The tile number comes from assigning QuestionNo = j + 1 on the question
					// inside the initializer, so tile and question share one 1-based number, e.g.
					// j = 0 gives 1.
					UCQuestionNo cq = new UCQuestionNo
					{
						Size = new Size(32, 32),
						Margin = new Padding(5),
						No = (this.Questions[j].QuestionNo = j + 1),
						IconSize = IconSize.Small,
						IsShowLine = this.Questions[j].IsMarked,
						DisplayMode = (this.Questions[j].IsDone ? DisplayMode.Done : DisplayMode.Normal)
					};
					// Every tile routes to QuestionNo_Click, which turns the tile's No back into
					// an index.
					cq.ClickHandler += this.QuestionNo_Click;
					this.flQuestionNos.Controls.Add(cq);
					// A dictionary key can be added only once. Assigning a list that holds a
					// question already in the map throws.
					this.questionNoMap.Add(this.Questions[j], cq);
					j++;
				}
			}
		}

		/// <summary>
		/// 0-based index into Questions of the question on screen.
		/// </summary>
		public int Current { get; set; }

		/// <summary>
		/// For example, with 25 questions in Exam mode it is 10 after construction, then 20 and 25
		/// as batches are accepted.
		/// </summary>
		private int LoadedCount { get; set; }

		public Knowledge Knowledge
		{
			get
			{
				return this.knowledge;
			}
			set
			{
				this.knowledge = value;
			}
		}

		/// <summary>
		/// Public, so the caller can set the starting value that Timer_Tick counts from.
		/// </summary>
		public TimeSpan TimeSpan
		{
			get
			{
				return this.timeSpan;
			}
			set
			{
				this.timeSpan = value;
			}
		}

		/// <summary>
		/// Fixed by the constructor, since the setter is private.
		/// </summary>
		public ExamMode ExamMode
		{
			get
			{
				return this.examMode;
			}
			private set
			{
				this.examMode = value;
			}
		}

		public ChoiceFrm(IEnumerable<Question> quesitons, ExamMode mode, Student student = null)
		{
			this.choiceButtons = new RadioButton[4];
			this.questionNoMap = new Dictionary<Question, UCQuestionNo>();
			// With no student given, the name and passport labels show an empty Student's values.
			Student examinee = student ?? new Student();
			this.ExamMode = mode;
			// Must run before the array is filled, because rbChoice1 to rbChoice4 are null until
			// InitializeComponent creates them.
			this.InitializeComponent();
			this.choiceButtons[0] = this.rbChoice1;
			this.choiceButtons[1] = this.rbChoice2;
			this.choiceButtons[2] = this.rbChoice3;
			this.choiceButtons[3] = this.rbChoice4;
			this.lblName.Text = Settings.Default.Subject;
			// Later batch slices call Skip and Take on this list, so they see the same items each
			// time.
			this.AllQuestions = quesitons.ToList<Question>();
			// Exam mode shows the first 10 questions and later batches follow. Other modes show
			// every question at once.
			List<Question> questions = (mode != ExamMode.Exam) ? this.AllQuestions.ToList<Question>() : this.AllQuestions.Skip(this.LoadedCount).Take(10).ToList<Question>();
			// Exam and Collected sessions start with answers, marks and done flags cleared.
			if (mode == ExamMode.Exam || mode == ExamMode.Collected)
			{
				for (int k = 0; k < questions.Count; k++)
				{
					// The Questions setter assigns QuestionNo again when it builds the tiles.
					questions[k].QuestionNo = k + 1;
					questions[k].IsDone = false;
					questions[k].IsMarked = false;
					questions[k].StudentAnswer = null;
				}
			}
			this.Questions = questions;
			this.SuspendLayout();
			this.ShowQuestion(0);
			// Set after ShowQuestion, so the first call still sees LoadedCount as 0.
			this.LoadedCount = this.Questions.Count;
			this.lblStudentName.Text = examinee.Name;
			this.lblPassport.Text = examinee.Passport;
			this.ResumeLayout();
			// Virtual mode hides the note, bookmark and answer buttons and shows the time panel.
			this.panelRightOperation.Visible = (mode != ExamMode.Virtual);
			this.PanelLefttime.Visible = (mode == ExamMode.Virtual);
		}

		/// <summary>
		/// Clears every button except the given one and leaves that one as it is, so callers check
		/// it first or rely on the click having checked it.
		/// </summary>
		private void UncheckOthers(RadioButton selected)
		{
			RadioButton[] array = this.choiceButtons;
			for (int i = 0; i < array.Length; i++)
			{
				RadioButton radioButton = array[i];
				// Each radio button sits in its own panel, so WinForms does not group them.
				// Clearing the other buttons by hand keeps only one checked.
				if (selected != radioButton)
				{
					radioButton.Checked = false;
				}
			}
		}

		private void BtnExit_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Fills the title, the four options and the analysis for the question at index. It finds
		/// the correct button, restores the stored pick, and refreshes the navigation images, the
		/// collect label, the counter and the tile sizes. Only an empty or null list is guarded, so
		/// index must lie within Questions.
		/// </summary>
		private void ShowQuestion(int index)
		{
			if (this.Questions != null && this.Questions.Count != 0)
			{
				// ShowQuestion sets Current itself, so callers that set it beforehand stay
				// consistent.
				this.Current = index;
				this.lblQuestNo.No = index + 1;
				this.richTextTitle.Rtf = this.Questions[index].Title;
				// The parsed source must hold at least four items, since indexes 0 to 3 are read.
				ChoiceItem source = ChoiceItem.ParseFrom(this.Questions[index].SourceAttach);
				// Compared as a string with each item's Id, e.g. an Answer of "2" selects the
				// option whose Id is 2.
				string answer = this.Questions[index].Answer;
				this.richChoice1.Rtf = source.Items[0].Content;
				if (answer == source.Items[0].Id.ToString())
				{
					this.correctButton = this.rbChoice1;
				}
				this.richChoice2.Rtf = source.Items[1].Content;
				if (answer == source.Items[1].Id.ToString())
				{
					this.correctButton = this.rbChoice2;
				}
				this.richChoice3.Rtf = source.Items[2].Content;
				if (answer == source.Items[2].Id.ToString())
				{
					this.correctButton = this.rbChoice3;
				}
				this.richChoice4.Rtf = source.Items[3].Content;
				if (answer == source.Items[3].Id.ToString())
				{
					this.correctButton = this.rbChoice4;
				}
				if (this.Questions[this.Current].StudentAnswer != null)
				{
					int num;
					if (int.TryParse(this.Questions[this.Current].StudentAnswer, out num))
					{
						int choice;
						// Maps the stored flags 1, 2 and 4 back to button indexes 0, 1 and 2. Any
						// other number selects the fourth button.
						switch (num)
						{
						case 1:
							choice = 0;
							break;
						case 2:
							choice = 1;
							break;
						case 4:
							choice = 2;
							break;
						default:
							choice = 3;
							break;
						}
						this.choiceButtons[choice].Checked = true;
						this.UncheckOthers(this.choiceButtons[choice]);
					}
				}
				else
				{
					// With no stored pick, all four buttons are cleared so the previous question's
					// choice does not carry over.
					this.rbChoice4.Checked = false;
					this.rbChoice3.Checked = false;
					this.rbChoice2.Checked = false;
					this.rbChoice1.Checked = false;
				}
				this.richAnaylise.Rtf = this.Questions[index].Analyse;
				// Answer must parse as an int here, or int.Parse throws.
				this.lblAnswer.Text = "参考答案：" + QuestionHelper.IntAnswerToChar(int.Parse(answer)).ToString();
				// Hidden on each question change; a wrong answer or the answer button shows it
				// again.
				this.panelAnalyse.Visible = false;
				// The first question uses a different previous-button image.
				this.BtnPrev.Image = ((index == 0) ? Image.FromFile("./images/prev_back.png") : Image.FromFile("./images/prev_back2.png"));
				// Shows the end-of-list image only on the last question when no further batch
				// remains.
				this.BtnNext.Image = ((index == this.Questions.Count - 1 && this.NoMoreBatches) ? Image.FromFile("./images/prev_next.png") : Image.FromFile("./images/prev_next2.png"));
				this.BtnCollection.Text = (this.Questions[index].Collected ? "取消收藏" : "收  藏");
				// For example, index 2 in a batch of 10 shows "3/10".
				this.lblQuestionNo.Text = string.Format("{0}/{1}", index + 1, this.Questions.Count);
				if (this.SelectedQuestionNo != null)
				{
					this.SelectedQuestionNo.IconSize = IconSize.Small;
				}
				// Dictionary lookup by the Question object, which throws KeyNotFoundException if
				// the question has no tile.
				this.SelectedQuestionNo = this.questionNoMap[this.Questions[this.Current]];
				this.SelectedQuestionNo.IconSize = IconSize.Large;
				// The header tile mirrors the question's mark.
				this.lblQuestNo.IsShowLine = this.Questions[this.Current].IsMarked;
			}
			else
			{
				// With no questions, only the message is shown and Current is left unchanged.
				MessageBox.Show("没有试题", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Fills the array with the same four buttons the constructor already placed there.
		/// </summary>
		private void ChoiceFrm_Load(object sender, EventArgs e)
		{
			this.choiceButtons[0] = this.rbChoice1;
			this.choiceButtons[1] = this.rbChoice2;
			this.choiceButtons[2] = this.rbChoice3;
			this.choiceButtons[3] = this.rbChoice4;
		}

		private void QuestionNo_Click(object sender, EventArgs e)
		{
			// The sender is the tile that raised ClickHandler.
			UCQuestionNo ucQuestionNo = sender as UCQuestionNo;
			// Tile numbers are 1-based and question indexes are 0-based.
			this.ShowQuestion((this.Current = ucQuestionNo.No - 1));
		}

		private void ShowAnalyse(bool visible = true)
		{
			this.panelAnalyse.Visible = visible;
		}

		/// <summary>
		/// Handles a click on any of the four option buttons. It marks the question done, stores
		/// the pick and updates the attempt and error counters on the question and its Knowledge.
		/// Outside Virtual mode it then saves and either advances, offers a new batch or shows the
		/// analysis.
		/// </summary>
		private void rbChoice1_Click(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			this.Questions[this.Current].IsDone = true;
			this.questionNoMap[this.Questions[this.Current]].DisplayMode = DisplayMode.Done;
			// Stores the answer as a bit flag taken from the button name's last digit. Subtraction
			// binds tighter than the shift, so rbChoice3 gives 1 << 2 = 4 and rbChoice4 gives 8.
			this.Questions[this.Current].StudentAnswer = (1 << int.Parse(radioButton.Name.Last<char>().ToString()) - 1).ToString();
			// Counts every answer click, including repeated clicks on the same question.
			this.Questions[this.Current].ExtractionTimes++;
			// Read before ErrorTimes changes below. A positive count means the last answer to this
			// question was wrong.
			bool answeredWrongBefore = this.Questions[this.Current].ErrorTimes > 0;
			// True only on the very first attempt at this question, so ExcisedCount counts each
			// question once.
			if (this.Questions[this.Current].ExtractionTimes == 1)
			{
				this.Questions[this.Current].Knowledge.ExcisedCount++;
			}
			// correctButton is the one found by the last ShowQuestion call.
			if (sender.Equals(this.correctButton))
			{
				if (answeredWrongBefore)
				{
					// Negating keeps the count of past errors but marks the question as now
					// answered right, e.g. 2 becomes -2. The knowledge error count drops once for
					// it.
					this.Questions[this.Current].ErrorTimes = -this.Questions[this.Current].ErrorTimes;
					this.Questions[this.Current].Knowledge.ErrorCount--;
				}
			}
			else
			{
				// A wrong answer makes the count positive again and adds one, e.g. -2 becomes 3.
				// The knowledge error count rises only if the question was not already counted as
				// wrong.
				this.Questions[this.Current].ErrorTimes = Math.Abs(this.Questions[this.Current].ErrorTimes) + 1;
				if (!answeredWrongBefore)
				{
					this.Questions[this.Current].Knowledge.ErrorCount++;
				}
			}
			// Virtual mode gives no feedback, no auto-advance and no save after an answer.
			if (this.ExamMode != ExamMode.Virtual)
			{
				// Saves the answer and counters before any navigation below.
				ExamLauncher.ExamContext.SaveChanges();
				if (sender.Equals(this.correctButton))
				{
					// A right answer moves on to the next question. On the last one in Exam or
					// Collected mode it offers the next batch instead.
					if (this.Current < this.Questions.Count - 1)
					{
						int num = this.Current + 1;
						this.Current = num;
						this.ShowQuestion(num);
						return;
					}
					if (this.ExamMode == ExamMode.Exam || this.ExamMode == ExamMode.Collected)
					{
						// Clears the other buttons before the batch prompt. If the user declines,
						// the current question stays on screen.
						this.UncheckOthers(radioButton);
						this.LoadNextBatch();
						return;
					}
				}
				else
				{
					// A wrong answer shows the analysis panel and stays on the question.
					this.ShowAnalyse(true);
				}
			}
			// Reached for wrong answers, for Virtual mode, and for a right answer on the last
			// question in modes other than Exam and Collected.
			this.UncheckOthers(radioButton);
		}

		/// <summary>
		/// Tells ShowQuestion whether the last question of this batch ends the list. Outside Exam
		/// and Collected it is always true. For example, with 25 questions and LoadedCount 20 it is
		/// false, and with LoadedCount 25 it is true.
		/// </summary>
		private bool NoMoreBatches
		{
			get
			{
				bool result;
				if (this.ExamMode == ExamMode.Exam || this.ExamMode == ExamMode.Collected)
				{
					// An empty next slice of 10 means every question has been loaded.
					result = (this.AllQuestions.Skip(this.LoadedCount).Take(10).Count<Question>() == 0);
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// Opens the note dialog on the current question's Note and saves once it closes, whatever
		/// the dialog returns.
		/// </summary>
		private void BtnNote_Click(object sender, EventArgs e)
		{
			using (NoteFrm noteFrm = new NoteFrm(this.Questions[this.Current].Note))
			{
				noteFrm.ShowDialog();
				ExamLauncher.ExamContext.SaveChanges();
			}
		}

		private void BtnAnswer_Click(object sender, EventArgs e)
		{
			this.ShowAnalyse(true);
		}

		/// <summary>
		/// Flips the collected flag, saves it at once and updates the button label.
		/// </summary>
		private void BtnCollection_Click(object sender, EventArgs e)
		{
			this.Questions[this.Current].Collected = !this.Questions[this.Current].Collected;
			ExamLauncher.ExamContext.SaveChanges();
			this.BtnCollection.Text = (this.Questions[this.Current].Collected ? "取消收藏" : "收  藏");
		}

		/// <summary>
		/// Does nothing on the first question, so navigation does not wrap.
		/// </summary>
		private void BtnPrev_Click(object sender, EventArgs e)
		{
			if (this.Current != 0)
			{
				int num = this.Current - 1;
				this.Current = num;
				this.ShowQuestion(num);
			}
		}

		/// <summary>
		/// Takes the next 10 or fewer questions after LoadedCount. An empty slice shows no prompt
		/// and leaves the form unchanged.
		/// </summary>
		private void LoadNextBatch()
		{
			List<Question> list = this.AllQuestions.Skip(this.LoadedCount).Take(10).ToList<Question>();
			foreach (Question current in list)
			{
				current.IsDone = false;
				current.IsMarked = false;
				current.StudentAnswer = null;
			}
			// The next batch is reset before the prompt, so it stays reset even if the user
			// answers No.
			if (list.Count != 0 && MessageBox.Show("是否换一批试题？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// The setter rebuilds the answer card and adds the new questions to questionNoMap.
				this.Questions = list;
				// Counts every question loaded so far, e.g. 10 after the first batch and 20 after
				// the second.
				this.LoadedCount = this.LoadedCount + this.Questions.Count;
				this.ShowQuestion(0);
			}
		}

		/// <summary>
		/// On the last question, Exam and Collected modes offer the next batch and other modes stay
		/// where they are. Elsewhere it moves one question forward.
		/// </summary>
		private void BtnNext_Click(object sender, EventArgs e)
		{
			if (this.Current == this.Questions.Count - 1)
			{
				if (this.ExamMode == ExamMode.Exam || this.ExamMode == ExamMode.Collected)
				{
					this.LoadNextBatch();
				}
			}
			else
			{
				int num = this.Current + 1;
				this.Current = num;
				this.ShowQuestion(num);
			}
		}

		private void BtnCloseLeft_Click(object sender, EventArgs e)
		{
			// The sender is BtnCloseLeft itself.
			Button btnCloseLeft = sender as Button;
			// Toggles the width between 210 and 25, because 235 - 210 = 25 and 235 - 25 = 210.
			this.PanelLeft.Width = 235 - this.PanelLeft.Width;
			// The 100-pixel threshold separates the two widths, so the question-type list shows
			// only when the panel is wide.
			this.fpQuestionType.Visible = (this.PanelLeft.Width > 100);
			btnCloseLeft.Image = (this.fpQuestionType.Visible ? Image.FromFile("./images/left.png") : Image.FromFile("./images/right.png"));
		}

		/// <summary>
		/// Toggles the mark on the current question when the header tile is clicked.
		/// </summary>
		private void lblQuestNo_ClickHandler(object sender, EventArgs e)
		{
			bool isShowLine = this.questionNoMap[this.Questions[this.Current]].IsShowLine;
			UCQuestionNo questionNo = this.lblQuestNo;
			// Keeps the mark on the answer-card tile, the question and the header tile in step.
			bool marked = this.questionNoMap[this.Questions[this.Current]].IsShowLine = !isShowLine;
			this.Questions[this.Current].IsMarked = marked;
			questionNo.IsShowLine = marked;
		}

		/// <summary>
		/// Shared by the title box and the four option boxes. It grows each box to its content
		/// height plus 2 pixels, e.g. 40 becomes 42.
		/// </summary>
		private void richTextTitle_ContentsResized(object sender, ContentsResizedEventArgs e)
		{
			(sender as RichTextBox).Height = e.NewRectangle.Height + 2;
		}

		/// <summary>
		/// Runs once a second, since InitializeComponent sets the interval to 1000 ms and enables
		/// the timer.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			if (this.ExamMode == ExamMode.Virtual)
			{
				// Virtual mode counts down one second per tick, starting from the value the caller
				// set.
				this.TimeSpan -= new TimeSpan(0, 0, 1);
				// The timer ticks once a second, so the countdown stops exactly at zero.
				if (this.TimeSpan.TotalSeconds == 0.0)
				{
					this.timer.Stop();
				}
			}
			else
			{
				this.TimeSpan += new TimeSpan(0, 0, 1);
			}
			// Hours are folded into minutes, so 2 h 5 min 30 s shows as "125:30".
			this.lblTime.Text = string.Format("{0}:{1}", (this.TimeSpan.Hours * 60 + this.TimeSpan.Minutes).ToString("00"), this.TimeSpan.Seconds.ToString("00"));
		}

		private void BtnHelp_Click(object sender, EventArgs e)
		{
			// Opens the help page from the docs folder under the application's startup path
			// through the shell.
			Process.Start(Path.Combine(Application.StartupPath, "docs", "HELP_NCRE.htm"));
		}

		/// <summary>
		/// Groups the current batch by question type and opens FrmProcess without blocking this
		/// form.
		/// </summary>
		private void BtnProcess_Click(object sender, EventArgs e)
		{
			GroupDictionary<QuestionType, Question> dictionary = new GroupDictionary<QuestionType, Question>();
			foreach (Question current in this.Questions)
			{
				dictionary.Add(current.QuestionType, current);
			}
			FrmProcess frmProcess = new FrmProcess(dictionary, false);
			frmProcess.Show();
		}

		/// <summary>
		/// Attached to lblQuestNo.Load and does nothing.
		/// </summary>
		private void lblQuestNo_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disposing components also disposes the timer, which was created with that container.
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
		/// Builds the header, the side panel, the question body, the analysis panel and the answer
		/// card. Each option button sits in its own small panel, and all four Click events go to
		/// rbChoice1_Click. The timer starts enabled, and lblTime shows "120:00" until the first
		/// tick.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChoiceFrm));
			this.label2 = new Label();
			this.panelRightOperation = new Panel();
			this.BtnNote = new Button();
			this.BtnCollection = new Button();
			this.BtnAnswer = new Button();
			this.PanelHeader = new Panel();
			this.panel4 = new Panel();
			this.BtnExit = new Button();
			this.PanelProcess = new Panel();
			this.BtnHelp = new Button();
			this.BtnProcess = new Button();
			this.PanelLefttime = new Panel();
			this.lblTime = new Label();
			this.panel3 = new Panel();
			this.lblPassport = new Label();
			this.lblStudentName = new Label();
			this.label5 = new Label();
			this.label4 = new Label();
			this.lblName = new Label();
			this.label1 = new Label();
			this.PanelLeft = new Panel();
			this.fpQuestionType = new FlowLayoutPanel();
			this.button1 = new Button();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.BtnCloseLeft = new Button();
			this.panelBody = new Panel();
			this.panel10 = new Panel();
			this.panel15 = new Panel();
			this.richChoice4 = new RichTextBox();
			this.richTextBox4 = new RichTextBox();
			this.richTextBox5 = new RichTextBox();
			this.panel16 = new Panel();
			this.rbChoice4 = new RadioButton();
			this.panel13 = new Panel();
			this.richChoice3 = new RichTextBox();
			this.richTextBox3 = new RichTextBox();
			this.panel14 = new Panel();
			this.rbChoice3 = new RadioButton();
			this.panel11 = new Panel();
			this.richChoice2 = new RichTextBox();
			this.richTextBox2 = new RichTextBox();
			this.panel12 = new Panel();
			this.rbChoice2 = new RadioButton();
			this.panel1 = new Panel();
			this.richChoice1 = new RichTextBox();
			this.richTextBox1 = new RichTextBox();
			this.panel5 = new Panel();
			this.rbChoice1 = new RadioButton();
			this.panelTitle = new Panel();
			this.panel17 = new Panel();
			this.richTextTitle = new RichTextBox();
			this.panel2 = new Panel();
			this.lblQuestNo = new UCQuestionNo();
			this.panelAnalyse = new Panel();
			this.richAnaylise = new RichTextBox();
			this.lblAnalyse = new Label();
			this.lblAnswer = new Label();
			this.PanelTail = new Panel();
			this.flQuestionNos = new FlowLayoutPanel();
			this.panel6 = new Panel();
			this.panel8 = new Panel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.BtnNext = new Button();
			this.BtnPrev = new Button();
			this.panel9 = new Panel();
			this.lblQuestionNo = new Label();
			this.label3 = new Label();
			this.panel7 = new Panel();
			this.timer = new Timer(this.components);
			this.panelRightOperation.SuspendLayout();
			this.PanelHeader.SuspendLayout();
			this.panel4.SuspendLayout();
			this.PanelProcess.SuspendLayout();
			this.panel3.SuspendLayout();
			this.PanelLeft.SuspendLayout();
			this.fpQuestionType.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.panelBody.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel15.SuspendLayout();
			this.panel16.SuspendLayout();
			this.panel13.SuspendLayout();
			this.panel14.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panelTitle.SuspendLayout();
			this.panel17.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelAnalyse.SuspendLayout();
			this.PanelTail.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel8.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel9.SuspendLayout();
			base.SuspendLayout();
			this.label2.BackColor = Color.DarkGray;
			this.label2.Dock = DockStyle.Bottom;
			this.label2.ForeColor = SystemColors.ControlDarkDark;
			this.label2.Location = new Point(0, 706);
			this.label2.Name = "label2";
			this.label2.Size = new Size(1200, 3);
			this.label2.TabIndex = 25;
			this.panelRightOperation.BackColor = Color.Transparent;
			this.panelRightOperation.Controls.Add(this.BtnNote);
			this.panelRightOperation.Controls.Add(this.BtnCollection);
			this.panelRightOperation.Controls.Add(this.BtnAnswer);
			this.panelRightOperation.Dock = DockStyle.Right;
			this.panelRightOperation.Location = new Point(1084, 80);
			this.panelRightOperation.Name = "panelRightOperation";
			this.panelRightOperation.Size = new Size(116, 626);
			this.panelRightOperation.TabIndex = 26;
			this.BtnNote.BackColor = Color.Transparent;
			this.BtnNote.FlatAppearance.BorderSize = 0;
			this.BtnNote.FlatStyle = FlatStyle.Flat;
			this.BtnNote.Image = (Image)componentResourceManager.GetObject("BtnNote.Image");
			this.BtnNote.ImageAlign = ContentAlignment.TopCenter;
			this.BtnNote.Location = new Point(27, 16);
			this.BtnNote.Name = "BtnNote";
			this.BtnNote.Size = new Size(66, 77);
			this.BtnNote.TabIndex = 9;
			this.BtnNote.Text = "笔  记";
			this.BtnNote.TextAlign = ContentAlignment.BottomCenter;
			this.BtnNote.UseVisualStyleBackColor = false;
			this.BtnNote.Click += new EventHandler(this.BtnNote_Click);
			this.BtnCollection.FlatAppearance.BorderSize = 0;
			this.BtnCollection.FlatStyle = FlatStyle.Flat;
			this.BtnCollection.Image = (Image)componentResourceManager.GetObject("BtnCollection.Image");
			this.BtnCollection.ImageAlign = ContentAlignment.TopCenter;
			this.BtnCollection.Location = new Point(27, 264);
			this.BtnCollection.Name = "BtnCollection";
			this.BtnCollection.Size = new Size(66, 77);
			this.BtnCollection.TabIndex = 8;
			this.BtnCollection.Text = "收  藏";
			this.BtnCollection.TextAlign = ContentAlignment.BottomCenter;
			this.BtnCollection.UseVisualStyleBackColor = true;
			this.BtnCollection.Click += new EventHandler(this.BtnCollection_Click);
			this.BtnAnswer.FlatAppearance.BorderColor = Color.White;
			this.BtnAnswer.FlatAppearance.BorderSize = 0;
			this.BtnAnswer.FlatStyle = FlatStyle.Flat;
			this.BtnAnswer.Image = (Image)componentResourceManager.GetObject("BtnAnswer.Image");
			this.BtnAnswer.ImageAlign = ContentAlignment.TopCenter;
			this.BtnAnswer.Location = new Point(27, 138);
			this.BtnAnswer.Name = "BtnAnswer";
			this.BtnAnswer.Size = new Size(66, 77);
			this.BtnAnswer.TabIndex = 6;
			this.BtnAnswer.Text = "答案解析";
			this.BtnAnswer.TextAlign = ContentAlignment.BottomCenter;
			this.BtnAnswer.UseVisualStyleBackColor = true;
			this.BtnAnswer.Click += new EventHandler(this.BtnAnswer_Click);
			this.PanelHeader.BackColor = Color.Transparent;
			this.PanelHeader.BackgroundImage = Resources.BannerBackground;
			this.PanelHeader.Controls.Add(this.panel4);
			this.PanelHeader.Controls.Add(this.panel3);
			this.PanelHeader.Dock = DockStyle.Top;
			this.PanelHeader.Location = new Point(0, 0);
			this.PanelHeader.Name = "PanelHeader";
			this.PanelHeader.Size = new Size(1200, 80);
			this.PanelHeader.TabIndex = 0;
			this.panel4.BackgroundImage = (Image)componentResourceManager.GetObject("panel4.BackgroundImage");
			this.panel4.Controls.Add(this.BtnExit);
			this.panel4.Controls.Add(this.PanelProcess);
			this.panel4.Controls.Add(this.PanelLefttime);
			this.panel4.Controls.Add(this.lblTime);
			this.panel4.Dock = DockStyle.Right;
			this.panel4.Location = new Point(812, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(388, 80);
			this.panel4.TabIndex = 3;
			this.BtnExit.FlatAppearance.BorderSize = 0;
			this.BtnExit.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.BtnExit.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.BtnExit.FlatStyle = FlatStyle.Flat;
			this.BtnExit.Image = (Image)componentResourceManager.GetObject("BtnExit.Image");
			this.BtnExit.Location = new Point(306, 12);
			this.BtnExit.Name = "BtnExit";
			this.BtnExit.Size = new Size(59, 59);
			this.BtnExit.TabIndex = 9;
			this.BtnExit.UseVisualStyleBackColor = true;
			this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
			this.PanelProcess.BackgroundImage = (Image)componentResourceManager.GetObject("PanelProcess.BackgroundImage");
			this.PanelProcess.Controls.Add(this.BtnHelp);
			this.PanelProcess.Controls.Add(this.BtnProcess);
			this.PanelProcess.Location = new Point(29, 0);
			this.PanelProcess.Name = "PanelProcess";
			this.PanelProcess.Size = new Size(343, 38);
			this.PanelProcess.TabIndex = 12;
			this.BtnHelp.FlatAppearance.BorderSize = 0;
			this.BtnHelp.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.BtnHelp.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.BtnHelp.FlatStyle = FlatStyle.Flat;
			this.BtnHelp.Location = new Point(177, 3);
			this.BtnHelp.Name = "BtnHelp";
			this.BtnHelp.Size = new Size(53, 28);
			this.BtnHelp.TabIndex = 1;
			this.BtnHelp.UseVisualStyleBackColor = true;
			this.BtnHelp.Click += new EventHandler(this.BtnHelp_Click);
			this.BtnProcess.FlatAppearance.BorderSize = 0;
			this.BtnProcess.FlatAppearance.MouseDownBackColor = Color.Transparent;
			this.BtnProcess.FlatAppearance.MouseOverBackColor = Color.Transparent;
			this.BtnProcess.FlatStyle = FlatStyle.Flat;
			this.BtnProcess.Location = new Point(93, 5);
			this.BtnProcess.Name = "BtnProcess";
			this.BtnProcess.Size = new Size(74, 23);
			this.BtnProcess.TabIndex = 0;
			this.BtnProcess.UseVisualStyleBackColor = true;
			this.BtnProcess.Click += new EventHandler(this.BtnProcess_Click);
			this.PanelLefttime.BackgroundImage = (Image)componentResourceManager.GetObject("PanelLefttime.BackgroundImage");
			this.PanelLefttime.Location = new Point(129, 41);
			this.PanelLefttime.Name = "PanelLefttime";
			this.PanelLefttime.Size = new Size(28, 31);
			this.PanelLefttime.TabIndex = 11;
			this.PanelLefttime.Visible = false;
			this.lblTime.AutoSize = true;
			this.lblTime.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblTime.ForeColor = Color.White;
			this.lblTime.Location = new Point(200, 49);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new Size(56, 16);
			this.lblTime.TabIndex = 10;
			this.lblTime.Text = "120:00";
			this.panel3.BackgroundImage = Resources.Banner;
			this.panel3.Controls.Add(this.lblPassport);
			this.panel3.Controls.Add(this.lblStudentName);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.lblName);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = DockStyle.Left;
			this.panel3.Location = new Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(732, 80);
			this.panel3.TabIndex = 2;
			this.lblPassport.AutoSize = true;
			this.lblPassport.Font = new Font("宋体", 10.5f, FontStyle.Underline, GraphicsUnit.Point, 134);
			this.lblPassport.ForeColor = Color.White;
			this.lblPassport.Location = new Point(571, 46);
			this.lblPassport.Name = "lblPassport";
			this.lblPassport.Size = new Size(147, 14);
			this.lblPassport.TabIndex = 8;
			this.lblPassport.Text = "                    ";
			this.lblStudentName.AutoSize = true;
			this.lblStudentName.Font = new Font("宋体", 10.5f, FontStyle.Underline, GraphicsUnit.Point, 134);
			this.lblStudentName.ForeColor = Color.White;
			this.lblStudentName.Location = new Point(570, 25);
			this.lblStudentName.Name = "lblStudentName";
			this.lblStudentName.Size = new Size(147, 14);
			this.lblStudentName.TabIndex = 7;
			this.lblStudentName.Text = "                    ";
			this.label5.AutoSize = true;
			this.label5.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label5.ForeColor = Color.White;
			this.label5.Location = new Point(500, 45);
			this.label5.Name = "label5";
			this.label5.Size = new Size(77, 14);
			this.label5.TabIndex = 6;
			this.label5.Text = "准考证号：";
			this.label4.AutoSize = true;
			this.label4.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label4.ForeColor = Color.White;
			this.label4.Location = new Point(499, 22);
			this.label4.Name = "label4";
			this.label4.Size = new Size(77, 14);
			this.label4.TabIndex = 5;
			this.label4.Text = "考生姓名：";
			this.lblName.AutoSize = true;
			this.lblName.Font = new Font("微软雅黑", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblName.ForeColor = Color.White;
			this.lblName.Location = new Point(147, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(177, 26);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "二级C语言程序设计";
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.ForeColor = Color.White;
			this.label1.Location = new Point(150, 49);
			this.label1.Name = "label1";
			this.label1.Size = new Size(113, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "全国计算机等级考试";
			this.PanelLeft.BackColor = Color.FromArgb(160, 160, 160);
			this.PanelLeft.Controls.Add(this.fpQuestionType);
			this.PanelLeft.Controls.Add(this.flowLayoutPanel1);
			this.PanelLeft.Dock = DockStyle.Left;
			this.PanelLeft.Location = new Point(0, 80);
			this.PanelLeft.Name = "PanelLeft";
			this.PanelLeft.Size = new Size(210, 626);
			this.PanelLeft.TabIndex = 28;
			this.fpQuestionType.Controls.Add(this.button1);
			this.fpQuestionType.Dock = DockStyle.Fill;
			this.fpQuestionType.Location = new Point(0, 30);
			this.fpQuestionType.Name = "fpQuestionType";
			this.fpQuestionType.Size = new Size(210, 596);
			this.fpQuestionType.TabIndex = 2;
			this.button1.BackColor = Color.White;
			this.button1.Dock = DockStyle.Top;
			this.button1.FlatAppearance.BorderColor = Color.White;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatAppearance.MouseDownBackColor = Color.White;
			this.button1.FlatStyle = FlatStyle.Flat;
			this.button1.Font = new Font("黑体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.button1.Image = (Image)componentResourceManager.GetObject("button1.Image");
			this.button1.ImageAlign = ContentAlignment.MiddleLeft;
			this.button1.Location = new Point(0, 10);
			this.button1.Margin = new Padding(0, 10, 0, 0);
			this.button1.Name = "button1";
			this.button1.Size = new Size(210, 40);
			this.button1.TabIndex = 1;
			this.button1.Text = "  选择题";
			this.button1.TextAlign = ContentAlignment.MiddleLeft;
			this.button1.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.button1.UseVisualStyleBackColor = false;
			this.flowLayoutPanel1.Controls.Add(this.BtnCloseLeft);
			this.flowLayoutPanel1.Dock = DockStyle.Top;
			this.flowLayoutPanel1.Location = new Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.RightToLeft = RightToLeft.Yes;
			this.flowLayoutPanel1.Size = new Size(210, 30);
			this.flowLayoutPanel1.TabIndex = 1;
			this.BtnCloseLeft.FlatAppearance.BorderSize = 0;
			this.BtnCloseLeft.FlatStyle = FlatStyle.Flat;
			this.BtnCloseLeft.Image = (Image)componentResourceManager.GetObject("BtnCloseLeft.Image");
			this.BtnCloseLeft.Location = new Point(182, 3);
			this.BtnCloseLeft.Name = "BtnCloseLeft";
			this.BtnCloseLeft.Size = new Size(25, 23);
			this.BtnCloseLeft.TabIndex = 0;
			this.BtnCloseLeft.UseVisualStyleBackColor = true;
			this.BtnCloseLeft.Click += new EventHandler(this.BtnCloseLeft_Click);
			this.panelBody.BackColor = Color.White;
			this.panelBody.Controls.Add(this.panel10);
			this.panelBody.Controls.Add(this.panelAnalyse);
			this.panelBody.Controls.Add(this.PanelTail);
			this.panelBody.Dock = DockStyle.Fill;
			this.panelBody.Location = new Point(210, 80);
			this.panelBody.Name = "panelBody";
			this.panelBody.Size = new Size(874, 626);
			this.panelBody.TabIndex = 29;
			this.panel10.AutoScroll = true;
			this.panel10.BackColor = Color.White;
			this.panel10.Controls.Add(this.panel15);
			this.panel10.Controls.Add(this.panel13);
			this.panel10.Controls.Add(this.panel11);
			this.panel10.Controls.Add(this.panel1);
			this.panel10.Controls.Add(this.panelTitle);
			this.panel10.Dock = DockStyle.Fill;
			this.panel10.Location = new Point(0, 0);
			this.panel10.Margin = new Padding(0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new Size(874, 307);
			this.panel10.TabIndex = 32;
			this.panel15.AutoSize = true;
			this.panel15.Controls.Add(this.richChoice4);
			this.panel15.Controls.Add(this.richTextBox4);
			this.panel15.Controls.Add(this.richTextBox5);
			this.panel15.Controls.Add(this.panel16);
			this.panel15.Dock = DockStyle.Top;
			this.panel15.Location = new Point(0, 107);
			this.panel15.Name = "panel15";
			this.panel15.Size = new Size(874, 27);
			this.panel15.TabIndex = 10;
			this.richChoice4.BackColor = Color.White;
			this.richChoice4.BorderStyle = BorderStyle.None;
			this.richChoice4.Dock = DockStyle.Top;
			this.richChoice4.Location = new Point(34, 0);
			this.richChoice4.Name = "richChoice4";
			this.richChoice4.ReadOnly = true;
			this.richChoice4.ScrollBars = RichTextBoxScrollBars.None;
			this.richChoice4.Size = new Size(840, 27);
			this.richChoice4.TabIndex = 25;
			this.richChoice4.Text = "";
			this.richChoice4.ContentsResized += new ContentsResizedEventHandler(this.richTextTitle_ContentsResized);
			this.richTextBox4.BackColor = Color.White;
			this.richTextBox4.BorderStyle = BorderStyle.None;
			this.richTextBox4.Dock = DockStyle.Fill;
			this.richTextBox4.Location = new Point(34, 0);
			this.richTextBox4.Name = "richTextBox4";
			this.richTextBox4.ReadOnly = true;
			this.richTextBox4.Size = new Size(840, 27);
			this.richTextBox4.TabIndex = 24;
			this.richTextBox4.Text = "";
			this.richTextBox5.BackColor = Color.White;
			this.richTextBox5.BorderStyle = BorderStyle.None;
			this.richTextBox5.Dock = DockStyle.Fill;
			this.richTextBox5.Font = new Font("华文中宋", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.richTextBox5.Location = new Point(34, 0);
			this.richTextBox5.Name = "richTextBox5";
			this.richTextBox5.ReadOnly = true;
			this.richTextBox5.ScrollBars = RichTextBoxScrollBars.None;
			this.richTextBox5.Size = new Size(840, 27);
			this.richTextBox5.TabIndex = 23;
			this.richTextBox5.Text = "";
			this.panel16.Controls.Add(this.rbChoice4);
			this.panel16.Dock = DockStyle.Left;
			this.panel16.Location = new Point(0, 0);
			this.panel16.Name = "panel16";
			this.panel16.Size = new Size(34, 27);
			this.panel16.TabIndex = 0;
			this.rbChoice4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.rbChoice4.AutoSize = true;
			this.rbChoice4.Location = new Point(14, 6);
			this.rbChoice4.Name = "rbChoice4";
			this.rbChoice4.Size = new Size(14, 13);
			this.rbChoice4.TabIndex = 19;
			this.rbChoice4.TabStop = true;
			this.rbChoice4.TextAlign = ContentAlignment.MiddleRight;
			this.rbChoice4.UseVisualStyleBackColor = true;
			this.rbChoice4.Click += new EventHandler(this.rbChoice1_Click);
			this.panel13.AutoSize = true;
			this.panel13.Controls.Add(this.richChoice3);
			this.panel13.Controls.Add(this.richTextBox3);
			this.panel13.Controls.Add(this.panel14);
			this.panel13.Dock = DockStyle.Top;
			this.panel13.Location = new Point(0, 80);
			this.panel13.Name = "panel13";
			this.panel13.Size = new Size(874, 27);
			this.panel13.TabIndex = 9;
			this.richChoice3.BackColor = Color.White;
			this.richChoice3.BorderStyle = BorderStyle.None;
			this.richChoice3.Dock = DockStyle.Top;
			this.richChoice3.Location = new Point(34, 0);
			this.richChoice3.Name = "richChoice3";
			this.richChoice3.ReadOnly = true;
			this.richChoice3.Size = new Size(840, 27);
			this.richChoice3.TabIndex = 24;
			this.richChoice3.Text = "";
			this.richChoice3.ContentsResized += new ContentsResizedEventHandler(this.richTextTitle_ContentsResized);
			this.richTextBox3.BackColor = Color.White;
			this.richTextBox3.BorderStyle = BorderStyle.None;
			this.richTextBox3.Dock = DockStyle.Fill;
			this.richTextBox3.Font = new Font("华文中宋", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.richTextBox3.Location = new Point(34, 0);
			this.richTextBox3.Name = "richTextBox3";
			this.richTextBox3.ReadOnly = true;
			this.richTextBox3.ScrollBars = RichTextBoxScrollBars.None;
			this.richTextBox3.Size = new Size(840, 27);
			this.richTextBox3.TabIndex = 23;
			this.richTextBox3.Text = "";
			this.panel14.AutoSize = true;
			this.panel14.Controls.Add(this.rbChoice3);
			this.panel14.Dock = DockStyle.Left;
			this.panel14.Location = new Point(0, 0);
			this.panel14.Name = "panel14";
			this.panel14.Size = new Size(34, 27);
			this.panel14.TabIndex = 0;
			this.rbChoice3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.rbChoice3.AutoSize = true;
			this.rbChoice3.Location = new Point(14, 6);
			this.rbChoice3.Name = "rbChoice3";
			this.rbChoice3.Size = new Size(14, 13);
			this.rbChoice3.TabIndex = 18;
			this.rbChoice3.TabStop = true;
			this.rbChoice3.TextAlign = ContentAlignment.MiddleRight;
			this.rbChoice3.UseVisualStyleBackColor = true;
			this.rbChoice3.Click += new EventHandler(this.rbChoice1_Click);
			this.panel11.AutoSize = true;
			this.panel11.Controls.Add(this.richChoice2);
			this.panel11.Controls.Add(this.richTextBox2);
			this.panel11.Controls.Add(this.panel12);
			this.panel11.Dock = DockStyle.Top;
			this.panel11.Location = new Point(0, 54);
			this.panel11.Name = "panel11";
			this.panel11.Size = new Size(874, 26);
			this.panel11.TabIndex = 8;
			this.richChoice2.BackColor = Color.White;
			this.richChoice2.BorderStyle = BorderStyle.None;
			this.richChoice2.Dock = DockStyle.Top;
			this.richChoice2.Location = new Point(34, 0);
			this.richChoice2.Name = "richChoice2";
			this.richChoice2.ReadOnly = true;
			this.richChoice2.Size = new Size(840, 26);
			this.richChoice2.TabIndex = 24;
			this.richChoice2.Text = "";
			this.richChoice2.ContentsResized += new ContentsResizedEventHandler(this.richTextTitle_ContentsResized);
			this.richTextBox2.BackColor = Color.White;
			this.richTextBox2.BorderStyle = BorderStyle.None;
			this.richTextBox2.Dock = DockStyle.Fill;
			this.richTextBox2.Font = new Font("华文中宋", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.richTextBox2.Location = new Point(34, 0);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.ScrollBars = RichTextBoxScrollBars.None;
			this.richTextBox2.Size = new Size(840, 26);
			this.richTextBox2.TabIndex = 23;
			this.richTextBox2.Text = "";
			this.panel12.Controls.Add(this.rbChoice2);
			this.panel12.Dock = DockStyle.Left;
			this.panel12.Location = new Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new Size(34, 26);
			this.panel12.TabIndex = 0;
			this.rbChoice2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.rbChoice2.AutoSize = true;
			this.rbChoice2.Location = new Point(14, 6);
			this.rbChoice2.Name = "rbChoice2";
			this.rbChoice2.Size = new Size(14, 13);
			this.rbChoice2.TabIndex = 17;
			this.rbChoice2.TabStop = true;
			this.rbChoice2.TextAlign = ContentAlignment.MiddleRight;
			this.rbChoice2.UseVisualStyleBackColor = true;
			this.rbChoice2.Click += new EventHandler(this.rbChoice1_Click);
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.richChoice1);
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Controls.Add(this.panel5);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 30);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(874, 24);
			this.panel1.TabIndex = 7;
			this.richChoice1.BackColor = Color.White;
			this.richChoice1.BorderStyle = BorderStyle.None;
			this.richChoice1.Dock = DockStyle.Top;
			this.richChoice1.Location = new Point(34, 0);
			this.richChoice1.Name = "richChoice1";
			this.richChoice1.ReadOnly = true;
			this.richChoice1.Size = new Size(840, 24);
			this.richChoice1.TabIndex = 24;
			this.richChoice1.Text = "";
			this.richChoice1.ContentsResized += new ContentsResizedEventHandler(this.richTextTitle_ContentsResized);
			this.richTextBox1.BackColor = Color.White;
			this.richTextBox1.BorderStyle = BorderStyle.None;
			this.richTextBox1.Dock = DockStyle.Fill;
			this.richTextBox1.Font = new Font("华文中宋", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.richTextBox1.Location = new Point(34, 0);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = RichTextBoxScrollBars.None;
			this.richTextBox1.Size = new Size(840, 24);
			this.richTextBox1.TabIndex = 23;
			this.richTextBox1.Text = "";
			this.panel5.Controls.Add(this.rbChoice1);
			this.panel5.Dock = DockStyle.Left;
			this.panel5.Location = new Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(34, 24);
			this.panel5.TabIndex = 0;
			this.rbChoice1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.rbChoice1.AutoSize = true;
			this.rbChoice1.Location = new Point(14, 6);
			this.rbChoice1.Name = "rbChoice1";
			this.rbChoice1.Size = new Size(14, 13);
			this.rbChoice1.TabIndex = 16;
			this.rbChoice1.TabStop = true;
			this.rbChoice1.TextAlign = ContentAlignment.MiddleRight;
			this.rbChoice1.UseVisualStyleBackColor = true;
			this.rbChoice1.Click += new EventHandler(this.rbChoice1_Click);
			this.panelTitle.AutoSize = true;
			this.panelTitle.Controls.Add(this.panel17);
			this.panelTitle.Controls.Add(this.panel2);
			this.panelTitle.Dock = DockStyle.Top;
			this.panelTitle.Location = new Point(0, 0);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new Size(874, 30);
			this.panelTitle.TabIndex = 6;
			this.panel17.AutoSize = true;
			this.panel17.Controls.Add(this.richTextTitle);
			this.panel17.Dock = DockStyle.Top;
			this.panel17.Location = new Point(34, 0);
			this.panel17.Name = "panel17";
			this.panel17.Size = new Size(840, 30);
			this.panel17.TabIndex = 1;
			this.richTextTitle.BackColor = Color.White;
			this.richTextTitle.BorderStyle = BorderStyle.None;
			this.richTextTitle.Dock = DockStyle.Top;
			this.richTextTitle.Font = new Font("华文中宋", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.richTextTitle.Location = new Point(0, 0);
			this.richTextTitle.Name = "richTextTitle";
			this.richTextTitle.ReadOnly = true;
			this.richTextTitle.ScrollBars = RichTextBoxScrollBars.None;
			this.richTextTitle.Size = new Size(840, 30);
			this.richTextTitle.TabIndex = 24;
			this.richTextTitle.Text = "";
			this.richTextTitle.ContentsResized += new ContentsResizedEventHandler(this.richTextTitle_ContentsResized);
			this.panel2.Controls.Add(this.lblQuestNo);
			this.panel2.Dock = DockStyle.Left;
			this.panel2.Location = new Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(34, 30);
			this.panel2.TabIndex = 0;
			this.lblQuestNo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblQuestNo.BackColor = Color.Transparent;
			this.lblQuestNo.BackgroundImage = (Image)componentResourceManager.GetObject("lblQuestNo.BackgroundImage");
			this.lblQuestNo.BackgroundImageLayout = ImageLayout.None;
			this.lblQuestNo.DisplayMode = DisplayMode.Done;
			this.lblQuestNo.Font = new Font("宋体", 9f);
			this.lblQuestNo.IconSize = IconSize.Small;
			this.lblQuestNo.IsShowLine = false;
			this.lblQuestNo.Location = new Point(11, 3);
			this.lblQuestNo.Margin = new Padding(0);
			this.lblQuestNo.Name = "lblQuestNo";
			this.lblQuestNo.No = 0;
			this.lblQuestNo.Question = null;
			this.lblQuestNo.Size = new Size(20, 20);
			this.lblQuestNo.TabIndex = 21;
			this.lblQuestNo.ClickHandler += new EventHandler(this.lblQuestNo_ClickHandler);
			this.lblQuestNo.Load += new EventHandler(this.lblQuestNo_Load);
			this.panelAnalyse.Controls.Add(this.richAnaylise);
			this.panelAnalyse.Controls.Add(this.lblAnalyse);
			this.panelAnalyse.Controls.Add(this.lblAnswer);
			this.panelAnalyse.Dock = DockStyle.Bottom;
			this.panelAnalyse.Location = new Point(0, 307);
			this.panelAnalyse.Name = "panelAnalyse";
			this.panelAnalyse.Size = new Size(874, 218);
			this.panelAnalyse.TabIndex = 33;
			this.richAnaylise.BorderStyle = BorderStyle.None;
			this.richAnaylise.Dock = DockStyle.Fill;
			this.richAnaylise.Location = new Point(0, 45);
			this.richAnaylise.Name = "richAnaylise";
			this.richAnaylise.Size = new Size(874, 173);
			this.richAnaylise.TabIndex = 34;
			this.richAnaylise.Text = "";
			this.lblAnalyse.BackColor = Color.FromArgb(249, 249, 249);
			this.lblAnalyse.Dock = DockStyle.Top;
			this.lblAnalyse.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblAnalyse.Location = new Point(0, 23);
			this.lblAnalyse.Name = "lblAnalyse";
			this.lblAnalyse.Size = new Size(874, 22);
			this.lblAnalyse.TabIndex = 35;
			this.lblAnalyse.Text = "试题评析";
			this.lblAnswer.BackColor = Color.FromArgb(249, 249, 249);
			this.lblAnswer.Dock = DockStyle.Top;
			this.lblAnswer.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);
			this.lblAnswer.ForeColor = Color.Black;
			this.lblAnswer.Location = new Point(0, 0);
			this.lblAnswer.Name = "lblAnswer";
			this.lblAnswer.Size = new Size(874, 23);
			this.lblAnswer.TabIndex = 33;
			this.lblAnswer.Text = "参考答案";
			this.PanelTail.Controls.Add(this.flQuestionNos);
			this.PanelTail.Controls.Add(this.panel6);
			this.PanelTail.Dock = DockStyle.Bottom;
			this.PanelTail.Location = new Point(0, 525);
			this.PanelTail.Name = "PanelTail";
			this.PanelTail.Size = new Size(874, 101);
			this.PanelTail.TabIndex = 4;
			this.flQuestionNos.BackColor = SystemColors.Control;
			this.flQuestionNos.Dock = DockStyle.Fill;
			this.flQuestionNos.Location = new Point(0, 0);
			this.flQuestionNos.Name = "flQuestionNos";
			this.flQuestionNos.Size = new Size(680, 101);
			this.flQuestionNos.TabIndex = 5;
			this.panel6.Controls.Add(this.panel8);
			this.panel6.Controls.Add(this.panel7);
			this.panel6.Dock = DockStyle.Right;
			this.panel6.Location = new Point(680, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new Size(194, 101);
			this.panel6.TabIndex = 4;
			this.panel8.Controls.Add(this.tableLayoutPanel1);
			this.panel8.Controls.Add(this.panel9);
			this.panel8.Dock = DockStyle.Fill;
			this.panel8.Location = new Point(10, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new Size(184, 101);
			this.panel8.TabIndex = 1;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanel1.Controls.Add(this.BtnNext, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.BtnPrev, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 47);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 54f));
			this.tableLayoutPanel1.Size = new Size(184, 54);
			this.tableLayoutPanel1.TabIndex = 1;
			this.BtnNext.Anchor = AnchorStyles.Left;
			this.BtnNext.FlatAppearance.BorderSize = 0;
			this.BtnNext.FlatStyle = FlatStyle.Flat;
			this.BtnNext.Image = Resources.Next;
			this.BtnNext.Location = new Point(92, 15);
			this.BtnNext.Margin = new Padding(0);
			this.BtnNext.Name = "BtnNext";
			this.BtnNext.Size = new Size(92, 23);
			this.BtnNext.TabIndex = 1;
			this.BtnNext.UseVisualStyleBackColor = true;
			this.BtnNext.Click += new EventHandler(this.BtnNext_Click);
			this.BtnPrev.Anchor = AnchorStyles.Right;
			this.BtnPrev.BackColor = Color.Transparent;
			this.BtnPrev.FlatAppearance.BorderSize = 0;
			this.BtnPrev.FlatStyle = FlatStyle.Flat;
			this.BtnPrev.Image = Resources.Prev;
			this.BtnPrev.Location = new Point(3, 15);
			this.BtnPrev.Margin = new Padding(0);
			this.BtnPrev.Name = "BtnPrev";
			this.BtnPrev.Size = new Size(89, 23);
			this.BtnPrev.TabIndex = 0;
			this.BtnPrev.UseVisualStyleBackColor = false;
			this.BtnPrev.Click += new EventHandler(this.BtnPrev_Click);
			this.panel9.Controls.Add(this.lblQuestionNo);
			this.panel9.Controls.Add(this.label3);
			this.panel9.Dock = DockStyle.Top;
			this.panel9.Location = new Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new Size(184, 47);
			this.panel9.TabIndex = 0;
			this.lblQuestionNo.BackColor = Color.FromArgb(249, 249, 249);
			this.lblQuestionNo.Dock = DockStyle.Fill;
			this.lblQuestionNo.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblQuestionNo.ForeColor = Color.FromArgb(240, 96, 0);
			this.lblQuestionNo.Location = new Point(62, 0);
			this.lblQuestionNo.Name = "lblQuestionNo";
			this.lblQuestionNo.Size = new Size(122, 47);
			this.lblQuestionNo.TabIndex = 2;
			this.lblQuestionNo.Text = "1/5";
			this.lblQuestionNo.TextAlign = ContentAlignment.MiddleLeft;
			this.label3.BackColor = Color.FromArgb(249, 249, 249);
			this.label3.Dock = DockStyle.Left;
			this.label3.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label3.Location = new Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new Size(62, 47);
			this.label3.TabIndex = 1;
			this.label3.Text = "答题卡";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			this.panel7.Dock = DockStyle.Left;
			this.panel7.Location = new Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new Size(10, 101);
			this.panel7.TabIndex = 0;
			this.timer.Enabled = true;
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.Timer_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1200, 709);
			base.Controls.Add(this.panelBody);
			base.Controls.Add(this.PanelLeft);
			base.Controls.Add(this.panelRightOperation);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.PanelHeader);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "ChoiceFrm";
			this.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ChoiceFrm";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(this.ChoiceFrm_Load);
			this.panelRightOperation.ResumeLayout(false);
			this.PanelHeader.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.PanelProcess.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.PanelLeft.ResumeLayout(false);
			this.fpQuestionType.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.panelBody.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.panel15.ResumeLayout(false);
			this.panel16.ResumeLayout(false);
			this.panel16.PerformLayout();
			this.panel13.ResumeLayout(false);
			this.panel13.PerformLayout();
			this.panel14.ResumeLayout(false);
			this.panel14.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panelTitle.ResumeLayout(false);
			this.panelTitle.PerformLayout();
			this.panel17.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelAnalyse.ResumeLayout(false);
			this.PanelTail.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
