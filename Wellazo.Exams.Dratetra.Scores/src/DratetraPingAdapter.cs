/*
 * Runs a grader whose type is only known at run time, working entirely through reflection. Score
 * creates an instance with the default constructor, sets AnsCont, TestPath and GetTotalScore,
 * calls the public instance method Ping, and reads ShowErr back as the message. A null type throws
 * before the try block. Any exception inside the try becomes the message, with a score of 0.
 */
using System;
using System.Reflection;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 无忧典型试题题库评分程序
    /// </summary>
    public class DratetraPingAdapter:IScore
    {
        private Type type
        {
            get;
            set;
        }

        public DratetraPingAdapter(Type type)
        {
            this.type = type;
        }

        #region IScore 成员

        public string ExamPath { get; set; }

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            if (type == null)
            {
                throw new System.Exception("未找到合适的评分程序");
            }

            try
            {
                var ping = type.InvokeMember(
                    null,
                    BindingFlags.CreateInstance,
                    null,
                    null,
                    null);
                type.GetProperty("AnsCont").GetSetMethod().Invoke(ping, new object[] { rule });
                type.GetProperty("TestPath").GetSetMethod().Invoke(ping, new object[] { ExamPath });
                // The decimal total is cast to int, so the fraction is dropped. For example, 7.5
                // is passed as 7.
                type.GetProperty("GetTotalScore").GetSetMethod().Invoke(ping, new object[] { (int)totalscore });
                // Convert.ToDecimal accepts whatever numeric type Ping returns.
                var result = Convert.ToDecimal(type.InvokeMember("Ping", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, ping, null));
                message = type.GetProperty("ShowErr").GetGetMethod().Invoke(ping, new object[] {}) as string;
                return result;
            }
            catch (System.Exception exp)
            {
                message = exp.Message;
                return 0.0m;
            }
        }

        #endregion
    }
}
