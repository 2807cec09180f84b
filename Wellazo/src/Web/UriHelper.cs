/*
 * Appends an object's property values to a URI as an escaped query string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Wellazo.Text;
namespace Wellazo.Web
{
    public static class UriHelper
    {
        /// <summary>
        /// ToDictionary is called with its default, so public fields are added as well as readable
        /// properties.
        /// </summary>
        public static Uri AttachParamters(this Uri uri,object o)
        {
            // The object's properties become the query parameters.
            return CreateUri(uri, o.ToDictionary());
        }
        public static Uri AttachParamters<T>(this Uri uri, T o, Expression<Func<T,object>> expression)
        {
            // A null selector or a null source object returns null instead of a URI.
            if (expression == null || o==null)
            {
                return null;
            }
            var v = expression.Compile().Invoke(o);
            // Only the public properties of the selected value become parameters: x => new { x.Id,
            // x.Name } yields Id and Name, and fields are not included.
            return CreateUri(uri,v.GetType().GetProperties().Select(v1 => new KeyValuePair<string, object>(v1.Name, v1.GetValue(v, null))));
        }


        private static Uri CreateUri(Uri uri, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>> v)
        {
            var urlstring = uri == null ? string.Empty : uri.ToString();
            var keyValues = v.Select(k=>Uri.EscapeDataString(k.Key)+"="+Uri.EscapeDataString(k.Value == null ? string.Empty : k.Value.ToString()));
            var querystring= (urlstring.IndexOf('?') > 0 ? "&" : "?") + string.Join("&", keyValues.AsEnumerable());
            return new Uri(urlstring + querystring);
        }
    }
}
