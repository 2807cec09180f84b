namespace Wellazo.Exams.DataAccess.Contexts
{
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;
    using System.IO;

    /// <summary>
    /// 题库
    /// </summary>
    public class ExamDbContext : DbContext
    {
        static ExamDbContext()
        {
            // With a null initializer EF neither creates nor checks the schema; the script builds
            // the tables.
            Database.SetInitializer<ExamDbContext>(null);
        }

        /// <summary>
        /// true makes the context own the connection and dispose it with itself.
        /// </summary>
        public ExamDbContext(DbConnection connection)
            : base(connection, true)
        {
        }

        /// <summary>
        /// 打开数据库文件；文件不存在时用建库脚本生成（SQLite提供程序不能建表）
        /// </summary>
        public static ExamDbContext Open(string dbFile, string scriptFile)
        {
            var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = dbFile }.ConnectionString);
            // An existing file is used as is; the script runs only when the file is missing.
            if (!File.Exists(dbFile))
            {
                // Opening the connection creates the empty database file.
                connection.Open();
                using (var command = new SQLiteCommand(File.ReadAllText(scriptFile), connection))
                    command.ExecuteNonQuery();
                // The connection is closed again so EF opens and closes it itself.
                connection.Close();
            }
            return new ExamDbContext(connection);
        }

        public DbSet<PaperSolution> Solutions { get; set; }

        public DbSet<SetInfo> SetInfos { get; set; }

        public DbSet<ExamHistory> ExamHistory { get; set; }

        public DbSet<Question> Questions { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names stay singular, matching class names such as "Question".
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // SolutionQuestionType has no DbSet, so it is registered here explicitly.
            modelBuilder.Entity<SolutionQuestionType>();
            // A Knowledge may have no parent (a root); each node lists its children.
            modelBuilder.Entity<Knowledge>().HasOptional(k => k.Parent).WithMany(k => k.Children).HasForeignKey(k => k.ParentId);
        }
    }

    /// <summary>
    /// SQLite的EF6提供程序：Mono下要用代码配置
    /// </summary>
    public class ExamDbConfiguration : DbConfiguration
    {
        public ExamDbConfiguration()
        {
            // Both invariant names map to a factory, so either provider name in a connection setup
            // resolves.
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new FactoryResolver());
        }

        private class FactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                // SQLite connections resolve directly; any other connection goes through
                // DbProviderFactories.
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
