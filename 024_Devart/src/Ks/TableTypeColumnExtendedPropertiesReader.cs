/*
 * Reads extended properties on columns of user-defined table types and places each one under the
 * matching column model from the context. BeforeFetch loads the table-type column collection. Read
 * keeps a property only when VfO.kf9 finds its column, carrying columnPosition between rows.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class TableTypeColumnExtendedPropertiesReader : ObjectReaderBase
	{
		private IDescribeModelCollection columns;

		private int columnPosition;

		public TableTypeColumnExtendedPropertiesReader() : base("TableTypeColumnExtendedProperties")
		{
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			this.columns = base.Context.GetCollection((IServerReader)this, DbObjectType.UserTableType | DbObjectType.Column);
		}

		public override string GetQuery(string schemaName)
		{
			// Class 8 rows name the table type by user_type_id, while its columns belong to
			// type_table_object_id, so the query joins through both. minor_id is the column_id,
			// and minor_id > 0 excludes properties on the type itself.
			return "SELECT\r\n  SCHEMA_NAME(o.schema_id) AS schema_name,\r\n  o.name AS object_name,\r\n  c.name AS column_name,\r\n  p.name,\r\n  p.class,\r\n  p.value AS property_value,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\nFROM sys.extended_properties AS p WITH(NOLOCK)\r\nJOIN sys.table_types AS o WITH(NOLOCK) ON p.major_id = o.user_type_id\r\nJOIN sys.columns AS c WITH(NOLOCK) ON o.type_table_object_id = c.object_id AND p.minor_id = c.column_id\r\nWHERE p.class = 8 AND p.minor_id > 0 \r\nORDER BY\r\n  schema_name,\r\n  o.name,\r\n  p.minor_id,\r\n  p.name";
		}

		public override void Read(IDataReader d)
		{
			SqlExtendedPropertyModel sqlExtendedPropertyModel = this.mO4(d);
			string str = d.GetString(d.GetOrdinal("schema_name"));
			string str1 = d.GetString(d.GetOrdinal("object_name"));
			string str2 = d.GetString(d.GetOrdinal("column_name"));
			IDbObjectModel dbObjectModel = VfO.kf9(this.columns, str, str1, str2, ref this.columnPosition);
			// A property whose column is not in the collection is dropped. Otherwise it takes the
			// column's RootUID, uses the column's UID as ParentUID, and gets a parent reference
			// from uOx built from the schema, type and column names.
			if (dbObjectModel != null)
			{
				((DbObjectModel)sqlExtendedPropertyModel).RootUID = dbObjectModel.RootUID;
				((DbObjectModel)sqlExtendedPropertyModel).ParentUID = dbObjectModel.UID;
				((DbObjectModel)sqlExtendedPropertyModel).Parent = this.uOx(str, str1, str2, DbObjectType.UserTableType, DbObjectType.Column);
				this.AddParentedModel(sqlExtendedPropertyModel, null);
			}
		}
	}
}
