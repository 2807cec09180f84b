/*
 * Base for the text-defined sub-rules. A caller sets BasePath, calls Initliaze with the rule text
 * to fill File, Weight, Message and Body, and then calls Score for points toward Weight. Only
 * subclasses can assign those members.
 */
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores
{
    public abstract class Rule : IRule
    {
        #region IRule 成员

        public string BasePath { get; set; }//考生答案文件所在目录
        public string Body { get; protected set; }//规则体 
        public string Message { get; protected set; }
        public int Weight { get; protected set; }
        /// <summary>
        /// 获取或设置要匹配的文件
        /// </summary>
        public string File { get; protected set; }
        public abstract bool Initliaze(string content);
        public abstract int Score();
        #endregion

    }
}
