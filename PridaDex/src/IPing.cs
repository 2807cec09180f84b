using Microsoft.Office.Interop.Word;

namespace PridaDex
{
    /// <summary>
    /// Word检查模块接口
    /// </summary>
    public interface IPing
    {
        /// <summary>
        /// 检查文字
        /// </summary>
        /// <returns>检查失败返回错误描述</returns>
        string TextCharacter(Microsoft.Office.Interop.Word.Document wordDoc, Appointer vApt);
    }
}
