namespace Wellazo.StateMachines
{
    /// <summary>
    /// 使状态转换的结果
    /// </summary>
    public interface IResult
    {
    }
}
