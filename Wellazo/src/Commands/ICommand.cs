namespace Wellazo.Commands
{
    /// <summary>
    /// 实现命令模式的一种定义
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="paramter">命令参数</param>
        /// <returns>命令是否成功执行</returns>
        bool Execute(object paramter);

        /// <summary>
        /// 命令是否可以执行
        /// </summary>
        /// <param name="paramter">执行参数</param>
        /// <returns>命令是否可执行</returns>
        bool CanExecute(object paramter);
    }

    /// <summary>
    /// 泛型化命令模式
    /// </summary>
    /// <typeparam name="T">命令参数类型</typeparam>
    public interface ICommand<T> : ICommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="paramter">命令参数</param>
        /// <returns>命令是否成功执行</returns>
        bool Execute(T paramter);
        /// <summary>
        /// 命令是否可以执行
        /// </summary>
        /// <param name="paramter">执行参数</param>
        /// <returns>命令是否可执行</returns>
        bool CanExecute(T paramter);
    }
}
