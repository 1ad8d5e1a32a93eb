/*
 * Reads extended properties on columns of user-defined table types and attaches each one to its
 * column model. BeforeFetch must run before Read, because it loads the column collection that Read
 * searches. Read passes columnIndex by reference to ReaderHelper.FindModel, so the position
 * carries over from row to row.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	internal class TableTypeColumnExtendedPropertiesReader : ExtendedPropertiesReaderBase {
		private IDescribeModelCollection columns;
		/// <summary>
		/// Search position in columns, kept across Read calls and updated by FindModel.
		/// </summary>
		private int columnIndex;

		public TableTypeColumnExtendedPropertiesReader()
			: base("TableTypeColumnExtendedProperties") {
		}

		public override void BeforeFetch() {
			base.BeforeFetch();
			columns = Context.GetCollection(this, DbObjectType.UserTableType | DbObjectType.Column);
		}

		public override string GetQuery(string catalogName) {
			// The join on minor_id and the filter minor_id > 0 keep only properties tied to a
			// column.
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

		public override void Read(IDataReader reader) {
			SqlExtendedPropertyModel model = ReadExtendedProperty(reader);
			string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
			string objectName = reader.GetString(reader.GetOrdinal("object_name"));
			string columnName = reader.GetString(reader.GetOrdinal("column_name"));
			IDbObjectModel dbObjectModel = ReaderHelper.FindModel(columns, schemaName, objectName, columnName, ref columnIndex);
			// A property whose column is not found is skipped. Otherwise it takes the column's
			// RootUID and the column's UID as its parent.
			if (dbObjectModel != null) {
				model.RootUID = dbObjectModel.RootUID;
				model.ParentUID = dbObjectModel.UID;
				model.Parent = CreateParentReference(schemaName, objectName, columnName, DbObjectType.UserTableType, DbObjectType.Column);
				AddProperty(model, null);
			}
		}
	}
}
