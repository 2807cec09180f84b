namespace Wellazo.Workflows.Pipes
{
    /// <summary>
    /// 流水作业中的处理数据
    /// </summary>
    public interface IProcessData
    {
    }

    /// <summary>
    /// 流水作业中的处理结果
    /// </summary>
    public interface IProcessResult
    {
    }
}
