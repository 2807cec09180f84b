/*
 * Base for checks on one file or folder. Initliaze stores the first parameter as File, and the
 * subclasses that read further parameters call it first.
 */
using Wellazo.DesignPatterns;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    /// <summary>
    /// 针对当个文件或文件夹设置规则
    /// </summary>
    public abstract class SingleFileRule : WindowRuleImplement
    {
        /// <summary>
        /// 获取或设置要评分的文件名.
        /// </summary>
        public string File{get;protected set;}

        public override bool Initliaze(params string[] p)
        {
            File = p[0];
            return true;
        }
       
    }
}
