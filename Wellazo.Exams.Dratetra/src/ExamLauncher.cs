/*
 * Prepares and launches the exam application. Main runs the initializer, then PrepareStartup,
 * which gets the host object from EncryClassGetter, opens its database context and loads the first
 * paper solution. PrepareStartup stores the subject and product IDs in GlobalVar, starts a web
 * server or runs environment checks depending on the subject code, and sets activation. It then
 * starts a background thread that fills the knowledge trees, the per-type counts, the operation
 * scores and MaxOperationCount, and sets KnowledgeLoadedSignal when done. The static fields are
 * shared state exposed through getters, and values filled by that thread stay null until the
 * signal is set. Main finally passes a MainFrm factory to the host's Run and disposes the context
 * once Run returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Wellazo.Collections.Trees;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Net.Web.Server;
using Dratetra.Exam.Base;

/// <summary>
/// 开考准备
/// </summary>
internal class ExamLauncher
{

    #region 属性

    /// <summary>
    /// 虚拟目录的web服务
    /// </summary>
    private static HttpServer httpServer;

    /// <summary>
    /// 依赖接口个性
    /// </summary>
    private static IImportant important;

    /// <summary>
    /// Returns the host object that CreateDbContext stores; it is null until PrepareStartup has
    /// run.
    /// </summary>
    public static IImportant GetHost()
    {
        return important;
    }

    /// <summary>
    /// 产品ID
    /// </summary>
    private static string _productId;

    /// <summary>
    /// Assigned only in PrepareStartup, from the host's ProductId after SetActivationStatus has
    /// been called.
    /// </summary>
    public static string GetProductId()
    {
        return _productId;
    }

    private static PaperSolution _paperSolution;

    public static PaperSolution GetCurrentPaper()
    {
        return _paperSolution;
    }

    /// <summary>
    /// Replaces the paper that every caller of GetCurrentPaper sees, because the field is static.
    /// </summary>
    public static void SetCurrentPaper(PaperSolution value)
    {
        _paperSolution = value;
    }

    private static Wellazo.Exams.Dratetra.KnowledgeFrm knowledgeFrm;

    /// <summary>
    /// 知识点窗体
    /// </summary>
    public static Wellazo.Exams.Dratetra.KnowledgeFrm KnowledgeFrm
    {
        get { return knowledgeFrm; }
        set { knowledgeFrm = value; }
    }

    /// <summary>
    /// 试卷方案分值
    /// </summary>
    private static Dictionary<QuestionType, float> dicts;

    /// <summary>
    /// Holds only operation question types with their scores; the background thread fills it, so
    /// wait on KnowledgeLoadedSignal before reading.
    /// </summary>
    public static Dictionary<QuestionType, float> GetScoreByQuestionType()
    {
        return dicts;
    }

    public static void SetScoreByQuestionType(Dictionary<QuestionType, float> value)
    {
        dicts = value;
    }

    /// <summary>
    /// 试卷方案
    /// </summary>
    private static Dictionary<SolutionQuestionType, int> counter;

    /// <summary>
    /// Has one entry for every SolutionQuestionType row in the database set, not just those of the
    /// current paper, each mapped to its TotalCount.
    /// </summary>
    public static Dictionary<SolutionQuestionType, int> GetCountBySolutionType()
    {
        return counter;
    }

    public static void SetCountBySolutionType(Dictionary<SolutionQuestionType, int> value)
    {
        counter = value;
    }

    /// <summary>
    /// 知识点字典结构
    /// </summary>
    private static IDictionary<Subject, ITree<TreeNode<Knowledge>>> dicKnowledges = null;

    public static IDictionary<Subject, ITree<TreeNode<Knowledge>>> GetKnowledgeTrees()
    {
        return dicKnowledges;
    }

    public static void SetKnowledgeTrees(IDictionary<Subject, ITree<TreeNode<Knowledge>>> value)
    {
        dicKnowledges = value;
    }

    /// <summary>
    /// 操作题型的最大题目数量
    /// </summary>
    public static int MaxOperationCount;

    /// <summary>
    /// A manual-reset event stays signaled once set, so every waiter passes, including threads that
    /// start waiting later.
    /// </summary>
    public static ManualResetEvent KnowledgeLoadedSignal = new ManualResetEvent(false);
    public static ManualResetEvent ReadySignal = new ManualResetEvent(false);

    #endregion

    /// <summary>
    /// Shared by the knowledge thread and MainFrm, and disposed at the end of Main.
    /// </summary>
    public static ExamDbContext ExamContext;

    /// <summary>
    /// As a side effect this stores the host in important. If no host is returned, it requests exit
    /// and returns null, which makes PrepareStartup return false.
    /// </summary>
    private static ExamDbContext CreateDbContext()
    {
        important = EncryClassGetter.Get();
        if (important == null)
        {
            Application.Exit();
            return null;
        }
        return important.DbContext;
    }

    #region 生命周期事件

    /// <summary>
    /// 获取到套题信息
    /// </summary>
    public static bool PrepareStartup()
    {
        ExamContext = CreateDbContext();
        if (ExamContext == null) return false;
        
        // The Include calls load each SolutionQuestionType's QuestionType and Subject eagerly, so
        // the background thread's IsOperationType filter can read them. Only the first solution is
        // used.
        _paperSolution = ExamContext.Solutions
            .Include(o => o.SolutionQuestiontypes.Select(p=>p.QuestionType))
            .Include(o => o.SolutionQuestiontypes.Select(p => p.Subject))
            .FirstOrDefault();

        Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId = _paperSolution.SubjectCode;
        Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().ProductId = _paperSolution.ProductId;

        // Serves the ./web folder on the port from settings for subject code 000003.
        if (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId == "000003")//起一个web server
        {
            Wellazo.Exams.Dratetra.Properties.Settings settings = new Wellazo.Exams.Dratetra.Properties.Settings();
            httpServer = new HttpServer(@"./web", settings.VirWebServerPort);
        }

        // If the check fails, answering No aborts startup, while Yes continues despite the failed
        // check.
        if (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId == "000003" || Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId == "000013")
        {
            if (!Wellazo.Exams.Dratetra.Scores.ExcelPingAdapter.CheckEnvironment())
            {
                if (MessageBox.Show(@"未正确安装Office 2010或所安装的Office版本不正确，是否继续运行？", @"提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return false;
            }
        }
        else if (Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId == "000010")
        {
            if (!Wellazo.Exams.Dratetra.Scores.AccessPingAdapter.CheckEnvironment())
            {
                if (MessageBox.Show(@"未正确安装Access 2010或所安装的Access版本不正确，是否继续运行？", @"提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return false;
            }
        }

        // Activation uses the IDs just written to GlobalVar, so this call must come after those
        // assignments.
        important.SetActivationStatus(Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().SubjectId, Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance().ProductId);
        _productId = important.ProductId;

        #region 处理知识点
        // The thread runs alongside the rest of startup; PrepareStartup returns true without
        // waiting for it.
        Thread knowledgeThread = new Thread(() =>
        {
            dicKnowledges = Wellazo.Exams.DataAccess.Knowledge.KnowledgeTree(ExamContext, _paperSolution);

            counter = ExamContext.Set<SolutionQuestionType>().ToDictionary(solutionQuestionType => solutionQuestionType, solutionQuestionType => solutionQuestionType.TotalCount);

            dicts = _paperSolution.SolutionQuestiontypes
                .Where(solutionQuestionType => solutionQuestionType.QuestionType.IsOperationType).ToDictionary(solutionQuestionType => solutionQuestionType.QuestionType, solutionQuestionType => solutionQuestionType.Score);

            // Takes the largest TotalCount among operation types; for example, counts of 5 and 10
            // give 10.
            MaxOperationCount = counter.Where(v => v.Key.QuestionType.IsOperationType).Select(v => v.Value).Max();
            // Set last, so every value assigned above is in place once waiters are released.
            KnowledgeLoadedSignal.Set();

        });
        knowledgeThread.Start();
        #endregion

        return true;
    }

    /// <summary>
    /// 程序入口
    /// </summary>
    [STAThread]
    public static void Main()
    {
        Wellazo.Exams.Dratetra.Initliazer initliazer = new Wellazo.Exams.Dratetra.Initliazer();
        // If initialization fails, Main returns before any logging or UI setup.
        if (!initliazer.Initliaze()) return;

        EventLog.WriteEntry("无忧考试系统", "Startup");
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // A false result covers a missing host and the user declining to continue after a failed
        // environment check.
        if (!PrepareStartup()) return;//获取到套题信息

        if (important == null) return;

        Application.ApplicationExit += new EventHandler(OnApplicationExit);

        // Run receives a factory that builds the main form on the shared context, not an already
        // built form.
        important.Run(() =>
                            {
                                return new Wellazo.Exams.Dratetra.MainFrm(ExamContext);
                            }
        );

        ExamContext.Dispose();
    }

    private static void OnApplicationExit(object sender, EventArgs e)
    {
        // Lets the host handle the exit first, then ends the process with code 0, which also stops
        // the knowledge thread if it is still running.
        important.ExitApplication(sender, e);
        Environment.Exit(0);
    }

    #endregion

}
