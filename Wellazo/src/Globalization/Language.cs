using Wellazo.Attributes;
namespace Wellazo.Globalization
{
    /// <summary>
    /// 系统中支持的语言类型
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// 中文简体
        /// </summary>
        [Description("zh")]
        Chinese,
        /// <summary>
        /// 英文
        /// </summary>
        [Description("en")]
        English,
        /// <summary>
        /// 法文
        /// </summary>
        [Description("fr")]
        France,
        /// <summary>
        /// 中文-简体
        /// </summary>
        [Description("zh-cn")]
        ChineseSimple,
        /// <summary>
        /// 中文-台湾
        /// </summary>
        [Description("zh-tw")]
        ChineseTaiwan,
        /// <summary>
        /// 中文-中国香港特别行政区
        /// </summary>
        [Description("zh-hk")]
        ChineseHongkong,
        /// <summary>
        /// 英文-美国
        /// </summary>
        [Description("en-us")]
        EnglishUS,
    }
}
