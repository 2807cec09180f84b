namespace Wellazo.Workflows.Pipes
{
    /// <summary>
    /// Typed processor; D and R narrow the untyped IProcessData and IProcessResult contract.
    /// </summary>
    public interface IProcessor<D, R> : IProcessor where D : IProcessData
        where R : IProcessResult
    {
        /// <summary>
        /// The new keyword hides IProcessor.Process, so a call through the base interface does not
        /// reach this typed method unless the implementation forwards it.
        /// </summary>
        new R Process(D data);
    }

    /// <summary>
    /// 流水作业中的处理环节
    /// </summary>
    public interface IProcessor
    {
        /// <summary>
        /// 当前的处理环节
        /// </summary>
        /// <param name="data">处理数据</param>
        /// <returns>处理结果</returns>
        IProcessResult Process(IProcessData data);
    }
}
