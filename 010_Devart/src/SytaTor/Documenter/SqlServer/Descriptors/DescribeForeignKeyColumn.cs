using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeForeignKeyColumn : SqlDescribeDescriptorBase
  {
    private IDescribeModelCollection _foreignKeys;
    private int _foreignKeysIdx;

    public DescribeForeignKeyColumn() : base("Foreign Key Columns")
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      _foreignKeys = Context.GetCollection(this, DbObjectType.Table | DbObjectType.ForeignKey);
    }

    public override string GetQuery(string schemaName)
    {
      if (!Is2008AndHigher())
        throw new NotSupportedException();

      return TransformQueryRawSql(
        @"SELECT
    s.name AS schema_name
  , o.name AS table_name
  , fk.name AS foreign_key
  , c.name AS column_name
  , rc.name AS referenced_column_name
FROM sys.foreign_key_columns fkc
  JOIN sys.foreign_keys fk ON fk.object_id = fkc.constraint_object_id
  JOIN sys.columns c ON c.object_id = fkc.parent_object_id AND c.column_id = fkc.parent_column_id
  JOIN sys.columns rc ON rc.object_id = fkc.referenced_object_id AND rc.column_id = fkc.referenced_column_id
  JOIN sys.objects o ON c.object_id = o.object_id
  JOIN sys.schemas s ON s.schema_id = o.schema_id
WHERE
#if(is_backup)#
  RTRIM(o.type) = 'U'
#else#
  o.type = 'U'
#endif#
  AND o.is_ms_shipped != 1
ORDER BY
  schema_name, table_name, foreign_key, fkc.constraint_column_id",
        IsBackupParameter());
    }

    public override void Read(IDataReader reader)
    {
      var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      var tableName = reader.GetString(reader.GetOrdinal("table_name"));
      var fkName = reader.GetString(reader.GetOrdinal("foreign_key"));
      var fk = SqlUtils.GetDescribeObject(_foreignKeys, schemaName, tableName,
        fkName, ref _foreignKeysIdx) as SqlForeignKeyModel;
      if (fk == null)
        return;

      var columnName = reader.GetString(reader.GetOrdinal("column_name"));
      var referencedColumnName = reader.GetString(reader.GetOrdinal("referenced_column_name"));

      var columnReference = GetReference(columnName, DbObjectType.Column, DbObjectReferenceType.SourceColumn);
      columnReference.Parent = fk.Parent;
      fk.AddReference(columnReference);

      // set parent to TargetTable name
      columnReference = GetReference(referencedColumnName, DbObjectType.Column, 
        DbObjectReferenceType.TargetColumn);
      columnReference.Parent = fk.TargetTable;
      fk.AddReference(columnReference);
    }
  }
}
