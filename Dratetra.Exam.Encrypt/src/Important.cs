using System;
using System.IO;
using System.Windows.Forms;
using Dratetra.Exam.Activations;
using Dratetra.Exam.Base;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra.Properties;

namespace Dratetra.Exam.Encrypt
{
    /// <summary>
    /// 宿主对象：程序旁的题库、产品ID和注册码的检查、主窗体的运行
    /// </summary>
    public class Important : IImportant
    {
        private ExamDbContext dbContext;

        private bool activated;

        /// <summary>
        /// 题库：程序旁的Exam.db，不存在时由程序旁的Exam.sql生成
        /// </summary>
        public ExamDbContext DbContext
        {
            get
            {
                // Opened on first access and reused afterwards. A missing Exam.db is built from
                // Exam.sql.
                if (dbContext == null)
                    dbContext = ExamDbContext.Open(Path.Combine(Application.StartupPath, "Exam.db"), Path.Combine(Application.StartupPath, "Exam.sql"));
                return dbContext;
            }
        }

        /// <summary>
        /// 本机的产品ID；读不到硬件标识时为null
        /// </summary>
        public string ProductId { get; private set; }

        /// <summary>
        /// 计算本机的产品ID，并用设置中的注册码检查激活状态
        /// </summary>
        public void SetActivationStatus(string subjectId, Guid productId)
        {
            var activation = new Activation();
            // A non-numeric subjectId throws FormatException.
            ProductId = activation.ProductId(productId.ToString(), int.Parse(subjectId));
            DateTime date;
            string msg;
            int interval;
            // A null ProductId skips verification and leaves the program unactivated. Only the
            // boolean result decides activation.
            activated = ProductId != null && activation.VerifyRegisterCode(ProductId, Settings.Default.RegisterCode, out date, out msg, out interval);
        }

        /// <summary>
        /// 已激活时运行主窗体，否则显示产品ID
        /// </summary>
        public void Run(Func<Form> mainFormFactory)
        {
            if (!activated)
            {
                // When the hardware ID could not be read, explanatory text replaces the ID.
                MessageBox.Show("软件尚未激活，请凭产品ID向供应商索取注册码。\r\n产品ID：" + (ProductId ?? "无法读取本机的硬件标识"), "激活", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The factory runs only once activated, so the main form is never built otherwise.
            Application.Run(mainFormFactory());
        }

        /// <summary>
        /// 程序退出时关闭题库（之后进程直接结束，Run不再返回）
        /// </summary>
        public void ExitApplication(object sender, EventArgs e)
        {
            // dbContext stays null if the database was never opened, so nothing is disposed.
            if (dbContext != null)
                dbContext.Dispose();
        }
    }
}
