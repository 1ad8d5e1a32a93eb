using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;

namespace f36l
{
    internal class TableTypeCheckConstraintsReader : Jdlu
    {
        public TableTypeCheckConstraintsReader()
            : base(DbObjectType.UserTableType)
        {
        }

        public override string GetConstraintQuery(string condition)
        {
            if (SupportsPageCompression)
            {
                return CleanupPlainSqlQuery(@"SELECT
  schemas.name AS schema_name,
  cols.name AS column_name,
  o.name AS parent_name,
  c.name AS name,
  is_system_named,
  is_not_for_replication,
  is_disabled,
  is_not_trusted,
  definition AS check_definition
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.check_constraints AS c
  INNER JOIN sys.table_types AS o ON c.parent_object_id = o.type_table_object_id
  INNER JOIN sys.schemas AS schemas ON o.schema_id = schemas.schema_id
  LEFT JOIN sys.columns AS cols ON cols.column_id = c.parent_column_id AND cols.object_id = c.parent_object_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
ORDER BY
  schema_name, parent_name", this.Is2012Parameter, this.IsAzureParameter);
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }
    }
}
