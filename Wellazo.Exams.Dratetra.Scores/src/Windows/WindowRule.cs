/*
 * Parses one command line of the form "[*]CMD args weight" and delegates the check to an
 * implementation held in Implement. Runs of spaces are handled with TrimMultiChar before splitting
 * on ' '. A leading '*' sets IsFileRule for the commands that pass it on. The last token must be
 * the integer weight. Score is all-or-nothing: Weight when the implementation passes, else 0.
 */
using System;
using System.Linq;
using Wellazo.DesignPatterns;
using Wellazo.Text;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    /// <summary>
    /// windows考试软件-性能式操作题的评分规则，需要转换
    /// </summary>
    public class WindowRule : Rule,IBridge<WindowRuleImplement>
    {
        public WindowRuleImplement Implement{get;set;}
        
        public override bool Initliaze(string content)
        {         
            content = StringHelper.TrimMultiChar(content.Trim(), ' ');
            // For example, "*MD #\new.txt 5" gives r true, subcommand "MD" and c = ["*MD",
            // "#\new.txt", "5"].
            var r = content.IndexOf("*") == 0;
            var c = content.Split(new char[] { ' ' });
          
            var subcommand = r ? c[0].Substring(1) : c[0];
            
            // A lone token has no room for a weight, so the line is rejected.
            if (c.Length == 1)
            {
                return false;
            }
            
            int w;
            // Weight is assigned before the command is checked, so it stays set even when a later
            // test returns false.
            if (Int32.TryParse(c[c.Length - 1], out w))
            {
                Weight = w;
            }
            else
            {
                return false;
            }

            switch (subcommand.ToUpper())
            {
                case "MD":
                    if (c.Length != 3) return false;
                    Implement = new NewRule { BasePath = BasePath,IsFileRule=r };
                    return Implement.Initliaze(new string[] { c[1] });
                    
                // DEL and RECYCLED always check a file, and RD always checks a folder, whatever
                // the '*' prefix says.
                case "DEL":
                case "RECYCLED":                    
                    if (c.Length != 3) return false;
                    Implement = new DelRule { BasePath = BasePath, IsFileRule =true};
                    return Implement.Initliaze(new string[] { c[1] });
                    
                // MOVE and REN share MoveRule, taking the source and destination tokens.
                case "MOVE":

                case "REN":
                   
                    if (c.Length != 4) return false;
                    Implement = new MoveRule { BasePath = BasePath,IsFileRule=r };
                    return Implement.Initliaze(new string[] { c[1], c[2] });
      
                case "COPY":
                 
                    if (c.Length != 4) return false;
                    Implement = new CopyRule { BasePath = BasePath, IsFileRule =r};
                    return Implement.Initliaze(new string[] { c[1], c[2] });
                  
                case "ATTRIB":
                    if (c.Length < 4) return false;
                   
                    Implement = new AttributeRule {BasePath = BasePath, IsFileRule =r};
                
                    // Every token between the command and the weight is passed on. For example,
                    // "ATTRIB #\a.txt +R -H 3" passes ["#\a.txt", "+R", "-H"].
                    return Implement.Initliaze(c.Skip(1).Take(c.Length - 2).ToArray());
                   
                case "RD":
                    if (c.Length != 3) return false;
                    Implement = new DelRule { BasePath = BasePath,IsFileRule=false};
                    return Implement.Initliaze(new string[] { c[1] });
                   
                case "FILECONTENT":
                    if (c.Length != 4) return false;
                    // IsFileRule stays at its default here; ContentRule doesn't read it.
                    Implement = new ContentRule { BasePath = BasePath };
                    
                    return Implement.Initliaze(new string[] { c[1], c[2] });
                   
                default:
                    // The line is rejected here only when the first token lacks '^' and there
                    // aren't exactly two tokens. After the first character is dropped, "|*"
                    // becomes "|" and the token must split into exactly two parts. For example,
                    // "^#\a.lnk|*#\b 2" gives ["#\a.lnk", "#\b"]. The LinkRule result isn't
                    // checked; true is returned.
                    if (c[0][0] != '^' && c.Length != 2)
                    {
                        return false;
                    }
                    var s = c[0].Substring(1).Replace("|*", "|").Split(new char[] { '|' });
                    if (s.Length != 2)
                    {
                        return false;
                    }
                    Implement = new LinkRule{BasePath=BasePath};
                    Implement.Initliaze(s);
                    return true;
            }
        }

        public override int Score()
        {
            int score=(Implement!=null && Implement.Score())?Weight:0;
            // The implementation's Message is copied up. Implementations only set it on failure,
            // so it is null after a pass.
            Message = Implement.Message;
            return score;
        }
    }
}
