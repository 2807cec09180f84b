namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 单件模式标记
    /// </summary>
    public interface ISingleton
    {
    }

    /// <summary>
    /// 桥接模式中的实现标记
    /// </summary>
    public interface IImplement
    {
    }

    /// <summary>
    /// 组合体标记
    /// </summary>
    public interface IGroup
    {
    }

    /// <summary>
    /// 属于组合体U的项
    /// </summary>
    public interface IGroupItem<U>
    {
    }

    /// <summary>
    /// 没有子项的叶子项
    /// </summary>
    public interface IGroupLeafItem<U> : IGroupItem<U>
    {
    }

    /// <summary>
    /// 状态模式中的状态对象标记
    /// </summary>
    public interface IStateObject
    {
    }

    /// <summary>
    /// 可改变的状态
    /// </summary>
    public interface IS
    {
        void C();
    }

    /// <summary>
    /// 状态T的状态对象
    /// </summary>
    public interface IState<T>
    {
    }

    /// <summary>
    /// 迭代器
    /// </summary>
    public interface IIterator<T>
    {
    }
}
