/*
 * Logger whose shorter WriteLine overloads fill in defaults and pass to the four-argument form.
 * The defaults are a null title, MessageLevel.Info and the current configuration's sectionalizer.
 * The four-argument form writes only when the configured level includes every flag of the
 * message's level.
 */
using System;
using System.Security;

namespace Wellazo.Diagnostics.Loggers
{
    public class Logger : ILogger
    {
        public ILogConfiger Configer
        {
            get;
            set;
        }

        public void WriteLine<T>(T msg)
        {
            WriteLine(msg, null);
        }

        public void WriteLine<T>(T msg, string title)
        {
            WriteLine<T>(msg, title, MessageLevel.Info);
        }

        public void WriteLine<T>(T msg, string title, MessageLevel level)
        {
            WriteLine<T>(msg, title, level, Configer.Current.Sectionalizer);
        }

        public void WriteLine<T>(T msg, string title, MessageLevel level, ISectionalizer sectioner)
        {
            if ((Configer != null) && Configer.Current.Level.HasFlag(level))
            {
                this.Configer.Current.Writer.WriteLine(DateTime.Now, sectioner, title, msg.ToString(), level);
            }
        }
    }
}
