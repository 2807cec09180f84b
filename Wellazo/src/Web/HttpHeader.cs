/*
 * Model of HTTP header values. HttpHeader holds one settable property per header, mostly plain
 * strings, with a few typed as String<...>, Encoding or DateTime. It keeps Cache-Control
 * directives in a dictionary keyed by each directive's text. GetHeaderKeyString obtains a header's
 * wire name from the DescriptionAttribute on the property the expression selects.
 * HttpHeaderAttribute records an HttpHeaderTargetType for a field.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;

using Wellazo.Attributes;

namespace Wellazo.Web
{
    /// <summary>
    /// The attribute may be placed only on fields; no member below carries it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HttpHeaderAttribute:Attribute
    {
        private HttpHeaderTargetType targetType;
        public HttpHeaderAttribute(HttpHeaderTargetType target) 
        {
            this.targetType = target;
        }
    }

    public class HttpHeader:IHttpHeader
    {
        /// <summary>
        /// Maps a directive name to its optional value; a directive without a value maps to null.
        /// </summary>
        protected IDictionary<string, string> CacheControls = new Dictionary<string, string>();
        public void AddCachControl(Wellazo.Text.String<CachControlType> cachControlType, string value = null)
        {
            // Dictionary.Add throws ArgumentException if the same directive is added twice.
            this.CacheControls.Add(cachControlType.ToString(), value);
        }
        private Wellazo.Text.String<MimeType> Accept
        {
            get;
            set;
        }

        public static string GetHeaderKeyString(Expression<Func<HttpHeader,object>> expression)
        {
            // Only AcceptCharset, AcceptEncoding and AcceptLanguage carry a DescriptionAttribute
            // in this class, giving their hyphenated header names.
            return DescriptionAttribute.GetDescription(expression);
        }
        /// <summary>
        /// cache setting
        /// </summary>
        public Wellazo.Text.String<PragmaType> Pragma
        {
            get;set;
        }
        public string Connection
        {
            get;set;
        }
        /// <summary>
        /// Date is a DateTime, so an unset header reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Date
        {
            get;set;
        }
        public string TransferEncoding
        {
            get;set;
        }
        public string Upgrade
        {
            get;set;
        }
        public string Via
        {
            get;set;
        }
        /// <summary>
        /// Held as an Encoding; AcceptCharsetName turns it into header text and returns null for
        /// anything but UTF-8.
        /// </summary>
        [DescriptionAttribute("Accept-Charset")]
        public Encoding AcceptCharset
        {
            get;set;
        }
        [DescriptionAttribute("Accept-Encoding")]
        public string AcceptEncoding
        {
            get;set;
        }
        [DescriptionAttribute("Accept-Language")]
        public Wellazo.Text.String<Wellazo.Globalization.Language> AcceptLanguage
        {
            get;set;
        }
        public string Authorization
        {
            get;set;
        }
        public string IfMatch
        {
          get;set;
        }
        public string IfNoneMatch
        {
            get;set;
        }
        public string IfModifiedSince
        {
           get;set;
        }
        public string IfUnmodifiedSince
        {
          get;set;
        }
        public string IfRange
        {
            get;set;
        }
        public string Range
        {
            get;set;
        }
        public string ProxyAuthenticate
        {
            get;set;
        }
        public string ProxyAuthorization 
        { 
            get;set;
        }
        public string Host
        {
            get;set;
        }
        public string Referer
        {
            get;set;
        }
        public string UseAgent
        {
            get;set;
        }

        public string Age
        {
            get;set;
        }
        public string Server
        {
            get;set;
        }
        public string AcceptRanges
        {
            get;set;
        }
        public string Vary
        {
            get;set;
        }

        public string Allow
        {
            get;set;
        }
        public string Location
        {
            get;set;
        }
        public string ContentBase 
        {
            get;set; 
        }
        public string ContentEncoding
        {
            get;set;
        }
        public string ContentLanguage
        {
            get;set;
            
        }
        /// <summary>
        /// The length is kept as text, not as a number.
        /// </summary>
        public string ContentLength
        {
            get;set; 
        }
        public string ContentLocation
        {
            get;set;
        }
        public string ContentMd5
        {
            get;set;
        }
        public string ContentRange
        {
            get;set;
        }
        public string ContentType
        {
            get;set;
        }
        public string Etag
        {
            get;set;
        }
        public string Expires
        {
            get;set;
        }
        public string LastModified
        {
            get;set;
        }
        /// <summary>
        /// HttpHeader derives only from object, so base.ToString() returns the type name, not the
        /// header text.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
