using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlTableTypeDefaultValueLoader : DefaultValuesLoaderBase
  {
    public SqlTableTypeDefaultValueLoader()
      : base(DbObjectType.UserTableType)
    {
    }

    public override string GetQuery(string dbserver)
    {
      if (IsSql2008Compatible())
      {
        return PrepareQuery(@"SELECT
  schemas.name AS schema_name,
  o.name AS parent_name,
  c.name AS name,
  c.object_id AS object_id,
  c.schema_id,
  c.parent_object_id,
  is_system_named,
  col.name AS column_name,
  definition AS default_definition
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#else#
  , null AS is_system
#endif#
FROM sys.default_constraints AS c
  INNER JOIN sys.table_types AS o ON c.parent_object_id = o.type_table_object_id
  INNER JOIN sys.schemas AS schemas ON o.schema_id = schemas.schema_id
  INNER JOIN sys.columns col ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id
#endif#
ORDER BY
  schema_name, parent_name", new[] { Sql2012Condition(), AzureCondition() });
      }

      throw new NotSupportedException();
    }
  }
}
