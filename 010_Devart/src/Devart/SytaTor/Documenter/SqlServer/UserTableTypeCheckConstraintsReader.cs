/*
 * Supplies the query that lists check constraints on user-defined table types. Each row carries
 * the schema, the table type name, the constrained column and the constraint definition, ordered
 * by schema and type name. CheckConstraintsReaderBase is given DbObjectType.UserTableType and
 * handles the rows.
 */
using System;

namespace Devart.SytaTor.Documenter.SqlServer
{
  internal class UserTableTypeCheckConstraintsReader : CheckConstraintsReaderBase
  {
    public UserTableTypeCheckConstraintsReader()
      : base(Devart.SytaTor.DbObjectType.UserTableType)
    {
    }

    public override string GetQuery(string contextDB)
    {
      // Table types are found through sys.table_types.type_table_object_id. The is_system flag is
      // computed from filetable system objects only when both is_2012 and not is_azure hold;
      // otherwise it is returned as null. The column list stays the same either way.
      if (this.IsSql2008())
        return this.ApplyTemplate("SELECT\r\n  schemas.name AS schema_name,\r\n  cols.name AS column_name,\r\n  o.name AS parent_name,\r\n  c.name AS name,\r\n  is_system_named,\r\n  is_not_for_replication,\r\n  is_disabled,\r\n  is_not_trusted,\r\n  definition AS check_definition\r\n#if(is_2012&&!is_azure)#\r\n  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system\r\n#else#\r\n  , null AS is_system\r\n#endif#\r\nFROM sys.check_constraints AS c WITH(NOLOCK)\r\n  INNER JOIN sys.table_types AS o WITH(NOLOCK) ON c.parent_object_id = o.type_table_object_id\r\n  INNER JOIN sys.schemas AS schemas WITH(NOLOCK) ON o.schema_id = schemas.schema_id\r\n  LEFT JOIN sys.columns AS cols WITH (NOLOCK) ON cols.column_id = c.parent_column_id AND cols.object_id = c.parent_object_id\r\n#if(is_2012&&!is_azure)#\r\n  LEFT JOIN sys.filetable_system_defined_objects fsd WITH (NOLOCK) ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id\r\n#endif#\r\nORDER BY\r\n  schema_name, parent_name", this.Sql2012Parameter(), this.AzureParameter());
      // Any server that fails the 2008 check has no query for this reader, so calling GetQuery
      // there always throws.
      throw new NotSupportedException();
    }
  }
}
