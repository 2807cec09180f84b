using System;
using Wellazo.Text;
using Wellazo.Attributes;

namespace Wellazo.Web
{
    /// <summary>
    /// 处理web请求中的
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// 常规访问
        /// </summary>
        Get,
        /// <summary>
        /// 上传文件至服务器
        /// </summary>
        Put,
        /// <summary>
        /// 删除文件
        /// </summary>
        Delete,
        /// <summary>
        /// 提交html表单
        /// </summary>
        Post,
        /// <summary>
        /// 响应头信息
        /// </summary>
        Head,
        /// <summary>
        /// Options has no summary. Trace and Connect have no member, so they cannot be expressed
        /// through String&lt;HttpMethod&gt;.
        /// </summary>
        Options,
    }

    /// <summary>
    /// MIME类型
    /// </summary>
    public enum MimeType
    {
        /// <summary>
        /// 网页
        /// </summary>
        [Description("text/html")]
        Html,
        /// <summary>
        /// 样式
        /// </summary>
        [Description("text/css")]
        Css,
        /// <summary>
        /// 图片
        /// </summary>
        [Description("image/jpeg")]
        Jpeg,
    }


    /// <summary>
    /// web请求，描述一个结构体，并负责处理提交请求，获取响应头
    /// </summary>
    public interface IWebRequest
    {
        /// <summary>
        /// 获取响应
        /// </summary>
        /// <returns></returns>
        IWebResponse GetResponse();

        /// <summary>
        /// Http请求头
        /// </summary>
        IHttpHeader Header { get; set; }

        /// <summary>
        /// 请求的Uri
        /// </summary>
        Uri Uri { get; set; }

        /// <summary>
        /// 提交方式
        /// </summary>
        String<HttpMethod> Method { get; set; }
    }

    /// <summary>
    /// Web请求创建工厂
    /// </summary>
    public interface IWebRequestFactory
    {
        /// <summary>
        /// 使用默认头信息创建一个Web请求
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="method"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        IWebRequest Create(Uri uri, String<HttpMethod> method, HttpHeader header);
    }
}
