/*
 * Reads the CLR type that Entity Framework stores as a metadata annotation on an entity type.
 */
using System;
using System.Data.Entity.Core.Metadata.Edm;

namespace Wellazo.Data.Entity.Core
{
    public static class EntityFrameworkHelper
    {
        public static Type ClrType(this EntityType entityType, string metakey = "http://schemas.microsoft.com/ado/2013/11/edm/customannotation:ClrType")
        {
            // Returns null when the stored value is not a Type.
            return entityType.MetadataProperties[metakey].Value as Type;
        }
    }
}
