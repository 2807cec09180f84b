/*
 * A WinForms control for exam candidates: it shows question-type buttons, the current question's
 * text, its material files, and buttons that launch the program a question needs.
 * BuildQuestionTypeButtons creates the type buttons and fills questionButtonTags. Clicks then go
 * through btnQuestionType_Click and selectButton, whose CurrentQuestionType setter switches which
 * panels and buttons are visible. InitQuestionNos builds number tiles whose clicks call
 * ShowQuestion. ShowQuestion writes the question's RTF, inserts a rendered number image, extracts
 * attachments into StudentExamPath and raises QuestionChanged. StudentExamPath must be set before
 * ShowQuestion or the folder and start handlers run, since they build paths from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.Properties;
using Wellazo.Windows.Forms;
using Wellazo.Windows.Text;
using System.Diagnostics;
using System.IO;
using Wellazo.Data.Entity.Core;
using System.Data.Entity;

namespace Wellazo.Exams.Dratetra.UserControls
{
    /// <summary>
    /// 操作题试题列表
    /// </summary>
    public class UCOperation : UserControl
    {
        /// <summary>
        /// Backing field for ExtractAll; when true, ShowQuestion extracts nothing and only lists
        /// the names already in q.FileNames.
        /// </summary>
        private bool extractAll;

        /// <summary>
        /// 考生文件夹是否已经释放了全部文件
        /// </summary>
        public bool ExtractAll
        {
            get { return extractAll; }
            set { extractAll = value; }
        }

        /// <summary>
        /// Folder that attachments are extracted into; ShowQuestion also puts it in place of
        /// [%USER%] in the question RTF, and the start handlers combine it with file names.
        /// </summary>
        private string studentExamPath;
        /// <summary>
        /// 考试文件夹
        /// </summary>
        public string StudentExamPath
        {
            get { return studentExamPath; }
            set { studentExamPath = value; }
        }

        /// <summary>
        /// Maps each generated type button to its QuestionType; filled only by
        /// BuildQuestionTypeButtons, and every lookup here indexes it directly, so a button missing
        /// from it throws KeyNotFoundException.
        /// </summary>
        private IDictionary<Button, QuestionType> questionButtonTags;

        private void richTitle_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            // Grows the borderless box to its content height plus 2 pixels so the whole question
            // shows and scrolling is left to the AutoScroll PanelMain.
            richTitle.Height = e.NewRectangle.Height + 2;
        }

        /// <summary>
        /// Shows target's selected image unless its type is already current, switches every other
        /// button to its unselected image, then records target's type, whose setter updates the
        /// panels.
        /// </summary>
        private void selectButton(Button target)
        {
            if (questionButtonTags[target] != CurrentQuestionType)
                //鼠标经过但之前选择过(多窗口),恢复选中状态的背景图片
                target.Image = QuestionHelper.Query(questionButtonTags[target]);
            foreach (var item in questionButtonTags.Keys)
            {
                // On the very first selection CurrentQuestionType is null, so the other buttons
                // keep the images they were built with.
                if (target != item && CurrentQuestionType != null)
                {
                    //显示未选中的图片
                    item.Image = QuestionHelper.Query(questionButtonTags[item], false);
                }
            }
            // The setter dereferences the value, so target must map to a non-null type.
            this.CurrentQuestionType = questionButtonTags[target];
        }
        /// <summary>
        /// Hover shows the selected image as a highlight and leave restores the unselected one;
        /// both leave the current type's button alone so its selected look survives.
        /// </summary>
        void btn_MouseLeave(object sender, EventArgs e)
        {
            var b = sender as Button;
            //阻止脏矩形(鼠标经过之前选择过,多窗口)
            if (questionButtonTags[b] != CurrentQuestionType)
                b.Image = QuestionHelper.Query(questionButtonTags[b], false);
        }
        void btn_MouseHover(object sender, EventArgs e)
        {
            var b = sender as Button;
            //阻止脏矩形(鼠标经过之前选择过,多窗口)
            if (questionButtonTags[b] != CurrentQuestionType)
                b.Image = QuestionHelper.Query(questionButtonTags[b]);
        }

        void richTitle_SelectionChanged(object sender, EventArgs e)
        {
            // Collapses every selection to position 0 while read-only; ShowQuestion clears
            // ReadOnly around its own Select so that insertion point is not reset.
            if (richTitle.ReadOnly)
                richTitle.Select(0, 0);
        }


        private Question CurrentQuestion { get; set; }


        /// <summary>
        /// 表示显示了某个试题
        /// </summary>
        public event QuestionEventHandler QuestionChanged;
        /// <summary>
        /// 显示试题
        /// </summary>
        /// <param name="q">试题</param>
        public void ShowQuestion(Question q)
        {
            // A null question changes nothing and raises no event.
            if (q == null) return;

            // A question counts as done as soon as it is displayed.
            q.IsDone = true;
            richTitle.DetectUrls = false;

            this.CurrentQuestion = q;
            var start= q.QuestionType.ExamStartButtomText;
            // In the all-buttons mode the start buttons were built once in
            // BuildQuestionTypeButtons and are kept; otherwise the strip is rebuilt for this type,
            // with ExeFileName in Tag for BtnStartProgram_Click.
            if (start != null && !BuildAllExeButton)
            {
                flPanelStart.Controls.Clear();
                var btn = new Button() { Height = 27, Text = start, Tag = q.QuestionType.ExeFileName, MinimumSize = new Size(120, 27), AutoSize = true };
                btn.Margin = new Padding(3);
                btn.Click += this.BtnStartProgram_Click;
                flPanelStart.Controls.Add(btn);
            }
            // The strip is shown whenever the type has start text, in either mode.
            panelStart.Visible = (start != null);
            // Backslashes are doubled because in RTF a single backslash starts a control word; a
            // folder a\b becomes a\\b in the RTF and displays as a\b.
            var s = StudentExamPath.Replace("\\", "\\\\");
            // richTitle显示试题内容 q.Title
            var rtf = q.Title.Replace("[%USER%]",s);
         
            richTitle.Rtf = rtf;
            richTitle.HideSelection = true;
            ucQuestionNo1.No = q.QuestionNo;

            // The temporary large tile is added to a panel only so it can be rendered by
            // SaveImage, then removed; the using blocks dispose both tile and bitmap.
            using (var tmp = new UCQuestionNo() { No = q.QuestionNo, IconSize = IconSize.Large , Visible = true, ForeColor=Color.Black })
            {
                this.PanelNotIncludeTail.Controls.Add(tmp);
                using (var img = tmp.SaveImage())
                {
                    richTitle.ReadOnly = false;
                    // Inserts the number image at character offset 2; ReadOnly is lifted so the
                    // box accepts the edit and the SelectionChanged handler does not move the
                    // caret back to 0.
                    richTitle.Select(2, 0);
                    RichTextHelper.InsertImage(richTitle, img);
                    richTitle.ReadOnly = true;
                }
                this.PanelNotIncludeTail.Controls.Remove(tmp);
            }

            if (q.QuestionType.IsOperationType)
            {

                PanelFiles.Controls.Clear();
                if (!ExtractAll)
                {
                    // For OldCode "14", difficulty 1 extracts its own source attachments like
                    // other types, while higher difficulties go through GetOperationFiles, which
                    // also brings in the previous question's answer files.
                    if (q.QuestionType.OldCode == "14")
                    {
                        if (q.QuestionType.Difficulty == 1)
                        {
                            if (q.SourceAttach != null && q.SourceAttach.Length > 0)
                            {
                                q.FileNames = AttachmentHelper.ExtractAttachs(q.SourceAttach, StudentExamPath);
                            }
                        }
                        else
                            q.FileNames = GetOperationFiles(q);

                    }
                    else if (q.SourceAttach != null && q.SourceAttach.Length > 0)
                    {
                        q.FileNames = AttachmentHelper.ExtractAttachs(q.SourceAttach, StudentExamPath);
                    }
                }
                // The list appears only when the setting allows it and there are names; with
                // ExtractAll set, those names are whatever q.FileNames already held.
                if (new Settings().IsShowOperationResouceList
                    && q.FileNames != null
                    && q.FileNames.Length > 0)
                {
                    //取出操作题素材
                    //根据这些附件生成UCAttachment,加入PanelFiles的Controls列表
                    this.PanelResouce.Visible = true;
                    foreach (var item in q.FileNames)
                    {
                        PanelFiles.Controls.Add(new UCAttachment()
                        {
                            FileName = item,
                            FilePath = Path.Combine(StudentExamPath, item),
                            Dock = DockStyle.Top,
                        });
                    }
                }
                else
                    this.PanelResouce.Visible = false;
            }
            else
            {
                this.PanelResouce.Visible = false;

            }

            //触发表示显示了某个试题的消息
            if (QuestionChanged != null)
            {
                // Raised after the question is fully shown, passing q to listeners.
                QuestionChanged(this, new QuestionEventArgs() { Question = q });
            }
        }


        /// <summary>
        /// Finds the set number of the first SetInfo holding this question (First throws if none),
        /// lists that set's operation questions ordered by difficulty, and indexes the list by
        /// difficulty, so list position must equal difficulty minus one.
        /// </summary>
        private string[] GetOperationFiles(Question question)
        {
            var questionId = question.Id;
            //找到试题所在的套号
            var setNo = ExamLauncher.ExamContext.SetInfos.Where(o => o.Question.Id == questionId).Select(o => o.No).First();
            //生成同一套中按难度排好序的操作题列表
            var query = ExamLauncher.ExamContext.SetInfos.Where(o => o.No == setNo)
                .Where(o => o.Question.QuestionType.IsOperationType)
                .OrderBy(v => v.Question.QuestionType.Difficulty).Select(v => v.Question).ToList();

            var files = new List<string>();
            // Difficulty 1 has no predecessor, so only its own source files are taken.
            if (question.QuestionType.Difficulty > 1)
            {
                // For difficulty 3 this reads query[1], the difficulty-2 question, whose answer
                // files become this question's starting files.
                var lastQuestion = query[question.QuestionType.Difficulty - 2];
                if (lastQuestion.AnswerAttach != null && lastQuestion.AnswerAttach.Length > 0)
                {
                    var names = AttachmentHelper.ExtractAttachs(lastQuestion.AnswerAttach, StudentExamPath);
                    files.AddRange(names);
                }
            }

            // With difficulty 3 this is query[2]; the returned names are the previous answer files
            // followed by the current source files.
            var currentQuestion = query[question.QuestionType.Difficulty - 1];
            if (currentQuestion.SourceAttach != null && currentQuestion.SourceAttach.Length > 0)
                files.AddRange(AttachmentHelper.ExtractAttachs(currentQuestion.SourceAttach, StudentExamPath));
            return files.ToArray();
        }

        
        /// <summary>
        /// 由外部程序设置试题目录,参数为该考生的试题题号集合
        /// </summary>
        /// <param name="questions"></param>
        public void InitQuestionNos(IEnumerable<Question> questions)
        {
            // Replaces all tiles; each tile carries its question and shows it when clicked.
            this.PanelQuestionNo.Controls.Clear();
            foreach (var q in questions)
            {
                var uc = new UCQuestionNo()
                {
                    Margin = new Padding(10),
                    No = q.QuestionNo,
                    DisplayMode = DisplayMode.NoDone,
                    IconSize = IconSize.Large,
                    Question = q
                };
                uc.ClickHandler += (sender, e) => ShowQuestion(((UCQuestionNo)sender).Question);
                this.PanelQuestionNo.Controls.Add(uc);
            }
        }


        /// <summary>
        /// 用户单击开始考试按钮
        /// 由外部程序捕获,启动流程
        /// </summary>
        public event QuestionTypeEventHandler StartExam;

        public UCOperation()
        {
            questionButtonTags = new Dictionary<Button, QuestionType>();
            InitializeComponent();
            // The instruction label stays hidden until a non-operation type is selected.
            lblNoOperationComment.Visible = false;
        }

        private QuestionType currentQuestionType;


        /// <summary>
        /// 当前所选题型
        /// </summary>
        private QuestionType CurrentQuestionType
        {
            get { return currentQuestionType; }
            set
            {
                currentQuestionType = value;
                // Operation types show the folder button, number tiles, start strip and main area;
                // other types show the instruction label and the start-answering button instead.
                lblNoOperationComment.Visible = !value.IsOperationType;
                //操作题才显示 考生文件夹
                BtnOpenExamFolder.Visible = value.IsOperationType;
                BtnStartExam.Visible = !value.IsOperationType;
                PanelQuestionNo.Visible = panelStart.Visible = PanelMain.Visible = value.IsOperationType;
            }
        }


        /// <summary>
        /// Tag holds the type's ExeFileName; a leading "*" opens the Outlook/IE menu instead of
        /// starting a process.
        /// </summary>
        private void BtnStartProgram_Click(object sender, EventArgs e)
        {
            var b = sender as Button;
            try
            {
                string exePath = b.Tag.ToString();
                if (exePath.StartsWith("*"))
                {
                    // Adds the button's location to those of flPanelStart and panelStart, which
                    // sit in a panel at the control's origin, giving a point just under the button
                    // that PointToScreen converts for the menu.
                    var p = new Point(b.Location.X + b.Parent.Location.X + b.Parent.Parent.Location.X, b.Location.Y + b.Parent.Location.Y + b.Parent.Parent.Location.Y + b.Height);
                    var q = this.PointToScreen(p);
                    contextMenuStrip1.Show(q);
                    // The Outlook item is enabled only when outlook.mdb exists in the exam folder.
                    启动OutlookToolStripMenuItem.Enabled = File.Exists(Path.Combine(this.StudentExamPath, @"outlook.mdb"));
                    return;
                }
                Process.Start(exePath);
            }
            catch (System.Exception)
            {
                // Any exception in the try, not only a failed start, leads here; each default
                // directory for the current type is tried in order and the first existing file is
                // started.
                foreach (var path in QuestionHelper.ExeDefaultPath(CurrentQuestionType))
                {
                    var fileName = Path.Combine(path, b.Tag.ToString());
                    if (File.Exists(fileName))
                    {
                        Process.Start(fileName);
                        return;
                    }
                }
                MessageBox.Show("未找到" + b.Tag + ",请安装相关软件到默认路径。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// 根据试卷解决方案来生成题型选择按钮
        /// </summary>
        /// <param name="papersolution"></param>
        /// <param name="onlyOperation">只使用操作题型</param>
        /// <param name="selectfirst">自动选择第一个</param>
        public bool BuildQuestionTypeButtons(PaperSolution papersolution, bool onlyOperation = false, bool selectfirst = true)
        {

            // Returns false only for a null solution; it returns true even when no button was
            // built.
            if (papersolution == null) return false;
            Button firstButton = null;
            // Sorts by Order, groups by type and keeps each group's first entry, so each type gets
            // one button at its lowest Order; Orders 1:A, 2:B, 3:A give buttons A then B.
            foreach (var solutionQuestion in papersolution.SolutionQuestiontypes.OrderBy(o=>o.Order).GroupBy(o=>o.QuestionType).Select(k=>k.FirstOrDefault()).ToList())
            {
                var qtype = solutionQuestion.QuestionType;
                if (!onlyOperation || qtype.IsOperationType)
                {
                    Button btn = new Button()
                    {
                        Height = 83,
                        Width = 99,
                        BackColor = Color.Transparent,
                        FlatStyle = System.Windows.Forms.FlatStyle.Flat,
                        Margin = new Padding(4, 4, 0, 0),
                        TextAlign = ContentAlignment.BottomCenter,
                        UseVisualStyleBackColor = false
                    };
                    btn.FlatAppearance.BorderSize = 0;
                    //设置试题图标图片,如果尚未选择题型,设置第一个为选中的
                    Bitmap img = QuestionHelper.Query(qtype,firstButton==null && selectfirst);

                    btn.Image = img;
                    btn.TextImageRelation = TextImageRelation.ImageAboveText;
                    btn.MouseHover += this.btn_MouseHover;
                    btn.MouseLeave += this.btn_MouseLeave;
                    btn.Click += this.btnQuestionType_Click;
                    // Neither the map nor flowPanelQuestionType is cleared here, so buttons
                    // accumulate across calls.
                    questionButtonTags.Add(btn, qtype);
                    flowPanelQuestionType.Controls.Add(btn);

                    // With selectfirst false firstButton stays null, so no type is selected and
                    // the start and folder buttons are hidden below.
                    if (selectfirst)
                        firstButton = firstButton ?? btn;



                    if (solutionQuestion.QuestionType.IsOperationType&&this.BuildAllExeButton)
                    {
                        var s = solutionQuestion.QuestionType.ExamStartButtomText;
                        if (s != null)
                        {
                            var startbtn = new Button() { Height = 27, Text = s,AutoSize=true, Tag = solutionQuestion.QuestionType.ExeFileName };
                            startbtn.Margin = new Padding(3);
                            startbtn.Click += this.BtnStartProgram_Click;
                            // A type adds its own start button when marked DifferentBySubjet or
                            // when the strip is still empty; otherwise it shares the first button.
                            if(solutionQuestion.QuestionType.DifferentBySubjet || flPanelStart.Controls.Count == 0)
                                flPanelStart.Controls.Add(startbtn);
                        }
                    }

                }


            }
            lblNoOperationComment.Visible = false;
            if (firstButton == null)
            {
                
                BtnStartExam.Visible = false;
                BtnOpenExamFolder.Visible = false;

            }
            else
                CurrentQuestionType = questionButtonTags[firstButton];
            return true;
        }
        private bool buildAllExeButton;
        /// <summary>
        /// When true, start buttons are made once per type in BuildQuestionTypeButtons and
        /// ShowQuestion leaves them; it must be set before that call.
        /// </summary>
        public bool BuildAllExeButton
        {
            get { return buildAllExeButton; }
            set { buildAllExeButton = value; }
        }

        /// <summary>
        /// 设置选择的题型
        /// </summary>
        /// <param name="qt"></param>
        public void SetQuestionType(QuestionType qt)
        {
            // Simulates a click on each button whose type equals qt under ==; the handler ignores
            // the null event args.
            foreach (var item in this.questionButtonTags)
            {
                if (item.Value == qt)
                {
                    this.btnQuestionType_Click(item.Key, null);
                }
            }
        }
        /// <summary>
        /// 显示所有题型按钮
        /// </summary>
        public void ShowAllTypes()
        {
            // Only undoes visibility; HideOtherQuestionTypeButton also resets colours, which stay.
            foreach (var item in this.flowPanelQuestionType.Controls)
            {
                (item as Control).Visible = true;
            }
        }

        private void chkOnTop_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the parent form between topmost and normal z-order.
            FormHelper.SetZIndex(this.ParentForm, chkOnTop.Checked ? Wellazo.Windows.SDKs.WndlnsertAfter.HWND_TOPMOST : Wellazo.Windows.SDKs.WndlnsertAfter.HWND_NOTOPMOST);
        }

        private void BtnOpenExamFolder_Click(object sender, EventArgs e)
        {
            // Creates the folder if it is missing, then opens it through the shell.
            if (!Directory.Exists(StudentExamPath))
                Directory.CreateDirectory(StudentExamPath);
            Process.Start(StudentExamPath);
        }
        private bool isHideOtherQuestionTypeButton;

        public bool IsHideOtherQuestionTypeButton
        {
            get { return isHideOtherQuestionTypeButton; }
            set { isHideOtherQuestionTypeButton = value; }
        }


        /// <summary>
        /// Hides every other button in the type panel and resets its colours; b itself is left
        /// untouched.
        /// </summary>
        public void HideOtherQuestionTypeButton(Button b)
        {
            foreach (var item in this.flowPanelQuestionType.Controls)
            {
                var btn = item as Button;
                if (btn != null && btn != b)
                {
                    btn.Visible = false;
                    btn.BackColor = Color.Transparent;
                    btn.ForeColor = Color.Black;
                }
            }
        }
        public event QuestionTypeEventHandler QuestionTypeChange;

        /// <summary>
        /// 题目类型按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuestionType_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            selectButton(btn); //按照当前按钮选择图标.记忆当前选择的题型
            // selectButton has already updated these through the setter; the event is raised after
            // the current type is recorded.
            lblNoOperationComment.Visible = !CurrentQuestionType.IsOperationType;

            //发出内部消息
            if (QuestionTypeChange != null)
                QuestionTypeChange(sender, new QuestionTypeEventArgs() { QuestionType = CurrentQuestionType, Button = btn });
            this.BtnOpenExamFolder.Visible = this.CurrentQuestionType.IsOperationType;
            this.BtnStartExam.Visible = !this.CurrentQuestionType.IsOperationType;

        }


        private void BtnStartExam_Click(object sender, EventArgs e)
        {
            // StartExam is raised with null sender and null args.
            if (StartExam != null)
                StartExam(null, null);
        }
        /// <summary>
        /// 禁止再次进入考试
        /// </summary>
        public void DisableEnterExam()
        {
            // Disables the start-answering button and relabels it so the non-operation part cannot
            // be entered again.
            BtnStartExam.Enabled = false;
            BtnStartExam.Text = "不能再次进入";
        }

        private void 启动OutlookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A single mail window is kept in the static MailFrm; a new one opens only when none
            // is recorded.
            if (Virtual.OE.FrmOEMain.MailFrm == null)
            {
                var frm = new Virtual.OE.FrmOEMain(Path.Combine(StudentExamPath, @"outlook.mdb"));
                frm.Show();
                Virtual.OE.FrmOEMain.MailFrm = frm;
            }
        }
        string GetIexplorerLocation()
        {
            // Reads the default value of Internet Explorer's App Paths key under HKLM; the
            // null-conditionals give null when the key or value is absent.
            using (var subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE"))
            {
                return subKey?.GetValue(null)?.ToString();
            }
        }

        private void 启动InternetExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var location = GetIexplorerLocation();
                // A null or empty location shows the same message as a failed start.
                if (string.IsNullOrEmpty(location))
                {
                    MessageBox.Show("无法启动IE浏览器，请确认是否已正确安装IE浏览器？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Process.Start(location);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Only Win32Exception, which Process.Start throws when the file cannot be run, is
                // caught; other exceptions propagate.
                MessageBox.Show("无法启动IE浏览器，请确认是否已正确安装IE浏览器？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the fixed layout: a dark header with the type buttons and the topmost, start and
        /// folder controls, a start-program strip, the scrolling question area with the material
        /// list, and number tiles docked at the bottom; the tiles, strip, material list and start
        /// button start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOperation));
            this.PanelNotIncludeTail = new System.Windows.Forms.Panel();
            this.ucQuestionNo1 = new UCQuestionNo();
            this.lblNoOperationComment = new System.Windows.Forms.Label();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.PaneBottom = new System.Windows.Forms.Panel();
            this.PanelResouce = new System.Windows.Forms.Panel();
            this.PanelFiles = new System.Windows.Forms.Panel();
            this.PanelList = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.richTitle = new System.Windows.Forms.RichTextBox();
            this.panelStart = new System.Windows.Forms.Panel();
            this.flPanelStart = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowPanelQuestionType = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkOnTop = new System.Windows.Forms.CheckBox();
            this.BtnStartExam = new System.Windows.Forms.Button();
            this.BtnOpenExamFolder = new System.Windows.Forms.Button();
            this.PanelQuestionNo = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.启动OutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启动InternetExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelNotIncludeTail.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.PaneBottom.SuspendLayout();
            this.PanelResouce.SuspendLayout();
            this.PanelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStart.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelNotIncludeTail
            // 
            this.PanelNotIncludeTail.BackColor = System.Drawing.Color.White;
            this.PanelNotIncludeTail.Controls.Add(this.ucQuestionNo1);
            this.PanelNotIncludeTail.Controls.Add(this.lblNoOperationComment);
            this.PanelNotIncludeTail.Controls.Add(this.PanelMain);
            this.PanelNotIncludeTail.Controls.Add(this.panelStart);
            this.PanelNotIncludeTail.Controls.Add(this.panel1);
            this.PanelNotIncludeTail.Controls.Add(this.PanelQuestionNo);
            this.PanelNotIncludeTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNotIncludeTail.Location = new System.Drawing.Point(0, 0);
            this.PanelNotIncludeTail.Name = "PanelNotIncludeTail";
            this.PanelNotIncludeTail.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.TabIndex = 8;
            // 
            // ucQuestionNo1
            // 
            this.ucQuestionNo1.BackColor = System.Drawing.Color.Transparent;
            this.ucQuestionNo1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucQuestionNo1.BackgroundImage")));
            this.ucQuestionNo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucQuestionNo1.DisplayMode = DisplayMode.NoDone;
            this.ucQuestionNo1.Font = new System.Drawing.Font("宋体", 9F);
            this.ucQuestionNo1.IconSize = IconSize.Large;
            this.ucQuestionNo1.IsShowLine = false;
            this.ucQuestionNo1.Location = new System.Drawing.Point(412, 275);
            this.ucQuestionNo1.Margin = new System.Windows.Forms.Padding(0);
            this.ucQuestionNo1.Name = "ucQuestionNo1";
            this.ucQuestionNo1.No = 1;
            this.ucQuestionNo1.Question = null;
            this.ucQuestionNo1.Size = new System.Drawing.Size(30, 30);
            this.ucQuestionNo1.TabIndex = 7;
            this.ucQuestionNo1.Visible = false;
            // 
            // lblNoOperationComment
            // 
            this.lblNoOperationComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoOperationComment.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNoOperationComment.Location = new System.Drawing.Point(0, 120);
            this.lblNoOperationComment.Name = "lblNoOperationComment";
            this.lblNoOperationComment.Size = new System.Drawing.Size(845, 404);
            this.lblNoOperationComment.TabIndex = 6;
            this.lblNoOperationComment.Text = "      请点击【开始作答】按钮，启动选择题测试程序，按照题目上的内容进行答题。\r\n\r\n      作答选择题时键盘被封锁，使用键盘无效，考生须使用鼠标答题。\r\n      选择题部分只能进入一次，退出后不能再次进入。\r\n      选择题部分不单独计时。\r\n";
            this.lblNoOperationComment.Visible = false;
            // 
            // PanelMain
            // 
            this.PanelMain.AutoScroll = true;
            this.PanelMain.Controls.Add(this.PaneBottom);
            this.PanelMain.Controls.Add(this.richTitle);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 120);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(845, 404);
            this.PanelMain.TabIndex = 5;
            // 
            // PaneBottom
            // 
            this.PaneBottom.AutoSize = true;
            this.PaneBottom.Controls.Add(this.PanelResouce);
            this.PaneBottom.Controls.Add(this.panel7);
            this.PaneBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.PaneBottom.Location = new System.Drawing.Point(0, 107);
            this.PaneBottom.Name = "PaneBottom";
            this.PaneBottom.Size = new System.Drawing.Size(845, 49);
            this.PaneBottom.TabIndex = 6;
            // 
            // PanelResouce
            // 
            this.PanelResouce.AutoSize = true;
            this.PanelResouce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelResouce.Controls.Add(this.PanelFiles);
            this.PanelResouce.Controls.Add(this.PanelList);
            this.PanelResouce.Location = new System.Drawing.Point(10, 0);
            this.PanelResouce.Name = "PanelResouce";
            this.PanelResouce.Size = new System.Drawing.Size(475, 46);
            this.PanelResouce.TabIndex = 1;
            this.PanelResouce.Visible = false;
            // 
            // PanelFiles
            // 
            this.PanelFiles.AutoSize = true;
            this.PanelFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFiles.Location = new System.Drawing.Point(0, 32);
            this.PanelFiles.Name = "PanelFiles";
            this.PanelFiles.Size = new System.Drawing.Size(473, 12);
            this.PanelFiles.TabIndex = 0;
            // 
            // PanelList
            // 
            this.PanelList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(245)))));
            this.PanelList.Controls.Add(this.label1);
            this.PanelList.Controls.Add(this.pictureBox1);
            this.PanelList.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelList.Location = new System.Drawing.Point(0, 0);
            this.PanelList.Name = "PanelList";
            this.PanelList.Size = new System.Drawing.Size(473, 32);
            this.PanelList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(22, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = "素材列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(10, 49);
            this.panel7.TabIndex = 0;
            // 
            // richTitle
            // 
            this.richTitle.BackColor = System.Drawing.Color.White;
            this.richTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTitle.DetectUrls = false;
            this.richTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTitle.Location = new System.Drawing.Point(0, 0);
            this.richTitle.Name = "richTitle";
            this.richTitle.ReadOnly = true;
            this.richTitle.Size = new System.Drawing.Size(845, 107);
            this.richTitle.TabIndex = 2;
            this.richTitle.Text = "";
            this.richTitle.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.richTitle_ContentsResized);
            this.richTitle.SelectionChanged += new System.EventHandler(this.richTitle_SelectionChanged);
            // 
            // panelStart
            // 
            this.panelStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelStart.Controls.Add(this.flPanelStart);
            this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStart.Location = new System.Drawing.Point(0, 82);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(845, 38);
            this.panelStart.TabIndex = 4;
            this.panelStart.Visible = false;
            // 
            // flPanelStart
            // 
            this.flPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flPanelStart.Location = new System.Drawing.Point(0, 0);
            this.flPanelStart.Name = "flPanelStart";
            this.flPanelStart.Size = new System.Drawing.Size(845, 38);
            this.flPanelStart.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(94)))), ((int)(((byte)(122)))));
            this.panel1.Controls.Add(this.flowPanelQuestionType);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(845, 82);
            this.panel1.TabIndex = 3;
            // 
            // flowPanelQuestionType
            // 
            this.flowPanelQuestionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelQuestionType.Location = new System.Drawing.Point(0, 0);
            this.flowPanelQuestionType.Name = "flowPanelQuestionType";
            this.flowPanelQuestionType.Size = new System.Drawing.Size(709, 82);
            this.flowPanelQuestionType.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkOnTop);
            this.panel2.Controls.Add(this.BtnStartExam);
            this.panel2.Controls.Add(this.BtnOpenExamFolder);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(709, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(136, 82);
            this.panel2.TabIndex = 3;
            // 
            // chkOnTop
            // 
            this.chkOnTop.AutoSize = true;
            this.chkOnTop.Font = new System.Drawing.Font("宋体", 10F);
            this.chkOnTop.ForeColor = System.Drawing.Color.White;
            this.chkOnTop.Location = new System.Drawing.Point(22, 9);
            this.chkOnTop.Name = "chkOnTop";
            this.chkOnTop.Size = new System.Drawing.Size(96, 18);
            this.chkOnTop.TabIndex = 2;
            this.chkOnTop.Text = "保持在最前";
            this.chkOnTop.UseVisualStyleBackColor = true;
            this.chkOnTop.CheckedChanged += new System.EventHandler(this.chkOnTop_CheckedChanged);
            // 
            // BtnStartExam
            // 
            this.BtnStartExam.Location = new System.Drawing.Point(21, 32);
            this.BtnStartExam.Name = "BtnStartExam";
            this.BtnStartExam.Size = new System.Drawing.Size(94, 37);
            this.BtnStartExam.TabIndex = 4;
            this.BtnStartExam.Text = "开始作答";
            this.BtnStartExam.UseVisualStyleBackColor = true;
            this.BtnStartExam.Visible = false;
            this.BtnStartExam.Click += new System.EventHandler(this.BtnStartExam_Click);
            // 
            // BtnOpenExamFolder
            // 
            this.BtnOpenExamFolder.Location = new System.Drawing.Point(22, 33);
            this.BtnOpenExamFolder.Name = "BtnOpenExamFolder";
            this.BtnOpenExamFolder.Size = new System.Drawing.Size(94, 37);
            this.BtnOpenExamFolder.TabIndex = 3;
            this.BtnOpenExamFolder.Text = "考生文件夹";
            this.BtnOpenExamFolder.UseVisualStyleBackColor = true;
            this.BtnOpenExamFolder.Click += new System.EventHandler(this.BtnOpenExamFolder_Click);
            // 
            // PanelQuestionNo
            // 
            this.PanelQuestionNo.BackColor = System.Drawing.Color.LightGray;
            this.PanelQuestionNo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelQuestionNo.Location = new System.Drawing.Point(0, 524);
            this.PanelQuestionNo.Name = "PanelQuestionNo";
            this.PanelQuestionNo.Size = new System.Drawing.Size(845, 47);
            this.PanelQuestionNo.TabIndex = 5;
            this.PanelQuestionNo.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.启动OutlookToolStripMenuItem,
            this.启动InternetExplorerToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(240, 48);
            // 
            // 启动OutlookToolStripMenuItem
            // 
            this.启动OutlookToolStripMenuItem.Name = "启动OutlookToolStripMenuItem";
            this.启动OutlookToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.启动OutlookToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动OutlookToolStripMenuItem.Text = "启动Outlook";
            this.启动OutlookToolStripMenuItem.Click += new System.EventHandler(this.启动OutlookToolStripMenuItem_Click);
            // 
            // 启动InternetExplorerToolStripMenuItem
            // 
            this.启动InternetExplorerToolStripMenuItem.Name = "启动InternetExplorerToolStripMenuItem";
            this.启动InternetExplorerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.启动InternetExplorerToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.启动InternetExplorerToolStripMenuItem.Text = "启动Internet Explorer";
            this.启动InternetExplorerToolStripMenuItem.Click += new System.EventHandler(this.启动InternetExplorerToolStripMenuItem_Click);
            // 
            // UCOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelNotIncludeTail);
            this.Name = "UCOperation";
            this.Size = new System.Drawing.Size(845, 571);
            this.PanelNotIncludeTail.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            this.PaneBottom.ResumeLayout(false);
            this.PaneBottom.PerformLayout();
            this.PanelResouce.ResumeLayout(false);
            this.PanelResouce.PerformLayout();
            this.PanelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStart.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PanelNotIncludeTail;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowPanelQuestionType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button BtnOpenExamFolder;
        private System.Windows.Forms.CheckBox chkOnTop;
        private System.Windows.Forms.Panel PanelMain;
        private System.Windows.Forms.Panel PaneBottom;
        private System.Windows.Forms.Panel PanelResouce;
        private System.Windows.Forms.Panel PanelFiles;
        private System.Windows.Forms.Panel PanelList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button BtnStartExam;
        private System.Windows.Forms.RichTextBox richTitle;
        private System.Windows.Forms.FlowLayoutPanel flPanelStart;
        private System.Windows.Forms.Label lblNoOperationComment;
        private System.Windows.Forms.FlowLayoutPanel PanelQuestionNo;
        /// <summary>
        /// Hidden tile whose No ShowQuestion keeps in step with the displayed question.
        /// </summary>
        private UCQuestionNo ucQuestionNo1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 启动OutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启动InternetExplorerToolStripMenuItem;
    }
}
