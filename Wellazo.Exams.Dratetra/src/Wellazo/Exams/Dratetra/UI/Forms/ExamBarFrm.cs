/*
 * A borderless toolbar form that sits across the top of the primary screen, shows the paper name,
 * the student's passport and name and a clock, and runs the hand-in flow for a separate exam form.
 * The constructor stores the exam form, questions, mode and set number, then starts a one-second
 * timer. In Virtual mode the timer counts down from the paper's time span and hands in at zero; in
 * other modes it counts up. A hand-in stops the clock and checks the student folder for files that
 * cannot be opened. It then asks whether to see the score, and may show a grade dialog, save an
 * ExamHistory row, close the bar and raise AfterCommit; paths that back out restart the clock.
 */
namespace Wellazo.Exams.Dratetra.UI.Forms
{
    public partial class ExamBarFrm : System.Windows.Forms.Form
    {
        #region var
        /// <summary>
        /// Set number from the constructor, read back only when the exam history row is written.
        /// </summary>
        private int setNo;

        /// <summary>
        /// The question window this bar controls; the hide button toggles it, and its
        /// VisibleChanged event keeps the button caption in step.
        /// </summary>
        private System.Windows.Forms.Form examForm;

        private Student currentStudent;

        /// <summary>
        /// Grouped questions, passed as they are to the progress and grade dialogs.
        /// </summary>
        private Collections.GroupDictionary<DataAccess.QuestionType, DataAccess.Question> examQuestions;

        private ExamMode examMode;

        /// <summary>
        /// Remaining time in Virtual mode, elapsed time otherwise; each timer tick moves it by one
        /// second.
        /// </summary>
        private System.TimeSpan timeSpan;

        /// <summary>
        /// Backing delegate for AfterCommit, invoked only after a hand-in that closes the bar.
        /// </summary>
        private System.EventHandler afterCommit;

        #endregion

        #region vaial
        /// <summary>
        /// Recomputed on every read from the current Student, so it follows later changes to
        /// Student.
        /// </summary>
        public string StudentExamPath
        {
            get
            {
                return AttachmentHelper.GetBaseStudentExamPath(this.Student);
            }
        }

        private int GetSetNo()
        {
            return this.setNo;
        }


        private void SetSetNo(int value)
        {
            this.setNo = value;
        }

        private System.Windows.Forms.Form GetExamForm()
        {
            return this.examForm;
        }

        private void SetExamForm(System.Windows.Forms.Form value)
        {
            this.examForm = value;
        }

        public Student Student
        {
            get
            {
                return this.currentStudent;
            }
            set
            {
                this.currentStudent = value;
            }
        }

        /// <summary>
        /// examform and solution are dereferenced here and must not be null; a null student leaves
        /// the designer placeholder text in the two labels.
        /// </summary>
        public ExamBarFrm(System.Windows.Forms.Form examform, DataAccess.PaperSolution solution, Collections.GroupDictionary<DataAccess.QuestionType, DataAccess.Question> questions, Student student, ExamMode mode = ExamMode.General, int setno = 0)
        {
            this.TimeSpan = new System.TimeSpan();

            this.SetSetNo(setno);
            this.SetExamForm(examform);
            this.SetQuestions(questions);
            this.SetMode(mode);
            this.InitializeComponent();
            examform.VisibleChanged += this.ExamForm_VisibleChanged;
            this.lblTitle.Text = solution.Name;
            if ((this.Student = student) != null)
            {
                this.lblPassport.Text = student.Passport;
                this.lblStudentName.Text = student.Name;
            }
            // For a working area 1920 pixels wide, the width is 1728 and x is 960 - 864 = 96, so
            // the bar is centred at the top edge.
            this.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width * 9 / 10;
            this.DesktopLocation = new System.Drawing.Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2, 0);
            // In Virtual mode the countdown starts from solution.ExamTimeSpan seconds, e.g. 7200
            // shows as 120:00; other modes start from zero.
            this.TimeSpan = (this.GetMode() == ExamMode.Virtual) ? new System.TimeSpan(0, 0, solution.ExamTimeSpan) : new System.TimeSpan();
            if (!System.IO.Directory.Exists("c:\\WEXAM"))
            {
                System.IO.Directory.CreateDirectory("c:\\WEXAM");
            }
            // Started last, so the first tick comes about 1000 ms after construction, with every
            // field already set.
            this.timerClock.Start();
        }

  

