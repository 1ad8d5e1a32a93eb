/*
 * Builds the query for check constraints on user-defined table types; the class adds no Read of
 * its own.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class TableTypeCheckConstraintReader : gA
	{
		public TableTypeCheckConstraintReader() : base(DbObjectType.UserTableType)
		{
		}

		public override string GetQuery(string schemaName)
		{
			if (!this.hO5())
			{
				throw new NotSupportedException();
			}
			// Under is_2012 and not Azure, is_system is 1 for constraints listed in
			// sys.filetable_system_defined_objects. Otherwise the column is still present but
			// null, so the same column set comes back either way. The LEFT JOIN to sys.columns
			// leaves column_name null for a constraint that is not tied to one column.
			return this.Tfr("SELECT\r\n  schemas.name AS schema_name,\r\n  cols.name AS column_name,\r\n  o.name AS parent_name,\r\n  c.name AS name,\r\n  is_system_named,\r\n  is_not_for_replication,\r\n  is_disabled,\r\n  is_not_trusted,\r\n  definition AS check_definition\r\n#if(is_2012&&!is_azure)#\r\n  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system\r\n#else#\r\n  , null AS is_system\r\n#endif#\r\nFROM sys.check_constraints AS c WITH(NOLOCK)\r\n  INNER JOIN sys.table_types AS o WITH(NOLOCK) ON c.parent_object_id = o.type_table_object_id\r\n  INNER JOIN sys.schemas AS schemas WITH(NOLOCK) ON o.schema_id = schemas.schema_id\r\n  LEFT JOIN sys.columns AS cols WITH (NOLOCK) ON cols.column_id = c.parent_column_id AND cols.object_id = c.parent_object_id\r\n#if(is_2012&&!is_azure)#\r\n  LEFT JOIN sys.filetable_system_defined_objects fsd WITH (NOLOCK) ON fsd.parent_object_id = c.parent_object_id AND fsd.object_id = c.object_id\r\n#endif#\r\nORDER BY\r\n  schema_name, parent_name", new KeyValuePair<string, object>[]
			{
				this.MOZ(),
				this.BOh()
			});
		}
	}
}
