/*
 * Checks a copy. For files, the destination must be byte-for-byte the concatenation of the sources
 * listed in p[0] with '+' separators. For example, "#\a.txt+#\b.txt" with "#\c.txt" requires c to
 * equal a followed by b. For folders, only the existence of the destination and the first source
 * is checked; contents aren't compared.
 */
using System;
using System.IO;

namespace Wellazo.Exams.Dratetra.Scores.Windows
{
    public class CopyRule : WindowRuleImplement
    {
        private string[] Files;

        private string DestFile { get; set; }

        public override bool Initliaze(params string[] p)
        {
            Files = p[0].Split(new char[] { '+' });
            DestFile = p[1];

            return true;
        }

        public override bool Score()
        {
            var dest = GetPath(DestFile);
            if (IsFileRule)
            {
                if (!System.IO.File.Exists(dest))
                {
                    Message = "文件/文件夹复制错误";
                    return false;
                }

                var destByte = 0;
                var sourceByte = 0;
                
                // After every source matches, one more destination byte is read, and it must be
                // -1. For example, sources "ab" and "c" pass against "abc" but fail against
                // "abcd".
                using (var destStream = new FileStream(dest, FileMode.Open, FileAccess.Read))
                {
                    foreach (string f in Files)
                    {
                        var path = GetPath(f);
                        if (!System.IO.File.Exists(path))
                        {
                            // A missing source fails without setting Message.
                            return false;
                        }

                        using (var sourceStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                        {
                            // The destination is read only while the source has bytes, so the
                            // next source goes on from the right place.
                            do
                            {
                                sourceByte = sourceStream.ReadByte();
                                destByte = sourceByte == -1 ? -1 : destStream.ReadByte();
                            }
                            while (sourceByte != -1 && destByte == sourceByte);
                        }
                        // The first mismatch ends the loop, leaving the remaining sources unread.
                        if (destByte != sourceByte) break;
                    }
                    if (destByte == sourceByte) destByte = destStream.ReadByte();
                }
                var result = destByte == sourceByte;
                if (destByte != sourceByte)
                {
                    Message = "文件/文件夹复制错误";
                }
                return result;

            }
            else
            {
                if (!Directory.Exists(dest) || !Directory.Exists(GetPath(Files[0])))
                {
                    Message = "文件/文件夹复制错误";
                    return false;
                }
                return true;
            }
        }
    }
}
