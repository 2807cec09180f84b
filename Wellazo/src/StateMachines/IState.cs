namespace Wellazo.StateMachines
{
    /// <summary>
    /// 状态
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// 是否完成状态
        /// </summary>
        bool IsCompletedState { get; }

        /// <summary>
        /// 状态的名称
        /// </summary>
        string Name { get; set; }
    }
}
