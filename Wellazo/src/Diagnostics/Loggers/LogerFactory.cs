/*
 * Builds loggers over a shared default configuration or over a fresh one with a given
 * sectionalizer and writer.
 */
namespace Wellazo.Diagnostics.Loggers
{
    public class LogerFactory
    {
        static ILogConfiger DefaultConfiger = new DefaultConfiger();
        public ILogger Create(ILogConfiger configer = null)
        {
            ILogConfiger _configer = configer ?? LogerFactory.DefaultConfiger;
            return new Logger()
            {
                Configer = _configer
            };
        }

        public ILogger Create(ISectionalizer sectioner, ILogWriter writer)
        {
            // A fresh configer has its own config item, so these writes leave the shared default
            // untouched.
            DefaultConfiger configer = new DefaultConfiger();
            configer.Current.Writer = writer;
            configer.Current.Sectionalizer = sectioner;
            return new Logger() { Configer = configer };
        }
    }
}
