namespace Wellazo.Exams.DataAccess
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using Wellazo.Collections.Trees;
    using Wellazo.Exams.DataAccess.Contexts;

    /// <summary>
    /// 知识点，按科目组成树
    /// </summary>
    public class Knowledge
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SourceCode { get; set; }
        public int SubjectId { get; set; }
        public virtual Subject Subject { get; set; }
        public int? ParentId { get; set; }
        public virtual Knowledge Parent { get; set; }
        public virtual ICollection<Knowledge> Children { get; set; }
        public virtual ICollection<Question> Questions { get; set; }
        /// <summary>
        /// 已练习的题目数量
        /// </summary>
        public int ExcisedCount { get; set; }
        /// <summary>
        /// 答错的题目数量
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// 本知识点及其下级的选择题
        /// </summary>
        [NotMapped]
        public IEnumerable<Question> TotalChoiceQuestions
        {
            // Recurses through Children and drops operation-type questions. Questions and Children
            // must be non-null on every descendant, or Where and SelectMany throw.
            get { return Questions.Where(q => !q.QuestionType.IsOperationType).Concat(Children.SelectMany(c => c.TotalChoiceQuestions)); }
        }

        /// <summary>
        /// 本知识点及其下级的选择题数量
        /// </summary>
        [NotMapped]
        public int TotalCount
        {
            // Walks the whole subtree again on every read.
            get { return TotalChoiceQuestions.Count(); }
        }

        /// <summary>
        /// 本知识点及其下级已练习的题目数量
        /// </summary>
        [NotMapped]
        public int TotalExcisedCount
        {
            get { return ExcisedCount + Children.Sum(c => c.TotalExcisedCount); }
        }

        /// <summary>
        /// 试卷方案所含科目的知识点树，每个科目一棵
        /// </summary>
        public static IDictionary<Subject, ITree<TreeNode<Knowledge>>> KnowledgeTree(ExamDbContext context, PaperSolution solution)
        {
            var result = new Dictionary<Subject, ITree<TreeNode<Knowledge>>>();
            foreach (var subject in solution.SolutionQuestiontypes.Select(s => s.Subject).Distinct())
            {
                // The root is a made-up, unsaved node named after the subject. Its lists start
                // empty so that subtree totals read through it work.
                var root = new TreeNode<Knowledge> { Value = new Knowledge { Name = subject.Name, Children = new List<Knowledge>(), Questions = new List<Question>() } };
                // Only this subject's knowledge is loaded. Keys are entity instances, so each
                // Parent must resolve to the same tracked instance.
                var nodes = context.Set<Knowledge>().Where(k => k.SubjectId == subject.Id).ToList()
                    .ToDictionary(k => k, k => new TreeNode<Knowledge> { Value = k });
                foreach (var pair in nodes)
                {
                    // Top-level points are hung under the root both in the node tree and in the
                    // root's Children.
                    if (pair.Key.Parent == null)
                    {
                        pair.Value.Parent = root;
                        root.Value.Children.Add(pair.Key);
                    }
                    else
                        pair.Value.Parent = nodes[pair.Key.Parent];
                }
                result.Add(subject, new Tree<TreeNode<Knowledge>>(root));
            }
            return result;
        }
    }
}
