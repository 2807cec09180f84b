using System;
using System.Windows.Forms;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UserControls
{
    public delegate void QuestionEventHandler(object sender, QuestionEventArgs e);

    public delegate void QuestionTypeEventHandler(object sender, QuestionTypeEventArgs e);

    /// <summary>
    /// 选中的题型及其按钮
    /// </summary>
    public class QuestionTypeEventArgs : EventArgs
    {
        public QuestionType QuestionType { get; set; }

        public Button Button { get; set; }
    }
}
