using System;
using System.Data;
using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class QueueReader : SchemaObjectReader
  {
    public QueueReader()
      : base("Queues")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      return this.FY(
          @"SELECT
  q.name,
  q.is_enqueue_enabled,
  q.execute_as_principal_id,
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
FROM sys.service_queues AS q WITH(NOLOCK)
INNER JOIN sys.schemas AS s WITH(NOLOCK)
  ON q.schema_id = s.schema_id
LEFT JOIN sys.database_principals AS p WITH(NOLOCK)
  ON q.execute_as_principal_id = p.principal_id
LEFT JOIN sys.database_principals pr WITH(NOLOCK)
  ON pr.principal_id = q.principal_id
LEFT JOIN sys.data_spaces ds WITH (NOLOCK)
  ON q.object_id = ds.data_space_id
LEFT JOIN sys.internal_tables AS it WITH(NOLOCK)
  ON q.object_id = it.parent_object_id
LEFT JOIN sys.indexes AS ind WITH(NOLOCK)
  ON ind.object_id = it.object_id and ind.index_id < 2
LEFT JOIN sys.filegroups AS fg WITH(NOLOCK)
  ON fg.data_space_id = ind.data_space_id
WHERE q.is_ms_shipped = 0
ORDER BY q.object_id", new KeyValuePair<string, object>[] { this.QAV() });
    }

    public override void Read(IDataReader reader)
    {
      var model = new SqlQueueModel(new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), this.V9());
      model.QueueStatus = reader.GetBoolean(reader.GetOrdinal("is_enqueue_enabled"));
      model.Retention = reader.GetBoolean(reader.GetOrdinal("is_retention_enabled"));
      model.MaxQueueReaders = reader.GetInt32(reader.GetOrdinal("max_readers"));
      model.ActivationStatus = reader.GetBoolean(reader.GetOrdinal("is_activation_enabled"));
      if (this.W2())
        model.PoisonMessageHandling = reader.GetBoolean(reader.GetOrdinal("is_poison_message_handling_enabled"));
      int ordinal = reader.GetOrdinal("execute_as_principal_id");
      model.ExecuteAs = !reader.IsDBNull(ordinal) && reader.GetInt32(ordinal) == -2 ? "OWNER" : (reader.IsDBNull(reader.GetOrdinal("execution_user_name")) ? null : reader.GetString(reader.GetOrdinal("execution_user_name")));
      model.Name = reader.GetString(reader.GetOrdinal("name"));
      string str = reader.IsDBNull(reader.GetOrdinal("activation_procedure")) ? null : reader.GetString(reader.GetOrdinal("activation_procedure"));
      if (!string.IsNullOrEmpty(str))
      {
        IList<string> strList = this.Context.NameConverter.Split(str, true);
        model.AddReference(this.IP(strList[strList.Count - 2], strList[strList.Count - 1], Devart.SytaTor.DbObjectType.Procedure, "TargetProcedure"));
      }
      model.AddReference(Dj(reader.GetString(reader.GetOrdinal("filegroup_name")), Devart.SytaTor.DbObjectType.FileGroup, "Storage"));
      this.AttachToSchema(model, reader.GetString(reader.GetOrdinal("schema_name")), null);
      model.Properties.SetProperty(134, reader.GetBoolean(reader.GetOrdinal("is_receive_enabled")));
    }
  }
}
