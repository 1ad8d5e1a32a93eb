using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer
{
	internal class DocumenterQueueSchemaQueryTask : DocumenterSchemaQueryTask
	{
		public DocumenterQueueSchemaQueryTask() : base("Queues")
		{
		}
		
		public override string GetQuery(string schemaName)
		{
			return PreprocessQuery(@"SELECT
  q.name,
  q.is_enqueue_enabled,
  q.is_receive_enabled,
  q.is_retention_enabled,
  q.max_readers,
  q.is_activation_enabled,
  q.activation_procedure,
#if(is_2008R2)#
  q.is_poison_message_handling_enabled,
#endif#
  p.name AS execution_user_name,
  s.name AS schema_name,
  fg.name AS filegroup_name,
  fg.is_default
FROM sys.service_queues AS q
INNER JOIN sys.schemas AS s
  ON q.schema_id = s.schema_id
LEFT JOIN sys.database_principals AS p
  ON q.execute_as_principal_id = p.principal_id
LEFT JOIN sys.database_principals pr
  ON pr.principal_id = q.principal_id
LEFT JOIN sys.data_spaces ds
  ON q.object_id = ds.data_space_id
LEFT JOIN sys.internal_tables AS it
  ON q.object_id = it.parent_object_id
LEFT JOIN sys.indexes AS ind
  ON ind.object_id = it.object_id and ind.index_id < 2
LEFT JOIN sys.filegroups AS fg
  ON fg.data_space_id = ind.data_space_id
WHERE q.is_ms_shipped = 0
ORDER BY q.object_id",
                     new KeyValuePair<string, object>[] { Is2008R2Condition() });
		}
		
		public override void Read(IDataReader reader)
		{
			var r = new SqlQueueModel(
				new ObjectModelName(Context.NameConverter, (IServerInformation)null),
				GetModelNamespace());
			r.QueueStatus = reader.GetBoolean(reader.GetOrdinal("is_enqueue_enabled"));
			r.Retention = reader.GetBoolean(reader.GetOrdinal("is_retention_enabled"));
			r.MaxQueueReaders = reader.GetInt32(reader.GetOrdinal("max_readers"));
			r.ActivationStatus = reader.GetBoolean(reader.GetOrdinal("is_activation_enabled"));
			if (base.IsSql2008R2OrNewer())
			{
				r.PoisonMessageHandling = reader.GetBoolean(reader.GetOrdinal("is_poison_message_handling_enabled"));
			}
			r.ExecuteAs = reader.IsDBNull(reader.GetOrdinal("execution_user_name")) ? null : reader.GetString(reader.GetOrdinal("execution_user_name"));
			r.Name = reader.GetString(reader.GetOrdinal("name"));
			string activationProcedure = reader.IsDBNull(reader.GetOrdinal("activation_procedure")) ? null : reader.GetString(reader.GetOrdinal("activation_procedure"));
			if (!string.IsNullOrEmpty(activationProcedure))
			{
				string[] names = Context.NameConverter.Split(activationProcedure, true);
				r.AddReference(FindReference(names[names.Length - 2], names[names.Length - 1], DbObjectType.Procedure, (DbObjectReferenceType)6));
			}
			r.AddReference(CreateReference(reader.GetString(reader.GetOrdinal("filegroup_name")), DbObjectType.FileGroup, (DbObjectReferenceType)504));
			CreateAndAddCachedModel(r, reader.GetString(reader.GetOrdinal("schema_name")), null);
			r.Properties.SetProperty((byte)134, reader.GetBoolean(reader.GetOrdinal("is_receive_enabled")));
		}
	}
}
