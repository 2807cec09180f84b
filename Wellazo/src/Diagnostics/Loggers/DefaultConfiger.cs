/*
 * Gives each instance its own config item: all levels, named "app", written to a file.
 */
namespace Wellazo.Diagnostics.Loggers
{
    public class DefaultConfiger : ILogConfiger
    {
        public IConfigItem Current { get; } = new ConfigItem()
        {
            Sectionalizer = new NameSectionalizer("app"),
            Level = MessageLevel.All,
            Writer = new FileWriter()
        };
    }
}
