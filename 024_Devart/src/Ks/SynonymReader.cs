using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	/// <summary>
	/// Reads synonyms and builds the target reference as a chain of parents from the multipart base
	/// object name.
	/// </summary>
	internal class SynonymReader : SchemaModelReader
	{
		/// <summary>
		/// Indexed from the last name part: object, schema, database, server. A name with more than
		/// four parts would run past the end of this array.
		/// </summary>
		private static readonly DbObjectType[] PartTypes = new DbObjectType[] { DbObjectType.SchemaLevelObjects, DbObjectType.Schema, DbObjectType.Database, DbObjectType.Server };

		public SynonymReader() : base("Synonym")
		{
		}

		public override string GetQuery(string schemaName)
		{
			return "SELECT\r\n  syn.name,\r\n  schemas.name AS schema_name,\r\n  syn.base_object_name,\r\n  OBJECTPROPERTYEX(syn.object_id, N'BaseType') AS base_object_type\r\nFROM sys.synonyms AS syn WITH (NOLOCK)\r\nINNER JOIN sys.schemas AS schemas WITH (NOLOCK) ON schemas.schema_id = syn.schema_id\r\nORDER BY schemas.name, syn.name";
		}

		public override void Read(IDataReader d)
		{
			SqlSynonymModel sqlSynonymModel = new SqlSynonymModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath());
			((DbObjectModel)sqlSynonymModel).Name = d.GetString(d.GetOrdinal("name"));
			SqlSynonymModel sqlSynonymModel1 = sqlSynonymModel;
			string str = d.GetString(d.GetOrdinal("base_object_name"));
			DbObjectType dbObjectType = this.GetBaseObjectType(d);
			string[] strArrays = base.Context.NameConverter.Split(str, true, false);
			int length = strArrays.Length - 1;
			IDbObjectReference dbObjectReference = null;
			// Walks the parts from right to left; the rightmost part becomes Target with the
			// resolved base type, and each further part becomes the parent of the one before it.
			// Example: db.dbo.t gives t, whose parent is dbo, whose parent is db.
			for (int index = length; index >= 0; index--)
			{
				DbObjectType dbObjectType1 = SynonymReader.PartTypes[length - index];
				IDbObjectReference dbObjectReference1 = this.CreateReferenceAt(strArrays[index], dbObjectType1, null);
				if (dbObjectReference != null)
				{
					dbObjectReference.Parent = dbObjectReference1;
				}
				else
				{
					dbObjectReference1.Type = dbObjectType;
					sqlSynonymModel1.Target = dbObjectReference1;
				}
				dbObjectReference = dbObjectReference1;
			}
			this.AddModel(sqlSynonymModel1, d.GetString(d.GetOrdinal("schema_name")), null);
		}

		/// <summary>
		/// An unrecognized base type, such as a target that cannot be resolved, falls back to
		/// SchemaLevelObjects.
		/// </summary>
		private DbObjectType GetBaseObjectType(IDataReader d)
		{
			DbObjectType dbObjectType = (d.IsDBNull(d.GetOrdinal("base_object_type")) ? DbObjectType.Unknown : ObjectReaderBase.ParseObjectType(d.GetString(d.GetOrdinal("base_object_type")), false));
			if (!(dbObjectType == DbObjectType.Unknown))
			{
				return dbObjectType;
			}
			return DbObjectType.SchemaLevelObjects;
		}
	}
}
