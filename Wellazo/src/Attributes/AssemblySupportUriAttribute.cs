/*
 * Assembly-level attribute that carries a support address, parsed from its string argument into a
 * Uri when the attribute is constructed; an invalid string makes the Uri constructor throw.
 */
using System;

namespace Wellazo.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblySupportUriAttribute : Attribute
    {
        public Uri Uri
        {
            get;
            set;
        }

        public AssemblySupportUriAttribute(string uri)
        {
            this.Uri = new Uri(uri);
        }
    }
}
