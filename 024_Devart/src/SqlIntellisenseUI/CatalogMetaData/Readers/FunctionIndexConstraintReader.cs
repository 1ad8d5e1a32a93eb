using System.Collections.Generic;

using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SqlIntellisenseUI.CatalogMetaData.Readers
{
    internal class FunctionIndexConstraintReader : IndexConstraintReader
    {
        public FunctionIndexConstraintReader() : base(DbObjectType.TableValuedFunction, "FunctionIndexConstraints", false, false) { }

        public override string GetQuery(string backupDbName)
        {
            var azureQuery =
@"
SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(k.type) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS BIT) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , st.no_recompute AS is_statistic_no_recompute
  , i.allow_row_locks
  , i.allow_page_locks
  , i.type AS index_type
  , null AS is_system
#if(is_2008)#
  , i.filter_definition
#else#
  , null AS filter_definition
#endif#
FROM sys.objects AS t
INNER JOIN sys.indexes AS i
  ON (i.index_id > '0'
  AND i.is_hypothetical = 0)
  AND (i.object_id = t.object_id)
LEFT JOIN sys.objects AS o
  ON i.object_id = o.object_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.stats AS st
  ON st.stats_id = i.index_id
  AND st.object_id = i.object_id
LEFT JOIN sys.key_constraints AS k
  ON k.parent_object_id = i.object_id
  AND k.unique_index_id = i.index_id
WHERE o.type IN ('FN', 'IF', 'TF', 'AF', 'FS', 'FT')
AND i.index_id > 0
AND i.is_hypothetical = 0
ORDER BY schema_name, parent_name, i.name";

            var withoutAzureQuery =
@"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , i.name
  , RTRIM(k.type) AS type
  , CAST(COALESCE(k.is_system_named, 0) AS BIT) AS is_system_named
  , i.is_disabled
  , i.is_unique
  , i.is_unique_constraint
  , i.is_padded
  , i.fill_factor
  , i.ignore_dup_key
  , st.no_recompute AS is_statistic_no_recompute
  , i.allow_row_locks
  , i.allow_page_locks
  , i.type AS index_type
#if(is_2008)#
  , i.filter_definition
#else#
  , null AS filter_definition
#endif#
#if(is_2012)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.objects AS t
INNER JOIN sys.indexes AS i
  ON (i.index_id > '0'
  AND i.is_hypothetical = 0)
  AND (i.object_id = t.object_id)
LEFT JOIN sys.objects AS o
  ON i.object_id = o.object_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.stats AS st
  ON st.stats_id = i.index_id
  AND st.object_id = i.object_id
LEFT JOIN sys.key_constraints AS k
  ON k.parent_object_id = i.object_id
  AND k.unique_index_id = i.index_id
#if(is_2012)#
LEFT JOIN sys.filetable_system_defined_objects fsd
  ON fsd.parent_object_id = k.parent_object_id
  AND fsd.object_id = k.object_id
#endif#
WHERE o.type IN ('FN', 'IF', 'TF', 'AF', 'FS', 'FT')
AND i.index_id > 0
AND i.is_hypothetical = 0
ORDER BY schema_name, parent_name, i.name";

            var query = IsAzure() ? azureQuery : withoutAzureQuery;
            
            return Format(query, new KeyValuePair<string, object>("is_2012", Is2012()), 
                new KeyValuePair<string, object>("is_2008", Is2008()));
        }

        protected override IDbObjectModel TryGetTableForIndex(string tableName, string schemaName = null)
        {
            return ((SqlParameterModel)base.TryGetTableForIndex(tableName, schemaName).Members.GetMembersOfType(DbObjectType.Parameter)[0]).DataType.Object;
        }
    }
}
