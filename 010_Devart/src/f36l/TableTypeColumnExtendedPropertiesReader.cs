/*
 * Reads extended properties set on columns of user-defined table types and attaches each one to
 * its column model. BeforeFetch caches the column collection that Read searches, so it must run
 * before any row is read. Each row, ordered by schema, type and column id, becomes a property
 * model that is matched to its column by schema, type and column name and then saved. Rows whose
 * column is not found are skipped.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor;

namespace f36l
{
    internal class TableTypeColumnExtendedPropertiesReader : U36I
    {
        private IDescribeModelCollection _models;
        /// <summary>
        /// Passed by ref to every GetDbObject lookup, so its value carries over from one row to the
        /// next.
        /// </summary>
        private int _lastModelIndex;

        public TableTypeColumnExtendedPropertiesReader()
            : base("Table Type Column Extended Properties")
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _models = Context.GetCollection(this, DbObjectType.UserTableType | DbObjectType.Column);
        }

        public override string GetQuery(string condition)
        {
            // Class 8 with a minor_id above zero keeps only column-level properties of table
            // types. The condition argument is not used.
            return @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  c.name AS column_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.table_types AS o ON p.major_id = o.user_type_id
JOIN sys.columns AS c ON o.type_table_object_id = c.object_id AND p.minor_id = c.column_id
WHERE p.class = 8 AND p.minor_id > 0 
ORDER BY
  schema_name,
  o.name,
  p.minor_id,
  p.name";
        }

        public override void Read(IDataReader dr)
        {
            var model = this.ReadPropertyModel(dr);
            var schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
            var objectName = dr.GetString(dr.GetOrdinal("object_name"));
            var columnName = dr.GetString(dr.GetOrdinal("column_name"));

            IDbObjectModel column = this
                ._models
                .GetDbObject(schemaName,
                    objectName,
                    columnName,
                    ref this._lastModelIndex);

            if (column != null)
            {
                // Root and parent UIDs come from the matched column, so the property is saved
                // beneath that column.
                model.RootUID = column.RootUID;
                model.ParentUID = column.UID;
                model.Parent = this.FindDbObject(schemaName, objectName, columnName, DbObjectType.UserTableType, DbObjectType.Column);
                this.SaveModel(model, null);
            }
        }
    }
}
