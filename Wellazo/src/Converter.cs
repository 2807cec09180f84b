namespace Wellazo
{
    /// <summary>
    /// 值类型之间的转换
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// 不经装箱把TFrom的值当作TTo取出，两者须是同一类型
        /// </summary>
        public static TTo ConvertWithOutBox<TFrom, TTo>(TFrom value)
        {
            return __refvalue(__makeref(value), TTo);
        }
    }
}
