/*
 * Abstract bases for web responses and content creators. Subclasses supply Body and the typed Get,
 * and only the class hierarchy may set Header.
 */
namespace Wellazo.Web
{
    public abstract class WebResponse:IWebResponse
    {
        public virtual IHttpHeader Header
        {
            get;
            protected set;
        }


        public abstract string Body
        {
            get;
        }
    }

    public abstract class JsonWebContentCreator : IWebContentCreator
    {
        public abstract T Get<T>(IWebResponse response);
        public object Get(IWebResponse response)
        {
            return null;
        }
    }
}
