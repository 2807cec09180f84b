using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Linq;
using Wellazo.Data;
using Wellazo.Data.Entity;
using Wellazo.Data.Entity.Core;
using Wellazo.Exams.DataAccess;
using Xunit;

namespace Tests.Data
{
    /// <summary>The data helpers of the libraries that run on the program's context.</summary>
    public class EntityHelperTests
    {
        [Fact]
        public void LoadProperty_LoadsANavigationLeftUnloaded()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                context.Configuration.LazyLoadingEnabled = false;
                var question = context.Questions.First();
                Assert.Null(question.Note);

                context.LoadProperty(question, q => q.Note);
                Assert.Equal(question.NoteId, question.Note.Id);
            }
        }

        [Fact]
        public void ClrType_GivesTheClassOfEachEntityTypeOfTheModel()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                var types = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.CSpace);
                Assert.Equal(9, types.Count);
                Assert.All(types, t => Assert.Equal(typeof(Question).Namespace + "." + t.Name, t.ClrType().FullName));
            }
        }

        [Fact]
        public void Delete_RemovesTheRowsTheFilterSelects()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                int count = context.SetInfos.Count(s => s.No == 1);
                int total = context.SetInfos.Count();
                int id = 12;

                Assert.Equal(count, context.Delete<SetInfo>(s => s.No == 1));
                Assert.Equal(total - count, context.SetInfos.Count());
                Assert.Equal(1, context.Delete<SetInfo>(s => s.Id == id));
            }
        }

        [Fact]
        public void FillDataSet_FillsFromAParameterisedCommandOnTheContextsConnection()
        {
            using (var db = new SeedDatabase())
            using (var context = db.Open())
            {
                var command = context.Database.Connection.CreateCommand();
                command.CommandText = "SELECT \"Name\" FROM \"QuestionType\" WHERE \"OldCode\" = @code";
                command.AddParamter("@code", "11");
                var set = new SQLiteDataAdapter((SQLiteCommand)command).FillDataSet();
                Assert.Equal("字处理题", Assert.Single(set.Tables[0].Rows.Cast<System.Data.DataRow>())["Name"]);
            }
        }
    }
}
