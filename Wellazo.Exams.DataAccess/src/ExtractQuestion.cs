namespace Wellazo.Exams.DataAccess
{
    using System;
    using System.Linq;
    using Wellazo.Collections;

    /// <summary>
    /// 按试卷方案抽题
    /// </summary>
    public static class ExtractQuestion
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 从题库中随机抽取一套题，按方案的题型顺序各取Count道题并按题型编号；count返回所抽的套号
        /// </summary>
        public static GroupDictionary<QuestionType, Question> Extract(PaperSolution solution, out int count)
        {
            var plans = solution.SolutionQuestiontypes.OrderBy(s => s.Order).ToList();
            var setNos = plans.SelectMany(s => s.QuestionType.Questions)
                .SelectMany(q => q.SetInfos).Select(s => s.No).Distinct().OrderBy(n => n).ToList();
            // One set number is drawn from the sets of all planned question types, across
            // subjects. It is 0 when no question has a set, and then questions are not filtered by
            // set.
            count = setNos.Count > 0 ? setNos[random.Next(setNos.Count)] : 0;
            var setNo = count;

            var result = new GroupDictionary<QuestionType, Question>();
            foreach (var plan in plans)
            {
                var questions = plan.QuestionType.Questions.Where(q => q.SubjectId == plan.SubjectId);
                if (setNos.Count > 0)
                    questions = questions.Where(q => q.SetInfos.Any(s => s.No == setNo));
                var no = 0;
                foreach (var question in questions.Take(plan.Count))
                {
                    // Numbers restart at 1 for each question type. A type with fewer matches than
                    // Count gives fewer questions.
                    question.QuestionNo = ++no;
                    result.Add(plan.QuestionType, question);
                }
            }
            return result;
        }
    }
}
