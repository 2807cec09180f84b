namespace Wellazo.Exams.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;

    /// <summary>
    /// 试卷方案
    /// </summary>
    public class PaperSolution
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SubjectCode { get; set; }
        /// <summary>
        /// 考试时长（秒）
        /// </summary>
        public int ExamTimeSpan { get; set; }
        public string StudentExamNo { get; set; }
        public Guid ProductId { get; set; }
        /// <summary>
        /// Virtual navigation properties let EF load the related rows lazily.
        /// </summary>
        public virtual ICollection<SolutionQuestionType> SolutionQuestiontypes { get; set; }
    }

    /// <summary>
    /// 试卷方案中的一种题型
    /// </summary>
    public class SolutionQuestionType
    {
        public int Id { get; set; }
        /// <summary>
        /// The name PaperSolutionId makes this the foreign key to PaperSolution by convention.
        /// </summary>
        public int PaperSolutionId { get; set; }
        /// <summary>
        /// Non-nullable int keys make these relationships required by convention.
        /// </summary>
        public int QuestionTypeId { get; set; }
        public virtual QuestionType QuestionType { get; set; }
        public int SubjectId { get; set; }
        public virtual Subject Subject { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// 每份试卷抽取的题目数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 题库中该题型的题目总数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 每题分值
        /// </summary>
        public float Score { get; set; }
    }

    /// <summary>
    /// 题型
    /// </summary>
    public class QuestionType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsOperationType { get; set; }
        public string ExamStartButtomText { get; set; }
        public string ExeFileName { get; set; }
        public string OldCode { get; set; }
        public int Difficulty { get; set; }
        public bool DifferentBySubjet { get; set; }
        /// <summary>
        /// 评分类的类型名，交给ScoreFactory
        /// </summary>
        public string ScoreType { get; set; }
        public bool WrapperType { get; set; }
        public virtual ICollection<Question> Questions { get; set; }
    }

    /// <summary>
    /// 科目
    /// </summary>
    public class Subject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<Knowledge> Knowledges { get; set; }
    }

    /// <summary>
    /// 试题
    /// </summary>
    public class Question
    {
        public int Id { get; set; }
        /// <summary>
        /// QuestionTypeId and SubjectId are foreign keys to their navigations by convention.
        /// </summary>
        public int QuestionTypeId { get; set; }
        public virtual QuestionType QuestionType { get; set; }
        public int SubjectId { get; set; }
        public virtual Subject Subject { get; set; }
        /// <summary>
        /// KnowledgeId and NoteId are non-nullable, so every question needs a Knowledge row and a
        /// Note row.
        /// </summary>
        public int KnowledgeId { get; set; }
        public virtual Knowledge Knowledge { get; set; }
        public int NoteId { get; set; }
        public virtual Note Note { get; set; }
        public string SourceNo { get; set; }
        public string Title { get; set; }
        public string Analyse { get; set; }
        public string Answer { get; set; }
        public string StudentAnswer { get; set; }
        /// <summary>
        /// 素材附件（zip）
        /// </summary>
        public byte[] SourceAttach { get; set; }
        /// <summary>
        /// 答案附件（zip）
        /// </summary>
        public byte[] AnswerAttach { get; set; }
        /// <summary>
        /// 解压到考生文件夹的素材文件
        /// </summary>
        [NotMapped]
        public string[] FileNames { get; set; }
        /// <summary>
        /// These fields have no NotMapped, so practice progress is stored in the question row
        /// itself.
        /// </summary>
        public int QuestionNo { get; set; }
        public bool IsDone { get; set; }
        public bool IsMarked { get; set; }
        public bool Collected { get; set; }
        public int ExtractionTimes { get; set; }
        public int ErrorTimes { get; set; }
        public decimal Score { get; set; }
        public decimal GradeScore { get; set; }
        /// <summary>
        /// A non-nullable DateTime column always holds a value, even for questions never answered.
        /// </summary>
        public DateTime LastDateTime { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// One question can belong to several sets through SetInfo rows.
        /// </summary>
        public virtual ICollection<SetInfo> SetInfos { get; set; }
    }

    /// <summary>
    /// 笔记
    /// </summary>
    public class Note
    {
        public int Id { get; set; }
        public string Content { get; set; }
        public DateTime CreateDate { get; set; }
        public int Times { get; set; }
    }

    /// <summary>
    /// 套题：同一套号的试题
    /// </summary>
    public class SetInfo
    {
        public int Id { get; set; }
        /// <summary>
        /// Several rows share one No; together they form one set.
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// QuestionId is the foreign key to Question by convention.
        /// </summary>
        public int QuestionId { get; set; }
        public virtual Question Question { get; set; }
    }

    /// <summary>
    /// 考试记录
    /// </summary>
    public class ExamHistory
    {
        public int Id { get; set; }
        public int ExamTimes { get; set; }
        public DateTime LastExamTime { get; set; }
        public bool VirtualExam { get; set; }
        public int SetNo { get; set; }
        public int TotalScore { get; set; }
        public int LastScore { get; set; }
    }

    /// <summary>
    /// 题型及其分值
    /// </summary>
    public class QuestionScore<T, S>
    {
        /// <summary>
        /// Both values are set only in the constructor.
        /// </summary>
        public QuestionScore(T questionType, S score)
        {
            QuestionType = questionType;
            Score = score;
        }

        public T QuestionType { get; private set; }

        public S Score { get; private set; }
    }
}
