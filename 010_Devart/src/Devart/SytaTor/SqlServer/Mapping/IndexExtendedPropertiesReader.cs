/*
 * Reads SQL Server extended properties attached to indexes and links each one to its index model,
 * and supplies a base reader that finds objects in a fetched collection. The index query returns
 * one row per property; Read builds a property model from the row, resolves its parent index by
 * schema, object and index name, then adds it. CachedObjectReader fetches its collection in
 * BeforeFetch, which must run before any lookup, and all lookups share one cursor position.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor;

namespace Devart.SytaTor.SqlServer.Mapping {
	
	internal class IndexExtendedPropertiesReader : ExtendedPropertiesReader {
		public IndexExtendedPropertiesReader(string name, params DbObjectType[] parentTypes) : base(name, parentTypes) {}
		/// <summary>
		/// Each parent type pairs an owning object kind with Index, so index properties on tables,
		/// views, user table types and table-valued functions are all covered.
		/// </summary>
		public IndexExtendedPropertiesReader() : base("Index Extended Properties", DbObjectType.Table | DbObjectType.Index, DbObjectType.View | DbObjectType.Index, DbObjectType.UserTableType | DbObjectType.Index, DbObjectType.TableValuedFunction | DbObjectType.Index) {}
		
		public override string GetSql(string schemaName) {
			// Class 7 selects index-level properties, and minor_id > 0 skips index_id 0, the heap
			// row. Joining on both major_id and minor_id ties each property to exactly one index.
			return @"SELECT
  SCHEMA_NAME(o.schema_id) AS schema_name,
  o.name AS object_name,
  i.name AS index_name,
  o.type,
  p.name, 
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.objects AS o ON p.major_id = o.object_id
JOIN sys.indexes AS i ON p.major_id = i.object_id AND p.minor_id = i.index_id
WHERE p.class = 7 AND p.minor_id > 0
ORDER BY
  schema_name,
  object_name,
  index_name,
  p.name";
		}
		
		public override void Read(IDataReader reader) {
			SqlExtendedPropertyModel sqlExtendedPropertyModel = ReadExtendedProperty(reader);
			string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
			string objectName = reader.GetString(reader.GetOrdinal("object_name"));
			string indexName = reader.GetString(reader.GetOrdinal("index_name"));
			// The sys.objects type code is converted to an object type so FindParent can match the
			// owning object before descending to its index.
			string type = reader.GetString(reader.GetOrdinal("type"));
			((DbObjectModel)sqlExtendedPropertyModel).Parent = FindParent(schemaName, objectName, indexName, ObjectTypeConverter.FromTypeCode(type, true), DbObjectType.Index);
			AddProperty(sqlExtendedPropertyModel, null);
		}
	}
}

namespace Devart.SytaTor.SqlServer.Mapping {
	
	internal abstract class CachedObjectReader : ObjectReader {
		private ObjectReader.CollectionCursor cursor;
		protected CachedObjectReader(DbObjectType type, string typeName) : base(type, typeName) {}
		
		public override void BeforeFetch() {
			base.BeforeFetch();
			// The cursor starts at position 0, and both lookups pass Position by ref, so each
			// lookup can move it for the next.
			cursor = new ObjectReader.CollectionCursor(Context.GetCollection((IServerReader)this, CollectionType), 0);
		}
		
		protected override bool IsCollectionEmpty() {
			// A null collection counts as empty, the same as one with no items.
			return cursor.Items == null || cursor.Items.Count == 0;
		}
		
		protected override IDbObjectModel FindObject(string name, string schema = null) {
			if (schema != null)
				return ObjectLookup.FindBySchema(cursor.Items, schema, name, ref cursor.Position);
			else
				return ObjectLookup.FindByName(cursor.Items, name, ref cursor.Position);
		}
		
		protected IDbObjectModel FindChildObject(string name, string parentName, string schema) {
			return ObjectLookup.FindByPath(cursor.Items, schema, parentName, name, ref cursor.Position);
		}
	}
}
