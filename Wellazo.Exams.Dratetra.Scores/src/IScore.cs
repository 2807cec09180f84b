namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 实现该接口的类满足需要各个类的规则计分方式
    /// </summary>
    public interface IScore
    {
        string ExamPath { get; set; }
        /// <summary>
        /// 计算分数
        /// </summary>
        decimal Score(string rule, decimal totalscore, out string message);
    }

    
}
