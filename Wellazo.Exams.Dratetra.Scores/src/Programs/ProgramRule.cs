/*
 * Grades one filled-in line of program code. The rule header gives the file, the weight, a hint,
 * which marker comment to find and how many lines past it to read. The body lists accepted answers
 * between "#F" and "#N" lines. Score reads the student's file from BasePath, finds the marker
 * line, and normalises it and each answer the same way. The first equal pair earns the full
 * weight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Wellazo.Text;

namespace Wellazo.Exams.Dratetra.Scores.Programs
{
    /// <summary>
    /// 到无忧题库的程序设计题的评分规则，需要转换
    /// </summary>
    public class ProgramRule : Rule
    {
       
        /// <summary>
        /// Counted from 1 over marker lines in the file. For example, 2 selects the line governed
        /// by the second marker.
        /// </summary>
        private int SegIndexOfFile { get; set; }

        /// <summary>
        /// Lines to read past the marker. 1 gives the line right after it; 0 gives the marker line
        /// itself.
        /// </summary>
        private int LineIndexOfSeg { get; set; }

        private static string[] TwoCharSymbols = new string[] { "++", "--", "==","!=", ">=", "<=",
                                                         "+=", "-=", "*=", "/=", "%=","|=", ">>=", "<<=", 
                                                          "^=", "&=", "~=", ">>",
                                                        "<<",  "&&", "||" ,"/*","*/"};
        private static Regex Regex
        {
            get;
            set;
        }

        private static Regex RegexCPP
        {
            get;
            set;
        }

        static ProgramRule()
        {
            Regex = new Regex(@"\/(\*)+found(\*)+/");
            RegexCPP = new Regex(@"\/\/[^\*]*[\*\d ]+[Ff]ound(\*)+");
        }

        enum CharType
        {
            DightOrChar,
            Symbol,
            WhiteSpace
        }
        /// <summary>
        /// Runs lazily, so Score stops reading as soon as an answer matches. For each line
        /// containing "#F", it yields the following lines up to one containing "#N", appended with
        /// no separator. For example, "#F", "x=1;", "y=2;", "#N" yields "x=1;y=2;".
        /// </summary>
        private IEnumerable<string> AnalyseSubRules(string content)
        {
            using (var reader = new StringReader(content))
            {
                string line;
                while (null != (line = reader.ReadLine()))
                {
                    if (line.Trim().IndexOf("#F") < 0)
                    {
                        continue;
                    }
                    var sb = new StringBuilder();
                    while ((line = reader.ReadLine()).Trim().IndexOf("#N") < 0)
                    {
                        sb.Append(line);
                    }
                    yield return sb.ToString();
                }
            }
        }

        public override bool Initliaze(string content)
        {
            using (var reader = new StringReader(content))
            {
                var line = reader.ReadLine();
                if (line.IndexOf("#B") < 0) return false;
                line = reader.ReadLine();

                var sa = line.Split(new char[] { '|' });
                if (sa.Length >= 6)
                {
                    File = sa[1];
                    Message = sa[3];
                    int w, a, b;
                    if (Int32.TryParse(sa[2], out w) && Int32.TryParse(sa[4], out a) && Int32.TryParse(sa[5], out b))
                    {
                        this.Weight = w;
                        SegIndexOfFile = a;
                        LineIndexOfSeg = b;
                        Body = reader.ReadToEnd();
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the file as GB2312, counting lines that match either marker pattern. When the
        /// count reaches SegIndexOfFile, it reads LineIndexOfSeg more lines and returns the last
        /// one. It returns null when there are too few markers, or when the file ends before the
        /// offset.
        /// </summary>
        private string GetProgramText(string file)
        {
            int x = 0, y = 0;
            
            using (var reader = new StreamReader(file, Encoding.GetEncoding("gb2312")))
            {
                string result = reader.ReadLine();
                while (result != null)
                {
                    if (Regex.IsMatch(result) || RegexCPP.IsMatch(result))
                    {
                        if (++x == SegIndexOfFile)
                        {
                            while (y++ < LineIndexOfSeg)
                            {
                                result = reader.ReadLine();
                            }
                            return result;
                        }
                        
                    }
                    result = reader.ReadLine();
                }

            }
            return null;
        }

        /// <summary>
        /// A missing file, or a marker that isn't found, scores 0 and keeps the hint set by
        /// Initliaze. Both the student's line and each answer lose tabs, all spaces and a trailing
        /// "//" comment before comparison. For example, "i = i + 1;  // add" and "i=i+1;" both
        /// become "i=i+1;".
        /// </summary>
        public override int Score()
        {
            if (File==null)
            {
                Message = "找不到文件";      
                return 0;
            }
            var path = Path.Combine(BasePath, File);
            if (System.IO.File.Exists(path))
            {
                var compare = TrimSpace(GetProgramText(path));
                
                if (compare != null)
                {
                    foreach (string s in AnalyseSubRules(Body))
                    {
                        if (TrimComment(TrimSpace(s).Trim().Replace(" ", "")) == TrimComment(compare.Trim().Replace(" ", "")))
                            
                        {
                            Message = null;
                            return Weight;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The cut is made only when the last '/' in the text is directly preceded by another '/'
        /// and lies past index 1. For example, "x=1;//c" becomes "x=1;", while "a/b" is unchanged.
        /// </summary>
        private string TrimComment(string code)
        {
            var i = code.LastIndexOf('/');
            if (i > 1 && code[i - 1] == '/')
            {
                return code.Substring(0, i - 1);
            }
            return code;
        }

        /// <summary>
        /// Null passes through. Tabs become spaces before StringHelper.TrimMultiChar is applied
        /// with ' ', and the result is trimmed at both ends.
        /// </summary>
        private string TrimSpace(string t)
        {
            if (t == null) return null;
            return StringHelper.TrimMultiChar(t.Replace('\t', ' '), ' ').Trim();
        }
    }
}
