using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlTableTypeLoader : SchemaObjectsLoaderBase
  {
    public SqlTableTypeLoader()
      : base("TableType")
    {
    }

    public override string GetQuery(string dbserver)
    {
      if (IsSql2008Compatible())
      {
        return PrepareQuery(@"SELECT
  t.name AS name
  , s.name AS schema_name
#if(is_2014)#
  , t.is_memory_optimized
#endif#
FROM
  sys.table_types AS t
INNER JOIN
  sys.schemas AS s
  ON t.schema_id = s.schema_id
ORDER BY
  s.name,
  t.name", new[] { Sql2014Condition() });
      }

      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      var tableType = new SqlTableTypeModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation)null), GetParentModel());
      tableType.Name = reader.GetString(reader.GetOrdinal("name"));
      this.AddObjectBySchemaAndFullName(tableType, reader.GetString(reader.GetOrdinal("schema_name")), null);
      if (((IPropertyProvider)this.GetServerSpecificDataLoader()).IsPropertySupported("SupportsMemoryOptimizedData"))
      {
        tableType.MemoryOptimization = DataReaderHelper.GetValue<bool>(reader, "is_memory_optimized", false);
      }
    }
  }
}