        private Collections.GroupDictionary<DataAccess.QuestionType, DataAccess.Question> GetQuestions()
        {
            return this.examQuestions;
        }

        private void SetQuestions(Collections.GroupDictionary<DataAccess.QuestionType, DataAccess.Question> value)
        {
            this.examQuestions = value;
        }

        private ExamMode GetMode()
        {
            return this.examMode;
        }

        private void SetMode(ExamMode value)
        {
            this.examMode = value;
        }

        public System.TimeSpan TimeSpan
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

        #endregion

        #region Function
        /// <summary>
        /// path下发现有文件被打开,不能交卷,然后提示关闭.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, System.Diagnostics.Process> CheckFile(string path)
        {
            // Only the top level of StudentExamPath is scanned, and that folder must exist or the
            // enumeration throws; path serves only as a case-insensitive prefix filter on full
            // file paths.
            System.Collections.Generic.IDictionary<string, System.Diagnostics.Process> files = new System.Collections.Generic.Dictionary<string, System.Diagnostics.Process>();
            foreach (var file in System.IO.Directory.EnumerateFiles(this.StudentExamPath))
            {

                try
                {
                    // A file that opens for reading is skipped; a file whose open throws counts as
                    // in use.
                    using (System.IO.FileStream stream = System.IO.File.OpenRead(file))
                    {
                        stream.Close();
                        continue;
                    }
                }
                catch
                {
                    // Names containing a tilde are left out. Every value added is null, so only
                    // the keys carry information.
                    if (file.ToUpper().StartsWith(path.ToUpper()) && file.IndexOf("~") < 0)
                    {
                        files.Add(file, null);

                    }
                }
            }
            return files;
        }

        private bool CanCommit()
        {
            System.Collections.Generic.IDictionary<string, System.Diagnostics.Process> processes = this.CheckFile(StudentExamPath);
            // Short-circuit: the notice dialog appears only when files were found, and the hand-in
            // may go on only if it returns OK.
            return processes.Count == 0 || new FrmNoticeCloe(processes).ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }


        private void BtnCommit_Click(object sender, System.EventArgs e)
        {
            // Stopped first so the countdown cannot start another hand-in while dialogs are open;
            // each path that does not close the bar restarts it.
            this.timerClock.Stop(); 
            if (!this.CanCommit())
            {
                this.timerClock.Start();
            }
            else
            {
                if (this.GetMode() == ExamMode.Virtual)
                {
                    // In Virtual mode the progress dialog is shown with true, and a false Commit
                    // afterwards backs out of the hand-in.
                    using (FrmProcess process = new FrmProcess(this.GetQuestions(), true))
                    {
                        process.ShowDialog();
                        if (!process.Commit)
                        {
                            this.timerClock.Start();
                            return;
                        }
                    }
                }
                // Yes shows the grade, No closes without a grade, and Cancel returns to the exam;
                // Yes is the default button.
                var result = System.Windows.Forms.MessageBox.Show("是否想知道成绩?", "提示", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    // The No path closes without writing any exam history.
                    this.Close();
                    if (Virtual.OE.FrmOEMain.MailFrm != null)
                    {
                        Virtual.OE.FrmOEMain.MailFrm.Close();
                    }
                    if (afterCommit != null)
                    {
                        this.afterCommit(sender, e);
                    }
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.timerClock.Start();
                    this.GetExamForm().Show();
                }
                else
                {
                    if (Virtual.OE.FrmOEMain.MailFrm != null)
                    {
                        Virtual.OE.FrmOEMain.MailFrm.Close();
                    }
                    // The exam form is hidden while the modal grade dialog is open, and is shown
                    // again if the dialog ends with anything but Exit.
                    using (FrmGrade grade = new FrmGrade(this.GetQuestions(), this.Student, 100, GetMode()))
                    {
                        this.GetExamForm().Hide();
                        grade.ShowDialog();
                        if (grade.Result == FrmGradeResult.Exit)
                        {
                            // Only Virtual and General modes save history; other modes just close.
                            if (GetMode() == ExamMode.Virtual || GetMode() == ExamMode.General)
                            {
                                // ExamTimes is time used: in Virtual mode the paper span minus the
                                // seconds left, e.g. 7200 - 1800 = 5400; otherwise the elapsed
                                // seconds. The int cast drops any fraction.
                                DataAccess.ExamHistory history = new DataAccess.ExamHistory
                                {
                                    ExamTimes = (int)(GetMode() == ExamMode.Virtual ? ExamLauncher.GetCurrentPaper().ExamTimeSpan - TimeSpan.TotalSeconds : TimeSpan.TotalSeconds),
                                    LastExamTime = System.DateTime.Now,
                                    VirtualExam = GetMode() == ExamMode.Virtual,
                                    SetNo = GetSetNo(),
                                    TotalScore = grade.TotalScore,
                                    LastScore = grade.StudentScore
                                };                                
                                ExamLauncher.ExamContext.ExamHistory.Add(history);
                                ExamLauncher.ExamContext.SaveChanges();
                            }

                            this.Close();
                            if (afterCommit != null)
                            {
                                this.afterCommit(sender, e);
                            }
                        }
                        else
                        {
                            timerClock.Start();
                            GetExamForm().Show();
                        }
                    }
                }
            }
        }       
        #endregion

