using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using static SytaTor.Documenter.SqlServer.Descriptors.SqlUtils;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeForeignKey : DeHelper
  {
    public DescribeForeignKey() : base(DbObjectType.Table, "Foreign Keys")
    {
    }

    public override string GetDescribeQuery(string schemaName)
    {
      if (Is2008AndHigher())
        return TransformQueryRawSql(
          @"SELECT
    s.name AS schema_name
  , o.name AS parent_name
  , fk.name
  , fk.is_system_named
  , fk.is_not_for_replication
  , fk.is_disabled
  , fk.is_not_trusted
  , rs.name AS referenced_schema
  , rt.name AS referenced_table
  , rc.name AS referenced_constraint
  , fk.delete_referential_action_desc
  , fk.update_referential_action_desc
#if(is_2012&&!is_azure)#
  , CAST(CASE WHEN fsd.parent_object_id IS NULL THEN 0 ELSE 1 END AS bit) AS is_system
#endif#
FROM sys.foreign_keys fk
  JOIN sys.objects o ON o.object_id = fk.parent_object_id
  JOIN sys.schemas s ON o.schema_id = s.schema_id
  JOIN sys.objects rt ON rt.object_id = fk.referenced_object_id
  JOIN sys.schemas rs ON rt.schema_id = rs.schema_id
  LEFT JOIN sys.indexes rc ON rc.object_id = fk.referenced_object_id AND rc.index_id = fk.key_index_id
#if(is_2012&&!is_azure)#
  LEFT JOIN sys.filetable_system_defined_objects fsd ON fsd.parent_object_id = fk.parent_object_id AND fsd.object_id = fk.object_id
#endif#
ORDER BY s.name, parent_name, fk.name", IsAzureParameter(), Is2012Parameter());

      return
        @"SELECT
  USER_NAME(t.uid) AS schema_name
 ,t.name AS parent_name
 ,fko.name AS name
 ,u.name AS referenced_schema
 ,rt.name AS referenced_table
 ,fki.UNIQUE_CONSTRAINT_NAME AS referenced_constraint
 ,fki.DELETE_RULE AS delete_referential_action_desc
 ,fki.UPDATE_RULE AS update_referential_action_desc
FROM (SELECT
    fkeyid
   ,rkeyid
   ,constid
  FROM dbo.sysforeignkeys
  GROUP BY fkeyid
          ,rkeyid
          ,constid) AS fk
LEFT JOIN sysobjects AS fko
  ON fko.id = fk.constid
LEFT JOIN sysobjects AS t
  ON fk.fkeyid = t.id
LEFT JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS fki
  ON fki.CONSTRAINT_NAME = fko.name
  AND fki.CONSTRAINT_SCHEMA = USER_NAME(t.uid)
LEFT JOIN sysobjects AS rt
  ON fk.rkeyid = rt.id
LEFT JOIN sysusers AS u
  ON u.uid = rt.uid
WHERE RTRIM(t.type) IN ('U')";
    }

    public override void Read(IDataReader reader)
    {
      var e = new SqlForeignKeyModel(new ObjectModelName(Context.NameConverter, null),
        GetObjectContainer());
      var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      var parentName = reader.GetString(reader.GetOrdinal("parent_name"));

      var referencedSchema = reader.GetString(reader.GetOrdinal("referenced_schema"));
      var referencedTable = reader.GetString(reader.GetOrdinal("referenced_table"));
      e.TargetTable = GetReference(referencedSchema, referencedTable,
        DbObjectType.Table, DbObjectReferenceType.TargetTable);

      e.Name = reader.GetString(reader.GetOrdinal("name"));
      var deleteAction = reader.GetString(reader.GetOrdinal("delete_referential_action_desc")).Replace('_', ' ');
      if (!string.IsNullOrEmpty(deleteAction))
        e.DeleteAction = deleteAction;

      deleteAction = reader.GetString(reader.GetOrdinal("update_referential_action_desc")).Replace('_', ' ');
      if (!string.IsNullOrEmpty(deleteAction))
        e.UpdateAction = deleteAction;

      e.ReferencedConstraint = reader.GetField("referenced_constraint", string.Empty);

      if (Is2008AndHigher())
      {
        e.IsNotForReplication = reader.GetBoolean(reader.GetOrdinal("is_not_for_replication"));
        e.IsDisabled = reader.GetBoolean(reader.GetOrdinal("is_disabled"));
        e.IsSystemNamed = reader.GetBoolean(reader.GetOrdinal("is_system_named"));
        e.IsNotTrusted = reader.GetBoolean(reader.GetOrdinal("is_not_trusted"));
      }

      if (Is2012AndHigher() && !IsAzureSynapse)
        e.IsSystem = reader.GetField("is_system", false);
      AddModelToCollection(e, schemaName, parentName);
    }
  }
}
