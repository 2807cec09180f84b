namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 练习方式
    /// </summary>
    public enum ExamMode
    {
        /// <summary>
        /// 操作题练习
        /// </summary>
        General,
        /// <summary>
        /// 模拟考试
        /// </summary>
        Virtual,
        /// <summary>
        /// 按知识点练习
        /// </summary>
        Exam,
        /// <summary>
        /// 收藏的试题
        /// </summary>
        Collected
    }

    /// <summary>
    /// 考试状态
    /// </summary>
    public enum EnumExamStatus
    {
        Examing,
        AfterExam
    }

    /// <summary>
    /// 评分窗体的关闭方式
    /// </summary>
    public enum FrmGradeResult
    {
        None,
        Back,
        Exit
    }

    /// <summary>
    /// 题型图标的样式
    /// </summary>
    public enum IconMode
    {
        Normal,
        Small
    }

    /// <summary>
    /// 考生
    /// </summary>
    public class Student
    {
        /// <summary>
        /// 准考证号
        /// </summary>
        public string Passport { get; set; }

        public string Name { get; set; }
    }
}
