namespace Wellazo.Text
{
    using System;
    using Wellazo.Attributes;

    /// <summary>
    /// 以字符串形式表示的枚举值，字符串为枚举值的描述
    /// </summary>
    public struct String<T> where T : struct
    {
        public String(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }

        public static implicit operator String<T>(T value)
        {
            return new String<T>(value);
        }

        public override string ToString()
        {
            return DescriptionAttribute.GetDescription((Enum)(object)Value);
        }
    }
}
