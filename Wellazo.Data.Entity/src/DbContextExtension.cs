/*
 * Extends an Entity Framework 6 context with access to its underlying ObjectContext, its provider
 * services, and the model builder and built model for the context. OnModelCreating applies an
 * optional convention builder, caches the builder and its built model in static dictionaries keyed
 * by context type and database name, and then adds decimal precision settings. ModelBuilder,
 * DbModel and BulkInsert read those caches, so they work only after model creation has run for
 * that type and database.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.MappingViews;
using System.Linq;
using Wellazo.Data.Entity.Attributes;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Core.Common;
using Wellazo.DesignPatterns;
using Wellazo.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.ModelConfiguration.Configuration;
 
namespace Wellazo.Data.Entity
{
    public class DbContextExtension : DbContext, IBatchDbContext
    {
        static EntriesTracker EntriesTracker = EntriesTracker.Instance();

        /// <summary>
        /// Static, so these caches are shared by every instance and thread; the concurrent
        /// dictionaries allow simultaneous lookups.
        /// </summary>
        static IDictionary<string, DbModel> _DbModel { get; set; } = new ConcurrentDictionary<string, DbModel>();
        static IDictionary<string, DbModelBuilder> _ModelBuilder { get; set; } = new ConcurrentDictionary<string, DbModelBuilder>();


        public DbContextExtension(string connectionString)
            : base(connectionString)
        {

        }

        public ObjectContext ObjectContext
        {
            get
            {
                return ((IObjectContextAdapter)this).ObjectContext;
            }
        }


        /// <summary>
        /// With the default false, disposing the context leaves the passed connection open for the
        /// caller to dispose.
        /// </summary>
        public DbContextExtension(DbConnection connection, bool contextOwnsConnection = false)
            : base(connection, contextOwnsConnection)
        {
        }


        public DbProviderServices DbProviderServices
        {
            get
            {
                // Resolves the provider services from the context's own connection.
                return DbProviderServices.GetProviderServices(Database.Connection);

            }

        }

        public DbModelBuilder ModelBuilder
        {
            get
            {
                // Throws KeyNotFoundException until OnModelCreating has run for this context type
                // and this connection's database.
                return _ModelBuilder[ModelCacheKey()];

            }
        }

        public DbModel DbModel
        {
            get
            {

                return _DbModel[ModelCacheKey()];

            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Convention building is skipped when no factory has been assigned.
            if (ConventionsFactory != null)
            {
                ConventionsFactory.BuildConvention(modelBuilder, this);
            }
            // Model builders and built models are cached per context type and database name, so
            // only the first context of a type built for a database adds entries; Add throws if
            // the key is already present.
            _ModelBuilder.Add(ModelCacheKey(), modelBuilder);

            // Reads the builder back through the ModelBuilder property, so this must run after the
            // builder is cached above or the lookup throws.
            _DbModel.Add(ModelCacheKey(), ModelBuilder.Build(Database.Connection));

            SetDecimalAttribute(modelBuilder);
        }

        private string ModelCacheKey()
        {
            // Combines the type's full name and the connection's database name, so one context
            // class used against two databases gets two cache entries.
            return GetType().FullName + "|" + Database.Connection.Database;
        }

        private void SetDecimalAttribute(DbModelBuilder builder)
        {
            // Only non-inherited DecimalPrecisionAttribute instances count; for example, Precision
            // 18 and Scale 4 map the property to decimal(18,4).
            builder.Properties<decimal>().Where(x => x.GetCustomAttributes(false).OfType<DecimalPrecisionAttribute>().Any()).Configure(c =>
            {
                var attr = c.ClrPropertyInfo.GetCustomAttributes(typeof(DecimalPrecisionAttribute), false).FirstOrDefault() as DecimalPrecisionAttribute;
                c.HasPrecision(attr.Precision, attr.Scale);
            });
            // Repeats the same rule for nullable decimals, which the decimal pass above does not
            // match.
            builder.Properties<decimal?>().Where(x => x.GetCustomAttributes(false).OfType<DecimalPrecisionAttribute>().Any()).Configure(c =>
            {
                var attr = c.ClrPropertyInfo.GetCustomAttributes(typeof(DecimalPrecisionAttribute), false).FirstOrDefault() as DecimalPrecisionAttribute;
                c.HasPrecision(attr.Precision, attr.Scale);
            });
        }

        public void BulkInsert<T>(IEnumerable<T> datas) where T : class
        {
            // Passes the cached model, so this throws KeyNotFoundException if the model has not
            // yet been created for this context.
            DbContextHelper.BulkInsert(this, datas, DbModel);
        }

        /// <summary>
        /// Returns the count of state entries that SaveChanges wrote.
        /// </summary>
        public int SaveChangesOverContext()
        {
            return SaveChanges();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Read during OnModelCreating, so it affects only models created after it is set.
        /// </summary>
        public static IConventionsBuilder ConventionsFactory { get; set; }
    }
}
