using Wellazo.DesignPatterns;
using System;

namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 输出级别
    /// </summary>
    [Flags]
    public enum MessageLevel
    {
        /// <summary>
        /// 错误信息，可能影响计算及程序运行的错误
        /// </summary>
        Error = 0x01,
        /// <summary>
        /// 警告信息，可能会可能会导致数据丢失，计算结果不正确等
        /// </summary>
        Warning = 0x02,
        /// <summary>
        /// 提示信息，常规性输出，用来描述一个过程的完成或关键信息告知
        /// </summary>
        Info = 0x04,
        /// <summary>
        /// 调试信息，调试阶段观察数据的输出
        /// </summary>
        Debug = 0x08,
        /// <summary>
        /// 性能测试信息
        /// </summary>
        Performance = 0x10,
        /// <summary>
        /// 全部输出
        /// </summary>
        All = -1,
    }

    /// <summary>
    /// 段落管理
    /// </summary>
    public interface ISectionalizer
    {
        /// <summary>
        /// Name identifies the section a line belongs to and is passed to every
        /// ILogWriter.WriteLine call.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// 日志输出模式
    /// </summary>
    public interface ILogConfiger
    {
        /// <summary>
        /// 当前的输出配置
        /// </summary>
        IConfigItem Current { get; }
    }


    /// <summary>
    /// 输出内容Writer
    /// </summary>
    public interface ILogWriter : IImplement
    {
        /// <summary>
        /// 输出一行内容
        /// </summary>
        /// <param name="time">输出时间</param>
        /// <param name="sectioner">输出段落</param>
        /// <param name="title">输出标题</param>
        /// <param name="content">输出内容</param>
        /// <param name="level">输出的等级</param>
        void WriteLine(DateTime time, ISectionalizer sectioner, string title, string content, MessageLevel level);
    }

    /// <summary>
    /// 输出模式配置
    /// </summary>
    public interface IConfigItem
    {
        /// <summary>
        /// 输出类型   
        /// </summary>
        ILogWriter Writer { get; set; }
        /// <summary>
        /// 输出等级
        /// </summary>
        MessageLevel Level { get; set; }
        /// <summary>
        /// 关联的段落
        /// </summary>
        ISectionalizer Sectionalizer { get; set; }
    }

    /// <summary>
    /// The shorter WriteLine overloads leave the level and section to the implementation, most
    /// likely taken from Configer.Current. Since MessageLevel is a flag set, a configured level
    /// such as Error | Warning admits both. All is -1, which sets every bit, so it also covers
    /// values added later.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// 写入一行信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        /// <param name="level"></param>
        /// <param name="creator"></param>
        void WriteLine<T>(T msg, string title, MessageLevel level, ISectionalizer creator);
        /// <summary>
        /// 写入一行信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        /// <param name="level"></param>
        void WriteLine<T>(T msg, string title, MessageLevel level);
        /// <summary>
        /// 写入一行信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        void WriteLine<T>(T msg, string title);
        /// <summary>
        /// 写入一行信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        void WriteLine<T>(T msg);
        /// <summary>
        /// 获取配置信息
        /// </summary>
        ILogConfiger Configer { get; }
    }
}
