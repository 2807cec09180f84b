/*
 * Grades a programming question from a rule script made of blocks. A block starts at a line
 * containing "#B" and ends at a line that is exactly "#E"; lines outside blocks are dropped. Each
 * block becomes a ProgramRule (code fill-in check) or a ResultRule (output check). It gets
 * BasePath set to ExamPath, is initialised with the block text, and is scored. Earned points,
 * weights and the hints of rules that kept a message are summed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Programs
{
    public class ProgramGrade:IScore
    {
        #region IScore 成员

        public string ExamPath{get;set;}

        public decimal Score(string rule, decimal totalscore, out string message)
        {
            var rules = new List<string>();
            using (var reader = new StringReader(rule))
            {
                var stack = new Stack<string>();
                var line = reader.ReadLine();
                bool canAppend = false;
                while (line != null)
                {
                    string trimmedLine = line.Trim();
                    // The flag is set before the push test below. Because of that, the "#B" line
                    // itself is pushed and starts the block, which ProgramRule.Initliaze relies
                    // on. The "#E" line is never pushed.
                    if (trimmedLine.IndexOf("#B") >= 0)
                    {
                        canAppend = true;
                    }
                    if (trimmedLine == "#E")
                    {
                        string rulecontent = "";
                        // Popping prepends each line, which undoes the stack's reversed order. The
                        // lines come out in script order, each followed by "\r\n".
                        while (stack.Count > 0)
                        {
                            rulecontent = stack.Pop() + "\r\n" + rulecontent;
                        }
                        rules.Add(rulecontent);
                        canAppend = false;
                    }
                    else if (canAppend)
                    {
                        stack.Push(trimmedLine);
                    }

                    line = reader.ReadLine();
                }
            }

            int score = 0, totalweight = 0;
            string message1 = "";
            foreach (var r in rules)
            {

                IRule subRule;
                // Both sides are lower-cased, so the match ignores case. The test is "> 0", so a
                // match at the very first character does not count.
                if (r.ToLower().IndexOf("CheckProgFill".ToLower()) > 0)
                {
                    subRule = new ProgramRule { BasePath = ExamPath };
                }
                else
                {
                    subRule = new ResultRule { BasePath = ExamPath };
                }

                subRule.Initliaze(r);
                // Both rule types return either their full Weight or 0.
                score += subRule.Score();
                totalweight += subRule.Weight;

                // A rule clears Message to null when it earns its weight. Only rules that failed
                // or never loaded add a hint line.
                if (subRule.Message!=null)
                {
                    message1 += "\r\n" + subRule.Message;
                }
            }
            message = message1;
            // Same scaling as the other graders, e.g. total 20, earned 6 of 8 gives 15; zero total
            // weight scores 0.
            if (totalweight == 0)
            {
                return 0;
            }
            return (totalscore * score) / (decimal)totalweight;
        }

        #endregion
    }
}
