using System.IO;
using Xunit;

namespace Tests.Scores
{
    /// <summary>
    /// The file-operation commands. Weights are powers of two and the total is their sum, so the
    /// score tells exactly which rules passed.
    /// </summary>
    public class WindowsGradeTests
    {
        const string Windows = "Wellazo.Exams.Dratetra.Scores.Windows.WindowsGrade";

        [Fact]
        public void MdDelAndRdCheckWhatIsLeft()
        {
            using (var exam = new ExamFolder("made", "keptdir"))
            {
                exam.Write("new.txt", "").Write("kept.txt", "");
                string message;
                // Passing rules are made (1), new.txt (4), gone.txt absent (8) and gonedir absent
                // (32), so 1 + 4 + 8 + 32 = 45. The weightless MD line and the two-path RD add
                // nothing.
                var score = exam.Grade(Windows, false, @"MD #\made 1
MD #\missing 2
*MD #\new.txt 4
DEL #\gone.txt 8
DEL #\kept.txt 16
RD #\gonedir 32
RD #\keptdir 64
MD #\made
RD #\a #\b 128", 127, out message);
                Assert.Equal(1 + 4 + 8 + 32, score);
                Assert.Contains("创建文件/文件夹错误", message);
                Assert.Contains("删除文件错误", message);
            }
        }

        [Fact]
        public void MoveAndRenNeedTheSourceGone()
        {
            using (var exam = new ExamFolder("newname", "sub"))
            {
                exam.Write("moved.txt", "").Write("stay.txt", "").Write("stay2.txt", "").Write(@"sub/a.txt", "");
                string message;
                // A move or rename passes only when the source is gone and the target exists.
                // stay.txt is still there (2), and absent.txt was never made (8).
                var score = exam.Grade(Windows, false, @"*MOVE #\src.txt #\moved.txt 1
*MOVE #\stay.txt #\stay2.txt 2
REN #\oldname #\newname 4
*REN #\old.txt #\absent.txt 8
*MOVE #\a.txt #\sub\a.txt 16", 31, out message);
                Assert.Equal(1 + 4 + 16, score);
            }
        }

        [Fact]
        public void CopyComparesBytesOfTheJoinedSources()
        {
            using (var exam = new ExamFolder("srcdir", "dstdir"))
            {
                exam.Write("a.txt", "A").Write("b.txt", "BB").Write("c.txt", "C")
                    .Write("copy.txt", "A").Write("long.txt", "AX").Write("ab.txt", "ABB").Write("zc.txt", "ZC");
                string message;
                // Copies compare bytes. "A" ≠ "AX" fails 2, "A" + "C" ≠ "ZC" fails 8, and "BB" ≠
                // "A" fails 32.
                var score = exam.Grade(Windows, false, @"*COPY #\a.txt #\copy.txt 1
*COPY #\a.txt #\long.txt 2
*COPY #\a.txt+#\b.txt #\ab.txt 4
*COPY #\a.txt+#\c.txt #\zc.txt 8
COPY #\srcdir #\dstdir 16
*COPY #\b.txt #\copy.txt 32", 63, out message);
                Assert.Equal(1 + 4 + 16, score);
            }
        }

        [Fact]
        public void AttribChecksSetAndClearedFlags()
        {
            using (var exam = new ExamFolder())
            {
                exam.Write("ro.txt", "").Write("rw.txt", "");
                File.SetAttributes(exam["ro.txt"], FileAttributes.ReadOnly);
                string message;
                // ro.txt is read-only and not hidden (1), and rw.txt is not read-only (4). The
                // other two rules contradict the file's attributes.
                var score = exam.Grade(Windows, false, @"*ATTRIB #\ro.txt +R -H 1
*ATTRIB #\rw.txt +R 2
*ATTRIB #\rw.txt -R 4
*ATTRIB #\ro.txt -R 8", 15, out message);
                Assert.Equal(1 + 4, score);
                Assert.Contains("文件/文件夹属性设置错误", message);
            }
        }

        [Fact]
        public void FileContentSearchesTheWholeFile()
        {
            using (var exam = new ExamFolder())
            {
                exam.Write("one.txt", "first\r\nhello world").Write("gbk.txt", "考试内容")
                    .Write("utf8.txt", "考试内容", "utf-8").Write("empty.txt", "");
                string message;
                // ^P matches a CRLF line break. Both gb2312 and UTF-8 text are found, and the
                // empty file fails.
                var score = exam.Grade(Windows, false, @"FILECONTENT #\one.txt hello 1
FILECONTENT #\one.txt first^Phello 2
FILECONTENT #\gbk.txt 考试 4
FILECONTENT #\utf8.txt 考试 8
FILECONTENT #\empty.txt x 16
FILECONTENT #\one.txt absent 32", 63, out message);
                Assert.Equal(1 + 2 + 4 + 8, score);
                Assert.Contains("文件内容错误", message);
            }
        }
    }
}
