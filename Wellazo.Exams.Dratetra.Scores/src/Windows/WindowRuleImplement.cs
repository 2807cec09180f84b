/*
 * Base for the checks WindowRule builds. It holds the IsFileRule flag, the BasePath and the
 * failure Message, and resolves rule paths.
 */
using System;
using System.IO;
using Wellazo.DesignPatterns;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public abstract class WindowRuleImplement:IImplement
    {

        #region IImplement 成员

        public bool IsFileRule { get; set; }
        public string BasePath { get; set; }

        public string Message { get; set; }

        #endregion

        /// <summary>
        /// A path starting with "#\" is resolved against BasePath; any other path is returned
        /// unchanged. For example, "#\a\b.txt" with BasePath "C:\exam" gives "C:\exam\a\b.txt".
        /// </summary>
        protected string GetPath(string path)
        {
            if (path.IndexOf(@"#\") == 0)
            {
                return Path.Combine(BasePath, path.Substring(2));
            }
            return path;
        }

        #region IImplement 成员


        public abstract bool Initliaze(params string[] p);


        public abstract bool Score();

        #endregion
    }
}
