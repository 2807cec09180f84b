using System;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;

namespace Tests.Data
{
    /// <summary>
    /// A database file made from the shipped script (Exam.sql beside the tests), in a folder of its own.
    /// </summary>
    sealed class SeedDatabase : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));

        public SeedDatabase()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>A new context on the file; the first one makes the file from the script.</summary>
        public ExamDbContext Open()
        {
            return ExamDbContext.Open(Path.Combine(folder, "exam.db"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exam.sql"));
        }

        /// <summary>The first paper with the Includes that ExamLauncher.PrepareStartup asks for.</summary>
        public static PaperSolution FirstPaper(ExamDbContext context)
        {
            return context.Solutions
                .Include(o => o.SolutionQuestiontypes.Select(p => p.QuestionType))
                .Include(o => o.SolutionQuestiontypes.Select(p => p.Subject))
                .FirstOrDefault();
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }
    }
}
