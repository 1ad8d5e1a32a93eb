using System;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Catalog queries of SQL Server. The ObjectTypeTree queries give the columns [object_id],
	/// [object_name], [schema_name], object_type (a type code, see SqlDbObjectUtils.GetType),
	/// parent_name and parent_type, so that they can be joined with UNION ALL.
	/// </summary>
	public static class SqlMetadataSql
	{
		private const int Sql2005 = 9000000;

		/// <summary>
		/// The transaction isolation level of the connection's session as SET TRANSACTION
		/// ISOLATION LEVEL names it (one row, one column).
		/// </summary>
		public static string GetTransactionIsolationLevelSqlText(IDataConnectionSupport connectionSupport)
		{
			return "SELECT CASE transaction_isolation_level WHEN 1 THEN 'READ UNCOMMITTED' WHEN 2 THEN 'READ COMMITTED' WHEN 3 THEN 'REPEATABLE READ' WHEN 4 THEN 'SERIALIZABLE' WHEN 5 THEN 'SNAPSHOT' ELSE 'READ COMMITTED' END AS transaction_isolation_level FROM sys.dm_exec_sessions WHERE session_id = @@SPID";
		}

		/// <summary>
		/// The user objects of sys.objects (sysobjects before SQL Server 2005) with their parent;
		/// the text ends inside its WHERE clause, so a caller may add AND conditions on sysobj.
		/// </summary>
		public static string GetFindAllObjects(IServerInformation serverInformation)
		{
			if (serverInformation.ServerVersionNumber > 0 && serverInformation.ServerVersionNumber < Sql2005)
			{
				return "SELECT\r\n  sysobj.id AS [object_id],\r\n  sysobj.name AS [object_name],\r\n  USER_NAME(sysobj.uid) AS [schema_name],\r\n  RTRIM(sysobj.xtype) AS object_type,\r\n  parent.name AS parent_name,\r\n  RTRIM(parent.xtype) AS parent_type\r\nFROM dbo.sysobjects sysobj\r\nLEFT JOIN dbo.sysobjects parent ON parent.id = sysobj.parent_obj\r\nWHERE OBJECTPROPERTY(sysobj.id, 'IsMSShipped') = 0";
			}
			return "SELECT\r\n  sysobj.[object_id],\r\n  sysobj.name AS [object_name],\r\n  SCHEMA_NAME(sysobj.[schema_id]) AS [schema_name],\r\n  RTRIM(sysobj.type) AS object_type,\r\n  parent.name AS parent_name,\r\n  RTRIM(parent.type) AS parent_type\r\nFROM sys.objects sysobj\r\nLEFT JOIN sys.objects parent ON parent.[object_id] = sysobj.parent_object_id\r\nWHERE sysobj.is_ms_shipped = 0";
		}

		/// <summary>
		/// The columns of the user tables and views (type code COL), the table or view as parent.
		/// </summary>
		public static string GetFindAllColumns(IServerInformation serverInformation, SchemaType schemaType)
		{
			if (serverInformation.ServerVersionNumber > 0 && serverInformation.ServerVersionNumber < Sql2005)
			{
				return "SELECT\r\n  col.id AS [object_id],\r\n  col.name AS [object_name],\r\n  USER_NAME(obj.uid) AS [schema_name],\r\n  'COL' AS object_type,\r\n  obj.name AS parent_name,\r\n  RTRIM(obj.xtype) AS parent_type\r\nFROM dbo.syscolumns col\r\nJOIN dbo.sysobjects obj ON obj.id = col.id\r\nWHERE obj.xtype IN ('U', 'V') AND OBJECTPROPERTY(obj.id, 'IsMSShipped') = 0";
			}
			return "SELECT\r\n  col.[object_id],\r\n  col.name AS [object_name],\r\n  SCHEMA_NAME(obj.[schema_id]) AS [schema_name],\r\n  'COL' AS object_type,\r\n  obj.name AS parent_name,\r\n  RTRIM(obj.type) AS parent_type\r\nFROM sys.columns col\r\nJOIN sys.objects obj ON obj.[object_id] = col.[object_id]\r\nWHERE obj.type IN ('U', 'V') AND obj.is_ms_shipped = 0";
		}

		/// <summary>
		/// The named indexes of the user tables and views (type code IX), the table or view as
		/// parent.
		/// </summary>
		public static string GetFindAllIndexes(IServerInformation serverInformation, SchemaType schemaType)
		{
			if (serverInformation.ServerVersionNumber > 0 && serverInformation.ServerVersionNumber < Sql2005)
			{
				return "SELECT\r\n  ind.id AS [object_id],\r\n  ind.name AS [object_name],\r\n  USER_NAME(obj.uid) AS [schema_name],\r\n  'IX' AS object_type,\r\n  obj.name AS parent_name,\r\n  RTRIM(obj.xtype) AS parent_type\r\nFROM dbo.sysindexes ind\r\nJOIN dbo.sysobjects obj ON obj.id = ind.id\r\nWHERE ind.indid BETWEEN 1 AND 254 AND INDEXPROPERTY(ind.id, ind.name, 'IsStatistics') = 0 AND obj.xtype IN ('U', 'V') AND OBJECTPROPERTY(obj.id, 'IsMSShipped') = 0";
			}
			return "SELECT\r\n  ind.[object_id],\r\n  ind.name AS [object_name],\r\n  SCHEMA_NAME(obj.[schema_id]) AS [schema_name],\r\n  'IX' AS object_type,\r\n  obj.name AS parent_name,\r\n  RTRIM(obj.type) AS parent_type\r\nFROM sys.indexes ind\r\nJOIN sys.objects obj ON obj.[object_id] = ind.[object_id]\r\nWHERE ind.name IS NOT NULL AND ind.is_primary_key = 0 AND ind.is_unique_constraint = 0 AND obj.type IN ('U', 'V') AND obj.is_ms_shipped = 0";
		}

		/// <summary>
		/// Keeps the rows of objectsQuery whose definition contains a match of the LIKE pattern
		/// (already escaped for a string literal by the caller, whose text this wraps).
		/// </summary>
		public static string GetAllObjectsForDDL(IServerInformation serverInformation, string likePattern, string objectsQuery)
		{
			string definition = serverInformation.ServerVersionNumber > 0 && serverInformation.ServerVersionNumber < Sql2005
				? "(SELECT TOP 1 c.text FROM dbo.syscomments c WHERE c.id = found.[object_id] ORDER BY c.colid)"
				: "OBJECT_DEFINITION(found.[object_id])";
			return string.Format("SELECT found.*\r\nFROM (\r\n{0}\r\n) found\r\nWHERE {1} LIKE N'{2}'", objectsQuery, definition, likePattern);
		}
	}
}
