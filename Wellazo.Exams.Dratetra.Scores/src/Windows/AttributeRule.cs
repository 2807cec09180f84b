/*
 * Checks a file's or folder's attributes. Initliaze lets the base store the path from p[0], then
 * reads the remaining tokens as sign-letter pairs into AddAttribute and SubAttribute. Score
 * requires that the item exists, that every AddAttribute bit is set, and that no SubAttribute bit
 * is set. On failure it sets a message.
 */
using System;
using System.Linq;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class AttributeRule:SingleFileRule
    {
        FileAttributes FileAttribute{get;set;}=FileAttributes.Normal;

        FileAttributes AddAttribute{get;set;}
        FileAttributes SubAttribute { get; set; }

        public override bool Score()
        {
            var path=GetPath(File);
            FileSystemInfo f;
            if (!IsFileRule)
            {
                f = new DirectoryInfo(path);
            }
            else
            {
                f = new FileInfo(path);
            }
            // "(attrs | ~Sub) == ~Sub" holds only when attrs shares no bit with Sub. For example,
            // with Sub = Hidden, ReadOnly|Archive passes but Hidden|Archive fails. An empty
            // AddAttribute always passes its part.
            var result = f.Exists && (f.Attributes & AddAttribute) == AddAttribute && (((int)f.Attributes) | ~(int)SubAttribute) == ~(int)SubAttribute;
            if (!result)
            {
                Message = "文件/文件夹属性设置错误";
            }
            return result;
        }

        public override bool Initliaze(params string[] p)
        {
            base.Initliaze(p);
            // Tokens are joined and spaces removed. For example, "+R" and "-H" become "+R-H",
            // giving Add = ReadOnly and Sub = Hidden. Letters other than R, H, S and A map to 0
            // and change nothing. Any sign other than '+' counts as removal.
            var s = string.Concat(p.Skip(1)).Replace(" ", "");
            
            for (int i = 0; i < s.Length; i += 2)
            {
               
                var a = (System.IO.FileAttributes)0;
                switch (Char.ToUpper(s[i + 1]))
                {
                    case 'R':
                        a = System.IO.FileAttributes.ReadOnly;
                        break;
                    case 'H':
                        a = System.IO.FileAttributes.Hidden;
                        break;
                    case 'S':
                        a = System.IO.FileAttributes.System;
                        break;
                    case 'A':
                        a = System.IO.FileAttributes.Archive;
                        break;
                }
                if (s[i] == '+')
                {
                    AddAttribute |= a;
                }
                else
                {
                    SubAttribute |= a;
                }

            }
            return true;
        }     
    }
}
