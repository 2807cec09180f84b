/*
 * Plain settable holder for one logging setup: the sectionalizer, the message level and the writer
 * that receives lines.
 */
namespace Wellazo.Diagnostics.Loggers
{
    public class ConfigItem : IConfigItem
    {
        public ISectionalizer Sectionalizer
        {
            get;
            set;
        }

        public MessageLevel Level
        {
            get;
            set;
        }

        public ILogWriter Writer
        {
            get;
            set;
        }
    }
}
