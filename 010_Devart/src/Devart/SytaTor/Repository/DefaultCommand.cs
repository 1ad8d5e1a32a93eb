/*
 * Builds the catalog query that lists default constraints on columns of user-defined table types.
 * It is meant for SQL Server 2008 and later. The DbDefaultDescriptor base, created here for the
 * UserTableType kind, reads the resulting rows.
 */
using System;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class DefaultCommand : DbDefaultDescriptor
  {
    public DefaultCommand()
: base(DbObjectType.UserTableType)    {
    }
    public override string GetQuery(string serverVersion)
    {
      // Table types are only queried from SQL Server 2008 on; older servers get
      // NotSupportedException instead of SQL.
      if (!this.IsSqlServer2008OrLater())
        throw new NotSupportedException();
      // Constraints reach their table type through type_table_object_id, the object that backs the
      // type, and reach their column by matching parent_column_id. In is_2012 non-Azure text,
      // is_system becomes 1 when a filetable system row matches and 0 otherwise; in all other text
      // it is null. The template goes to mod_sql together with the schema and parent restriction
      // fragments.
      return this.mod_sql("SELECT\r\n  schemas.name AS schema_name,\r\n  o.name AS parent_name,\r\n  c.name AS name,\r\n  c.object_id AS object_id,\r\n  c.schema_id,\r\n  c.parent_object_id,\r\n  is_system_named,\r\n  col.name AS column_name,\r\n  definition AS default_definition\r\n#if(is_2012&&!is_azure)#\r\n  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system\r\n#else#\r\n  , null AS is_system\r\n#endif#\r\nFROM sys.default_constraints AS c WITH(NOLOCK)\r\n  INNER JOIN sys.table_types AS o WITH(NOLOCK) ON c.parent_object_id = o.type_table_object_id\r\n  INNER JOIN sys.schemas AS schemas WITH(NOLOCK) ON o.schema_id = schemas.schema_id\r\n  INNER JOIN sys.columns col WITH (NOLOCK) ON col.object_id = c.parent_object_id AND col.column_id = c.parent_column_id\r\n#if(is_2012&&!is_azure)#\r\n  LEFT JOIN sys.filetable_system_defined_objects fsd WITH (NOLOCK) ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id\r\n#endif#\r\nORDER BY\r\n  schema_name, parent_name", this.SchemaRestrictionToSql(), this.ParentObjectRestrictionToSql());
    }
  }

}
