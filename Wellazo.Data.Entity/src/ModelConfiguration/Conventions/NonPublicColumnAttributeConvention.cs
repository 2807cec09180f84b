/*
 * Makes Entity Framework map non-public instance properties that carry a Column attribute, which
 * it skips by default. The constructor registers a type convention: its filter collects those
 * properties for each type, and its action adds each one to the model.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Reflection;
namespace Wellazo.Data.Entity.ModelConfiguration.Conventions
{
    public sealed class NonPublicColumnAttributeConvention : Convention
    {
        public NonPublicColumnAttributeConvention()
        {
            Types()
              .Having(NonPublicProperties)
              .Configure((config, properties) =>
              {
                  foreach (var propInfo in properties)
                      config.Property(propInfo);
              });
        }

        private IEnumerable<PropertyInfo> NonPublicProperties(System.Type type)
        {
            // Public properties are left out by the binding flags. The attribute must be declared
            // on the property itself.
            var array = type
                .GetProperties(
                    BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.SetProperty |
                    BindingFlags.NonPublic)
                .Where(
                    propInfo =>
                        propInfo
                            .GetCustomAttributes(typeof (ColumnAttribute), false)
                            .Length > 0)
                .ToArray();

            // Returning null instead of an empty array makes Having exclude the type. Configure
            // then runs only for types with at least one matching property.
            return array.Length == 0 ? null : array;
        }
    }
}