        #region Events

        /// <summary>
        /// On hand-in by the countdown, the timer itself is passed as sender, and it also reaches
        /// AfterCommit if the hand-in completes.
        /// </summary>
        private void timerClock_Tick(object sender, System.EventArgs e)
        {
            if (GetMode() == ExamMode.Virtual)
            {
                TimeSpan -= new System.TimeSpan(0, 0, 1);
                // The countdown hands in automatically once it reaches zero, and again on later
                // ticks if that hand-in was abandoned.
                if (TimeSpan.TotalSeconds <= 0)
                {
                    this.timerClock.Stop();
                    BtnCommit_Click(timerClock, e);
                }
            }
            else
            {
                TimeSpan += new System.TimeSpan(0, 0, 1);
            }
            // Hours are folded into minutes and days are dropped, so 1 h 5 min 7 s shows as 65:07.
            this.lblTimer.Text = string.Format("{0}:{1}", ((TimeSpan.Hours * 60) + TimeSpan.Minutes).ToString("00"), TimeSpan.Seconds.ToString("00"));
        }


        private void BtnHide_Click(object sender, System.EventArgs e)
        {
            // Sets the caption from the new visibility; ExamForm_VisibleChanged sets the same
            // caption, so the two always agree.
            GetExamForm().Visible = !GetExamForm().Visible;
            (sender as System.Windows.Forms.Button).Text = (GetExamForm().Visible ? "隐藏" : "显示") + "试题";
        }

        private void BtnExamPath_Click(object sender, System.EventArgs e)
        {
            // Creates the student folder if it is missing, then opens it through the shell.
            if (!System.IO.Directory.Exists(StudentExamPath))
            {
                System.IO.Directory.CreateDirectory(StudentExamPath);
            }
            System.Diagnostics.Process.Start(StudentExamPath);
        }

        private void ExamForm_VisibleChanged(object sender, System.EventArgs e)
        {
            BtnHide.Text = (GetExamForm().Visible ? "隐藏" : "显示") + "试题";
        }

        /// <summary>
        /// Both accessors are synchronized on the instance, so concurrent add and remove calls
        /// combine delegates one at a time.
        /// </summary>
        public event System.EventHandler AfterCommit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.afterCommit = (System.EventHandler)System.Delegate.Combine(this.afterCommit, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.afterCommit = (System.EventHandler)System.Delegate.Remove(this.afterCommit, value);
            }
        }

        private void BtnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens docs\HELP_NCRE.htm under the application startup folder through the shell
            // association.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "docs", "HELP_NCRE.htm"));
        }
        private void BtnProces_Click(object sender, System.EventArgs e)
        {
            // Passes false, where the hand-in path passes true, and ignores how the dialog ends.
            var process = new FrmProcess(this.GetQuestions(), false);
            process.ShowDialog();
        }

        /// <summary>
        /// Hides or shows only the progress button; the Virtual-mode hand-in still shows the
        /// progress dialog.
        /// </summary>
        public bool ShowProcess
        {
            get
            {
                return this.BtnProces.Visible;
            }
            set
            {
                this.BtnProces.Visible = value;
            }
        }
        #endregion
    }
}
