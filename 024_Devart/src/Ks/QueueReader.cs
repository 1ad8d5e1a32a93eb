/*
 * Builds an SqlQueueModel for each user queue in sys.service_queues. Each model gets its enqueue,
 * retention, reader-count and activation settings, its EXECUTE AS principal, and references to its
 * activation procedure and storage filegroup, and is then placed under its schema. The query is a
 * template whose poison-message column exists only for 2008 R2 or later, and Read checks the same
 * version before reading that column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class QueueReader : SchemaObjectReader
	{
		public QueueReader()
			: base("Queue")
		{
		}

		public override string GetQuery(string databaseName)
		{
			// The filegroup is found through the queue's internal table, where index_id < 2 keeps
			// only its heap or clustered index, whose data space is the filegroup. is_ms_shipped =
			// 0 drops system queues, and rows come in object_id order.
			return PrepareQuery("SELECT\r\n  q.name,\r\n  q.is_enqueue_enabled,\r\n  q.execute_as_principal_id,\r\n  q.is_receive_enabled,\r\n  q.is_retention_enabled,\r\n  q.max_readers,\r\n  q.is_activation_enabled,\r\n  q.activation_procedure,\r\n#if(is_2008R2)#\r\n  q.is_poison_message_handling_enabled,\r\n#endif#\r\n  p.name AS execution_user_name,\r\n  s.name AS schema_name,\r\n  fg.name AS filegroup_name,\r\n  fg.is_default\r\nFROM sys.service_queues AS q WITH(NOLOCK)\r\nINNER JOIN sys.schemas AS s WITH(NOLOCK)\r\n  ON q.schema_id = s.schema_id\r\nLEFT JOIN sys.database_principals AS p WITH(NOLOCK)\r\n  ON q.execute_as_principal_id = p.principal_id\r\nLEFT JOIN sys.database_principals pr WITH(NOLOCK)\r\n  ON pr.principal_id = q.principal_id\r\nLEFT JOIN sys.data_spaces ds WITH (NOLOCK)\r\n  ON q.object_id = ds.data_space_id\r\nLEFT JOIN sys.internal_tables AS it WITH(NOLOCK)\r\n  ON q.object_id = it.parent_object_id\r\nLEFT JOIN sys.indexes AS ind WITH(NOLOCK)\r\n  ON ind.object_id = it.object_id and ind.index_id < 2\r\nLEFT JOIN sys.filegroups AS fg WITH(NOLOCK)\r\n  ON fg.data_space_id = ind.data_space_id\r\nWHERE q.is_ms_shipped = 0\r\nORDER BY q.object_id", new KeyValuePair<string, object>[] { Is2008R2Condition() });
		}

		public override void Read(IDataReader reader)
		{
			SqlQueueModel sqlQueueModel = new SqlQueueModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo());
			sqlQueueModel.QueueStatus = reader.GetBoolean(reader.GetOrdinal("is_enqueue_enabled"));
			sqlQueueModel.Retention = reader.GetBoolean(reader.GetOrdinal("is_retention_enabled"));
			sqlQueueModel.MaxQueueReaders = reader.GetInt32(reader.GetOrdinal("max_readers"));
			sqlQueueModel.ActivationStatus = reader.GetBoolean(reader.GetOrdinal("is_activation_enabled"));
			// On an older server the template leaves this column out of the select list, so
			// reading it without this check would fail.
			if (Is2008R2OrGreater())
			{
				sqlQueueModel.PoisonMessageHandling = reader.GetBoolean(reader.GetOrdinal("is_poison_message_handling_enabled"));
			}
			int ordinal = reader.GetOrdinal("execute_as_principal_id");
			// -2 means EXECUTE AS OWNER; otherwise the joined principal name is used. GetString is
			// called only when execution_user_name is not NULL; a NULL name leaves ExecuteAs null.
			sqlQueueModel.ExecuteAs = ((!reader.IsDBNull(ordinal) && reader.GetInt32(ordinal) == -2) ? "OWNER" : (reader.IsDBNull(reader.GetOrdinal("execution_user_name")) ? null : reader.GetString(reader.GetOrdinal("execution_user_name"))));
			sqlQueueModel.Name = reader.GetString(reader.GetOrdinal("name"));
			// A NULL activation procedure becomes null and is skipped like an empty one, so no
			// TargetProcedure reference is added.
			string @string = (reader.IsDBNull(reader.GetOrdinal("activation_procedure")) ? null : reader.GetString(reader.GetOrdinal("activation_procedure")));
			if (!string.IsNullOrEmpty(@string))
			{
				// The activation procedure is a multi-part name; its last two parts are the schema
				// and the name.
				string[] array = base.Context.NameConverter.Split(@string, true);
				((DbObjectModel)sqlQueueModel).AddReference(CreateReference(array[array.Length - 2], array[array.Length - 1], DbObjectType.Procedure, "TargetProcedure"));
			}
			((DbObjectModel)sqlQueueModel).AddReference(CreateReference(reader.GetString(reader.GetOrdinal("filegroup_name")), DbObjectType.FileGroup, "Storage"));
			// InitRootInfo relies on the schema collection that SchemaObjectReader.BeforeFetch
			// loaded.
			InitRootInfo(sqlQueueModel, reader.GetString(reader.GetOrdinal("schema_name")), null);
		}
	}
}
