using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Exams.Dratetra.UserControls;
using Xunit;

namespace Tests.App
{
    [Collection("Program")]
    public class MainFrmTests
    {
        [Fact]
        public void MainFrmOpensEachPracticeMode()
        {
            using (var program = new ProgramSetup())
            {
                var context = program.Context;
                var paper = program.Paper;
                context.Questions.First(q => !q.QuestionType.IsOperationType).Collected = true;
                context.SaveChanges();

                using (var main = new MainFrm(context))
                {
                    main.Show();

                    var login = ProgramSetup.Click(main, "BtnVirtualExam").OfType<FrmLogin>().Single();
                    Assert.False(main.Visible);
                    login.Close();
                    Assert.True(main.Visible);

                    var opened = ProgramSetup.Click(main, "BtnOperation");
                    var exam = opened.OfType<GeneralExamForm>().Single();
                    Assert.Equal(ExamMode.General, exam.ExamMode);
                    Assert.Equal(paper.StudentExamNo, exam.Student.Passport);
                    opened.OfType<ExamBarFrm>().Single().Close();
                    exam.ExamStatus = EnumExamStatus.AfterExam;
                    exam.Close();
                    Assert.True(main.Visible);

                    var knowledge = ProgramSetup.Click(main, "BtnKnowledge").OfType<KnowledgeFrm>().Single();
                    Assert.Same(knowledge, ExamLauncher.KnowledgeFrm);
                    Assert.Equal(ExamLauncher.GetKnowledgeTrees().Count, knowledge.Controls.Find("PanelTrees", true)[0].Controls.OfType<TreeViewItem>().Count());
                    knowledge.Close();
                    Assert.True(main.Visible);

                    // The collected questions open modally.
                    int tiles = 0;
                    var choice = ProgramSetup.WhenShown<ChoiceFrm>(() => ProgramSetup.Click(main, "BtnCollected"), frm =>
                    {
                        tiles = frm.Controls.Find("flQuestionNos", true)[0].Controls.Count;
                        frm.Close();
                    });
                    Assert.Equal(ExamMode.Collected, choice.ExamMode);
                    Assert.Equal(1, tiles);
                    Assert.True(main.Visible);
                }
            }
        }

        /// <summary>
        /// The licence keeps the built program from its main window here, so a small program does
        /// what ExamLauncher.Main does behind the check: the host, its database and the exit handler,
        /// then Application.Run of the main window, which closes once shown.
        /// </summary>
        const string Quit = @"
using System; using System.Linq; using System.Reflection; using System.Windows.Forms;
static class Quit
{
    [STAThread]
    static void Main()
    {
        var launcher = typeof(Wellazo.Exams.Dratetra.MainFrm).Assembly.GetType(""ExamLauncher"");
        var host = new Dratetra.Exam.Encrypt.Important();
        launcher.GetField(""important"", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, host);
        var context = host.DbContext;
        context.Database.Connection.Disposed += (s, e) => Console.WriteLine(""closed"");
        launcher.GetMethod(""SetCurrentPaper"").Invoke(null, new object[] { context.Solutions.First() });
        Application.ApplicationExit += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), launcher.GetMethod(""OnApplicationExit"", BindingFlags.NonPublic | BindingFlags.Static));
        var main = new Wellazo.Exams.Dratetra.MainFrm(context);
        main.Shown += (s, e) => main.Close();
        Application.Run(main);
        Console.WriteLine(""Run returned"");
    }
}";

        static string Run(string folder, string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000)) process.Kill();
                process.WaitForExit();
                return process.ExitCode + ":" + output.Result.Trim();
            }
        }

        [Fact]
        public void ClosingTheMainWindowClosesTheHostsDatabaseAndEndsTheProcess()
        {
            var folder = Path.Combine(Path.GetTempPath(), "quit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "Quit.cs"), Quit);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exam.sql"), Path.Combine(folder, "Exam.sql"));
                var compiled = Run(folder, "mcs", "-lib:\"" + AppDomain.CurrentDomain.BaseDirectory + "\" -r:Wellazo.Exams.Dratetra.exe -r:Dratetra.Exam.Encrypt.dll -r:Wellazo.Exams.DataAccess.dll -r:EntityFramework.dll -r:System.Windows.Forms.dll -r:System.Data.dll Quit.cs");
                Assert.StartsWith("0:", compiled);
                // The exit handler closes the host's database and ends the process before Run returns.
                Assert.Equal("0:closed", Run(folder, "mono", "Quit.exe"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
