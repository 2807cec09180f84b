namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 创建类型T的对象
    /// </summary>
    /// <typeparam name="T">创建对象的类型</typeparam>
    /// <returns>根据类型T创建的对象实例</returns>
    public delegate T Creator<T>();
    /// <summary>
    /// 以参数A创建类型T的对象
    /// </summary>
    /// <typeparam name="T">创建对象的类型</typeparam>
    /// <typeparam name="A">创建对象使用的参数类型</typeparam>
    /// <param name="args">创建参数</param>
    /// <returns>以创建参数args创建的对象</returns>
    public delegate T Creator<T, A>(A args);

    /// <summary>
    /// 执行器
    /// </summary>
    public delegate void Executor();

    #region 工厂方法模式实现

    /// <summary>
    ///  工厂方法模式
    /// </summary>
    /// <typeparam name="T">创建对象类型</typeparam>
    public interface IFactoryMethod<out T>
    {
        /// <summary>
        /// 创建对象
        /// </summary>
        /// <returns>创建的对象实例</returns>
        T Create();
    }

    /// <summary>
    /// 使用参数的工厂方法模式
    /// </summary>
    /// <typeparam name="T">创建对象类型</typeparam>
    /// <typeparam name="U">创建对象时使用的参数类型</typeparam>
    public interface IFactoryMethod<T, in U>
    {
        /// <summary>
        /// 使用参数创建对象
        /// </summary>
        /// <param name="arg">参数</param>
        /// <returns>创建的对象实例</returns>
        T Create(U arg);
    }
    #endregion

    #region 抽象工厂模式实现
    /// <summary>
    /// 抽象工厂模式
    /// </summary>
    /// <typeparam name="B">创建对象的（组）的基类</typeparam>
    public interface IFactory<B>
    {
        /// <summary>
        /// 创建类型U的对象实例(不一定创建基类B,但必须是B的派生类
        /// </summary>
        /// <typeparam name="U">要创建实例的类型</typeparam>
        /// <returns>类型U的实例</returns>
        U Create<U>() where U : B;
    }
    #endregion

    #region 建造者模式实现

    /// <summary>
    /// 建造者模式
    /// </summary>
    /// <typeparam name="T">根据该模式创建的类型</typeparam>
    public interface IBuilder<out T>
    {
        /// <summary>
        /// 获取根据该建造者模式创建的对象实例
        /// </summary>
        /// <returns>对象实例</returns>
        T Get();
    }
    #endregion

    #region 命令模式实现
    /// <summary>
    /// 命令模式定义，实现该接口的对象可以在基于命令模式体系中表示一个命令对象，通常自由Invoke调用
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        void Execute();
    }
    #endregion

    #region 重复者模式管理接口

    /// <summary>
    /// 重复者模式管理器
    /// </summary>
    /// <typeparam name="T">管理类型</typeparam>
    public interface IGroup<T, U> : IGroupItem<U>, IGroup where T : IGroupItem<U> where U : IGroup
    {
        /// <summary>
        /// 添加一个项
        /// </summary>
        /// <param name="item">组合体</param>
        void Add(T item);
        /// <summary>
        /// 移除一个项
        /// </summary>
        /// <param name="item"></param>
        void Remove(T item);
    }

    #endregion

    #region 样本模式
    /// <summary>
    /// 样本模式
    /// </summary>
    public interface IPrototype<T> where T : IPrototype<T>
    {
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        T Clone();
    }
    #endregion

    #region 代理模式定义
    /// <summary>
    /// 代理模式
    /// </summary>
    public interface IProxy
    {
        /// <summary>
        /// 返回对象的代理对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        T Proxy<T>(T obj);
    }
    #endregion

    #region 装饰模式定义
    /// <summary>
    /// 装饰模式，装饰器的接口定义
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IProxy<out T>
    {
        /// <summary>
        /// 返回被装饰类型
        /// </summary>
        T Inner { get; }
    }
    #endregion

    #region 状态模式
    /// <summary>
    /// 状态模式中的状态对象
    /// </summary>
    internal interface IStateTransition : IStateObject
    {
        /// <summary>
        /// 改变状态
        /// </summary>
        void Change();
    }
    #endregion
}
