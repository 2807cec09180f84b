namespace Wellazo
{
    /// <summary>
    /// 数值类型标记
    /// </summary>
    public interface INumberic
    {
    }
}
