using System;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess.Contexts;

namespace Dratetra.Exam.Base
{
    /// <summary>
    /// 宿主对象：数据库、激活状态、主窗体的运行和退出
    /// </summary>
    public interface IImportant
    {
        ExamDbContext DbContext { get; }

        void SetActivationStatus(string subjectId, Guid productId);

        string ProductId { get; }

        void Run(Func<Form> mainFormFactory);

        void ExitApplication(object sender, EventArgs e);
    }
}
