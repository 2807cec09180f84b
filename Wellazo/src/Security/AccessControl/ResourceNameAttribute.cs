/*
 * Marker attribute with no data, allowed only on properties and fields.
 */
using System;

namespace Wellazo.Security.AccessControl
{
    [AttributeUsage(AttributeTargets.Property|AttributeTargets.Field)]
    public class ResourceNameAttribute: Attribute
    {
        public ResourceNameAttribute()
        {}
    }
}
