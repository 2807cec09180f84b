/*
 * Builds the grader for a question from a type name. When wrapper is true, the name is resolved
 * with Type.GetType and wrapped in DratetraPingAdapter; a name that fails to resolve still yields
 * an adapter, whose Score then throws. Otherwise the named type is created through its default
 * constructor. Any exception here returns null.
 */
using System;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class ScoreFactory:Wellazo.DesignPatterns.Singleton<ScoreFactory>
    {
        /// <summary>
        /// 评分程序的工厂方法,用于创建不同类型（vf数据库等）的评分程序
        /// </summary>
        /// <param name="type">评分程序名称，可以是无忧典型程序的评分程序的类名或自定义的类，以及在程序集后括号里定义程序类型的类名</param>
        /// <param name="wrapper">如果为true则将type根据无忧题库的评分程序的类名转化成自定义的类</param>
        /// <param name="exampath">试题目录</param>
        /// <returns>返回的评分程序，如果没有找到合适的评分程序则返回null</returns>
        public IScore Create(string type, bool wrapper, string exampath)
        {
            try
            {
                
                if (wrapper)
                {
                    // These three instances are created and immediately dropped.
                    new SolmeZa.ExcelGrading();
                    new PridaDex.WordPing();
                    new MireRel.PPTPing();
                    return new DratetraPingAdapter(System.Type.GetType(type)) { ExamPath = exampath };
                }
                else
                {
                    // "as IScore" yields null for a type that doesn't implement IScore. The next
                    // line then throws, and the catch turns that into null.
                    var s = System.Type.GetType(type).InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, null) as IScore;
                    s.ExamPath = exampath;
                    return s;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
