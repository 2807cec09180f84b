using Xunit;

namespace Tests.Scores
{
    /// <summary>
    /// The program rules: the line after a fill-in marker, and the program's output file.
    /// </summary>
    public class ProgramGradeTests
    {
        const string Program = "Wellazo.Exams.Dratetra.Scores.Programs.ProgramGrade";

        [Fact]
        public void FillInTakesTheLineAfterTheMarker()
        {
            using (var exam = new ExamFolder())
            {
                exam.Write("prog.c", @"main()
{ int i, s = 0;
/**********found**********/
  s = 1
/**********found**********/
  for(i = 0;  i<10; i++) // 循环
    s += i;
// ******found******
  printf(""%d"", s);
}
");
                string message;
                var score = exam.Grade(Program, false, @"#B
CheckProgFill|prog.c|1|第1处错误|1|1
#F
s=0;
#N
#E
#B
CheckProgFill|prog.c|2|第2处错误|2|1
#F
while(i<10)
#N
#F
for(i=0;i<10;i++)
#N
#E
#B
CheckProgFill|prog.c|4|第3处错误|3|1
#F
printf(""%d"",s);
#N
#E", 7, out message);
                Assert.Equal(2 + 4, score);
                Assert.Equal("\r\n第1处错误", message);
            }
        }

        [Fact]
        public void ResultComparesTheOutputLineByLine()
        {
            using (var exam = new ExamFolder())
            {
                exam.Write("out.txt", "sum =   45\r\n  #Error 2\r\n").Write("out2.txt", "a b\r\nc\r\nd");
                string message;
                var score = exam.Grade(Program, false, @"#B
Result|out.txt|1|结果错误
sum = 45
#Error 2
#E
#B
Result|out2.txt|2|格式错误
|a  b\|c
|d

#E
#B
Result|out.txt|4|多余的行
sum = 45
#E", 7, out message);
                Assert.Equal(1 + 2, score);
                Assert.Equal("\r\n多余的行", message);
            }
        }
    }
}
