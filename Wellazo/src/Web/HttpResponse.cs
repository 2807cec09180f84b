namespace Wellazo.Web
{
    public enum PragmaType
    {
        /// <summary>
        /// no-cache is marked for both requests and responses, so header code that filters by
        /// HttpHeaderTargetType keeps it on either side.
        /// </summary>
        [Attributes.Description("no-cache")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        NoCache,
    }

    /// <summary>
    /// web响应
    /// </summary>
    public interface IWebResponse
    {
        /// <summary>
        /// 原始的头信息
        /// </summary>
        IHttpHeader Header { get; }

        /// <summary>
        /// 原始的消息
        /// </summary>
        string Body { get; }
    }



    /// <summary>
    /// 对原始的IWebResponse进行解析获取内容对象
    /// </summary>
    public interface IWebContentCreator
    {
        /// <summary>
        /// 解析原始的web响应
        /// </summary>
        /// <param name="response"></param>
        object Get(IWebResponse response);
    }

    /// <summary>
    /// 对原始的IWebResponse进行解析获取内容对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IWebContentCreator<T> : IWebContentCreator
    {
        /// <summary>
        /// 解析原始的web响应
        /// </summary>
        /// <param name="response"></param>
        new T Get(IWebResponse response);
    }
}
