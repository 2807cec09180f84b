namespace PridaDex
{
    /// <summary>
    /// 元素与其数据的配对
    /// </summary>
    public class ElementPair<A, B>
    {
        public A Key { get; }
        public B Data { get; }

        public ElementPair(A key, B data)
        {
            Key = key;
            Data = data;
        }
    }
}
