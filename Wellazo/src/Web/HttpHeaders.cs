/*
 * Describes the HTTP header set carried by requests and responses as one mutable contract,
 * IHttpHeader, where most headers are plain string properties and a few are typed. Cache-Control
 * directives are added one at a time through AddCachControl rather than set as a single string.
 * Each CachControlType member carries a Description with its header token and an
 * HttpHeaderAttribute built from HttpHeaderTargetType flags. Those flags mark the directive as
 * request-only, response-only or both. Because HttpHeaderTargetType is a flags enum, Request |
 * Respose gives 0x03, the value used for directives such as no-cache and max-age.
 */
using Wellazo.Attributes;
using Wellazo.Globalization;
using Wellazo.Text;
using System;
using System.Text;

namespace Wellazo.Web
{
    /// <summary>
    /// Http头信息描述
    /// </summary>
    public interface IHttpHeader
    {

        #region headers
        /// <summary>
        /// 接收字符集
        /// </summary>
        Encoding AcceptCharset { get; set; }

        /// <summary>
        /// 接收内容压缩类型
        /// </summary>
        string AcceptEncoding { get; set; }

        /// <summary>
        /// 接收的语言
        /// </summary>
        String<Language> AcceptLanguage { get; set; }


        /// <summary>
        /// 接收的片段
        /// </summary>
        string AcceptRanges { get; set; }

        /// <summary>
        /// 包括缓存指示
        /// </summary>
        /// <param name="cachControlType"></param>
        /// <param name="value">可选的，依赖于cachControlType是否需要指定，如max-age的设定</param>
        void AddCachControl(String<CachControlType> cachControlType, string value = null);

        /// <summary>
        /// From here on most headers are raw strings, so an implementation keeps and emits whatever
        /// text the caller assigns, with no parsing or checking at this level.
        /// </summary>
        string Age { get; set; }


        string Allow { get; set; }


        string Authorization { get; set; }

        string Connection { get; set; }

        string ContentBase { get; set; }

        string ContentEncoding { get; set; }

        string ContentLanguage { get; set; }

        /// <summary>
        /// ContentLength is text rather than a number, so a caller sending a 1024-byte body sets
        /// "1024" and must keep it matched to the body it sends.
        /// </summary>
        string ContentLength { get; set; }
        string ContentLocation { get; set; }

        string ContentMd5 { get; set; }
        string ContentRange { get; set; }
        string ContentType { get; set; }
        /// <summary>
        /// Date is the only header typed as DateTime; Expires, IfModifiedSince, IfUnmodifiedSince
        /// and LastModified stay strings, so whoever sets them supplies the date text already
        /// formatted.
        /// </summary>
        DateTime Date { get; set; }
        string Etag { get; set; }
        string Expires { get; set; }


        string Host { get; set; }

        string IfMatch { get; set; }
        string IfModifiedSince { get; set; }
        string IfNoneMatch { get; set; }
        string IfRange { get; set; }
        string IfUnmodifiedSince { get; set; }
        string LastModified { get; set; }
        string Location { get; set; }

        String<PragmaType> Pragma { get; set; }

        string ProxyAuthenticate { get; set; }

        string ProxyAuthorization { get; set; }
        string Range { get; set; }
        string Referer { get; set; }


        string Server { get; set; }


        /// <summary>
        /// 字符串化对象内容
        /// </summary>
        /// <returns></returns>
        string ToString();

        string TransferEncoding { get; set; }
        string Upgrade { get; set; }

        string UseAgent { get; set; }

        string Vary { get; set; }

        string Via { get; set; }

        #endregion
    }

    /// <summary>
    /// 缓存指示类型
    /// </summary>
    public enum CachControlType
    {
        /// <summary>
        /// 不使用缓存
        /// </summary>
        [Description("no-cache")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        NoCach,
        /// <summary>
        /// 不存储
        /// </summary>
        [Description("no-store")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        NoStore,
        /// <summary>
        /// 最长缓存时间
        /// </summary>
        [Description("max-age")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Request | HttpHeaderTargetType.Respose)]
        MaxAge,
        /// <summary>
        /// 可接受过期的时间
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("max-stale")]
        MaxStale,
        /// <summary>
        /// 最少保持新鲜的时间
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("min-fresh")]
        MinFresh,
        /// <summary>
        /// 只使用缓存
        /// </summary>
        [HttpHeaderAttribute(HttpHeaderTargetType.Request)]
        [Description("only-if-cached")]
        OnlyIfCached,
        /// <summary>
        /// 公共缓存
        /// </summary>
        [Description("public")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        Public,
        /// <summary>
        /// 私有缓存
        /// </summary>
        [Description("private")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        Private,
        /// <summary>
        /// 不转换内容
        /// </summary>
        [Description("no-transform")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        NoTransform,
        /// <summary>
        /// 必须重新验证
        /// </summary>
        [Description("must-revalidate")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        MustRevalidate,
        /// <summary>
        /// 代理必须重新验证
        /// </summary>
        [Description("proxy-revalidate")]
        [HttpHeaderAttribute(HttpHeaderTargetType.Respose)]
        ProxyRevalidate,
    }

    /// <summary>
    /// http的定义中，头信息是可以附加的
    /// </summary>
    [Flags]
    public enum HttpHeaderTargetType
    {
        /// <summary>
        /// 只适用于请求
        /// </summary>
        Request = 0x01,
        /// <summary>
        /// 只适用于响应
        /// </summary>
        Respose = 0x02,
    }
}
