/*
 * Marks a property with a decimal precision and a scale, each held as a byte. It can be applied
 * once per property and is inherited.
 */
using System;

namespace Wellazo.Data.Entity.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class DecimalPrecisionAttribute : Attribute
    {
        public DecimalPrecisionAttribute(byte precision, byte scale)
        {
            this.Precision = precision;
            this.Scale = scale;
        }

        public byte Precision { get; set; }
        public byte Scale { get; set; }
    }
}
