/*
 * Grades web and mail questions from a rule script. Lines from a "#B" line through to an exact
 * "#E" line form one block; lines outside blocks are dropped. Keywords in each block pick its
 * sub-rule type. Every sub-rule gets ExamPath as BasePath, is initialised with its block and is
 * scored. Earned points and weights are summed, and a hint is collected for each rule that fell
 * short.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Wellazo.Exams.Dratetra.Scores.IEOEs;

namespace Wellazo.Exams.Dratetra.Scores
{
    /// <summary>
    /// 基于WEB的评分器.
    /// </summary>
    public class WebGrade:IScore
    {
        
        #region IScore 成员

        /// <summary>
        /// 获取或设置考生答案所在的目录
        /// </summary>
        public string ExamPath { get; set; }

        /// <summary>
        /// 进行评分操作
        /// </summary>
        /// <param name="rule">评分规则</param>
        /// <param name="totalscore">试题总分</param>
        /// <param name="message">out参数，输出对考生的提示</param>
        /// <returns>返回得分，如果评分过程发生异常，则返回0.</returns>
        public decimal Score(string rule, decimal totalscore,out string message)
        {
            var rules = new List<string>();
            using (var reader = new StringReader(rule))
            {
                var stack=new Stack<string>();
                var line = reader.ReadLine();
                bool valid = false;
                while (line != null)
                {   
                    string trimmedLine = line.Trim();                    
                    // The flag is raised before the push test. That way the "#B" line itself opens
                    // the block text, while the "#E" line is never included. For example, "#B x",
                    // "a", "#E" yields "#B x\r\na\r\n".
                    if (trimmedLine.IndexOf("#B") >= 0)
                    {
                        valid = true;
                    }
                    if (trimmedLine == "#E")
                    {
                        string rulecontent = "";
                        // Popping prepends each line, so the stack's reversal is undone and lines
                        // keep their script order.
                        while(stack.Count>0)
                        {
                            rulecontent = stack.Pop() + "\r\n" + rulecontent;
                        }
                        rules.Add(rulecontent);
                        valid = false;
                    }
                    else if (valid)
                    {
                        stack.Push(trimmedLine);
                    }

                    line = reader.ReadLine();
                }
            }

            int score = 0 ,totalweight=0;
            string message1="";
            foreach(var r in rules)
            {
                IRule subRule = null;
                // Tests run in order and the first hit wins. Both sides are lower-cased, so case
                // is ignored. The "> 0" test ignores a keyword at the very first character.
                // "checkIEfile" and "checkIelnk" share one rule type.
                if (r.ToLower().IndexOf("checkIEfile".ToLower()) > 0)
                {
                    subRule = new IExploerOutlookExpressRule()
                    {
                        BasePath = ExamPath
                    };
                }               
                else if (r.ToLower().IndexOf("InputText".ToLower()) > 0)
                {
                        subRule = new InputTextRule()
                        {
                            BasePath = ExamPath
                        }; 
                }
                else if (r.ToLower().IndexOf("checkIelnk".ToLower()) > 0)
                {
                    subRule = new IExploerOutlookExpressRule()
                    {
                        BasePath = ExamPath
                    };
                }
                else{
                     // A block with none of the keywords falls through to EmailAddressRule.
                     subRule = new EmailAddressRule()
                    {
                        BasePath = ExamPath
                    };
                }

                // Each sub-rule is initialised with its whole block, including the "#B" line.
                subRule.Initliaze(r);
                int w=subRule.Score();
                score += w;
                totalweight+=subRule.Weight;

                // The hint is added only for a rule that earned less than its full weight, one
                // hint per line.
                if (w < subRule.Weight)
                {
                    message1 += "\r\n" + subRule.Message;
                }
            }
            message = message1;
             // Scales the earned weight to the question total, e.g. total 10, earned 3 of 4 gives
             // 7.5; a rule script with no #B...#E block gives totalweight 0 and scores 0.
             if (totalweight == 0)
             {
                 return 0;
             }
             return (totalscore * score) / (decimal)totalweight;          
         
        }
  

        #endregion
    }
}
