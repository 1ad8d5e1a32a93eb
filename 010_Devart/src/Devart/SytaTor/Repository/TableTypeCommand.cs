/*
 * Lists user-defined table types with their schemas, for SQL Server 2008 and later, and turns each
 * row into a SqlTableTypeModel. The model is registered under its schema before any optional
 * memory-optimization flag is applied. That flag is read only when the server features report
 * support for memory-optimized data.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor;
using Devart.Shell;
namespace Devart.SytaTor.Repository
{
  internal class TableTypeCommand : SimpleObjectCommand
  {
    public TableTypeCommand()
: base("Table Types")    {
    }
    public override string GetQuery(string serverVersion)
    {
      // Servers older than 2008 throw here rather than issuing a query.
      if (!this.IsSqlServer2008OrLater())
        throw new NotSupportedException();
      // The is_memory_optimized column is present only in the is_2014 section of the template.
      return this.mod_sql("SELECT\r\n  t.name AS name,\r\n  s.name AS schema_name\r\n#if(is_2014)#\r\n  , t.is_memory_optimized\r\n#endif#\r\nFROM\r\n  sys.table_types AS t WITH(NOLOCK)\r\nINNER JOIN\r\n  sys.schemas AS s WITH(NOLOCK)\r\n  ON t.schema_id = s.schema_id\r\nORDER BY\r\n  s.name,\r\n  t.name", this.ObjectRestrictionToSql());
    }
    public override void Read(
    IDataReader reader)
    {
      SqlTableTypeModel dbModel = new SqlTableTypeModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.GetSyncMode());
      dbModel.Name = reader.GetString(reader.GetOrdinal("name"));
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      this.AddSchemaObject(dbModel, schemaName, (string) null);
      // When the feature is unsupported, the method returns early and MemoryOptimization keeps the
      // value the constructor gave it. This also means the column, which only the is_2014 text
      // emits, is never read on servers without the feature.
      if (!((IPropertyProvider) this.GetServerFeatures()).IsPropertySupported("SupportsMemoryOptimizedData"))
        return;
      // A missing or null value falls back to false.
      dbModel.MemoryOptimization = SqlConverterV2.GetSafeValue<bool>(reader, "is_memory_optimized", false);
    }
  }

}
