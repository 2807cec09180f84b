/*
 * Library exception identified by an ErrorType value. Message is not stored; it is read from the
 * DescriptionAttribute text on that enum member on every request.
 */
using System;

using Wellazo.Attributes;
namespace Wellazo
{
    public class Exception : System.Exception
    {
        public enum ErrorType
        {
            [DescriptionAttribute("不能显式调用单件类的构造函数或不允许通过创建子类的实例而调用基类的构造函数。")]
            CantNewInstance = 1<<30,
            [DescriptionAttribute("不存在默认构造函数。")]
            NotExistsDefaultConstructor,
        }
        private ErrorType errorCode { get;set;}
        public Exception(ErrorType error)
        {
            this.errorCode = error;
        }
        public override string Message
        {
            get
            {
                return DescriptionAttribute.GetDescription(errorCode);
            }
        }
    }
}
