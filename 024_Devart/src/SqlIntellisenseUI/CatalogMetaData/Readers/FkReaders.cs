using System.Collections.Generic;
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

using Devart.Shell.Common;

namespace SqlIntellisenseUI.CatalogMetaData.Readers
{
    internal class ForeignKeyColumnsReader : SqlReaderBase
    {
        private IDescribeModelCollection _tables;
        private int _tableIndex;

        public ForeignKeyColumnsReader() : base("ForeignKeyColumns") { }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _tables = Context.GetCollection(this, DbObjectType.Table | DbObjectType.ForeignKey);

            if (_tables == null)
                Tracer.WriteWarningLine("No parent objects for reader " + Name);
        }

        public override string GetQuery(string backupDbName)
        {
            if (!IsSqlAzureDatabase())
                throw new NotSupportedException();

            return Format(@"SELECT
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
  schema_name, table_name, foreign_key, fkc.constraint_column_id"
, new KeyValuePair<string, object>("is_backup", IsBackup()));
        }

        public override void Read(IDataReader reader)
        {
            var tableSchema = reader.GetString(reader.GetOrdinal("schema_name"));
            var tableName = reader.GetString(reader.GetOrdinal("table_name"));
            var fkName = reader.GetString(reader.GetOrdinal("foreign_key"));

            if (_tables == null)
            {
                Tracer.WriteWarningLine("No parent object " + tableSchema + "." + tableName + "." + fkName + " in the reader " + Name);
                return;
            }

            var fk = ReadHelper.GetByName(_tables, tableSchema, tableName, fkName, ref _tableIndex) as SqlForeignKeyModel;

            if (fk != null)
            {
                var columnName = reader.GetString(reader.GetOrdinal("column_name"));
                var referencedColumnName = reader.GetString(reader.GetOrdinal("referenced_column_name"));

                var currentColumnReference = CreateReference(columnName, DbObjectType.Column, DbObjectReferenceType.KeyFromColumn);
                currentColumnReference.Parent = fk.Parent;
                fk.AddReference(currentColumnReference);

                currentColumnReference = CreateReference(referencedColumnName, DbObjectType.Column, DbObjectReferenceType.KeyToColumn);
                currentColumnReference.Parent = fk.TargetTable;
                fk.AddReference(currentColumnReference);
            }
        }
    }

    internal class ForeignKeyReader : TableCollectionReaderBase
    {
        public ForeignKeyReader() : base(DbObjectType.Table, "ForeignKeys") { }

        public override string GetQuery(string backupDbName)
        {
            if (!IsSqlAzureDatabase())
                throw new NotSupportedException();

            return Format(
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
ORDER BY s.name, parent_name, fk.name",
 new KeyValuePair<string, object>("is_2012", Is2012()), new KeyValuePair<string, object>("is_azure", IsAzure()));
        }

        public override void Read(IDataReader reader)
        {
            var fk = new SqlForeignKeyModel(new ObjectModelName(Context.NameConverter, null), GetServerInfo());

            var tableSchema = reader.GetString(reader.GetOrdinal("schema_name"));
            var tableName = reader.GetString(reader.GetOrdinal("parent_name"));

            var refTableSchema = reader.GetString(reader.GetOrdinal("referenced_schema"));
            var refTableName = reader.GetString(reader.GetOrdinal("referenced_table"));
            fk.TargetTable = GetReference(refTableSchema, refTableName, DbObjectType.Table, DbObjectReferenceType.ForeignReferencedTable);

            fk.Name = reader.GetString(reader.GetOrdinal("name"));
            fk.IsSystemNamed = reader.GetBoolean(reader.GetOrdinal("is_system_named"));
            var actionValue = reader.GetString(reader.GetOrdinal("delete_referential_action_desc")).Replace('_', ' ');

            if (!string.IsNullOrEmpty(actionValue))
            {
                fk.DeleteAction = actionValue;
            }

            actionValue = reader.GetString(reader.GetOrdinal("update_referential_action_desc")).Replace('_', ' ');

            if (!string.IsNullOrEmpty(actionValue))
            {
                fk.UpdateAction = actionValue;
            }

            fk.ReferencedConstraint = ReadHelper.ReadAs(reader, "referenced_constraint", string.Empty);
            fk.IsNotForReplication = reader.GetBoolean(reader.GetOrdinal("is_not_for_replication"));
            fk.IsDisabled = reader.GetBoolean(reader.GetOrdinal("is_disabled"));
            fk.IsNotTrusted = reader.GetBoolean(reader.GetOrdinal("is_not_trusted"));

            if (Is2012() && !IsAzure())
            {
                fk.IsSystem = ReadHelper.ReadAs(reader, "is_system", false);
            }

            AddChild(fk, tableSchema, tableName);
        }
    }
}
