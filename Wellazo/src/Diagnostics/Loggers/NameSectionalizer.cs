namespace Wellazo.Diagnostics.Loggers
{
    /// <summary>
    /// 以名称区分的段落
    /// </summary>
    public class NameSectionalizer : ISectionalizer
    {
        public NameSectionalizer(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
