/*
 * Abstract log writer base: subclasses implement WriteLine, and GetContent formats a line such as
 * "<time> | Start | ok | [Info] ", with a trailing space.
 */
using System;

namespace Wellazo.Diagnostics.Loggers
{
    public abstract class GeneralWriter : ILogWriter, Wellazo.DesignPatterns.IImplement
    {
        public abstract void WriteLine(DateTime time, ISectionalizer sectioner, string title, string content, MessageLevel level);

        protected virtual string GetContent(DateTime time, string title, string msg, MessageLevel level)
        {
            return $"{time.ToString()} | {title} | {msg} | [{level.ToString()}] ";
        }
    }
}
