/*
 * Reads synonyms and turns each base_object_name into a chain of references, running from the
 * target object up through schema, database and server. The synonym is then added under its own
 * schema.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class SynonymReader : SchemaModelReader
	{
		/// <summary>
		/// Indexed by distance from the last name part: the object itself, then schema, database
		/// and server.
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
			SqlSynonymModel synonym = new SqlSynonymModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath());
			synonym.Name = d.GetString(d.GetOrdinal("name"));
			string baseObjectName = d.GetString(d.GetOrdinal("base_object_name"));
			DbObjectType baseObjectType = this.GetBaseObjectType(d);
			string[] nameParts = base.Context.NameConverter.Split(baseObjectName, true, false);
			int lastPart = nameParts.Length - 1;
			IDbObjectReference childReference = null;
			// For "srv.db.dbo.T" the parts are [srv, db, dbo, T]. Index 3 makes T the Target, with
			// the base object type. dbo, db and srv then become each previous reference's Parent
			// in turn. A one-part name gets no parents.
			for (int index = lastPart; index >= 0; index--)
			{
				DbObjectType partType = SynonymReader.PartTypes[lastPart - index];
				IDbObjectReference partReference = this.CreateReferenceAt(nameParts[index], partType, null);
				if (childReference != null)
				{
					childReference.Parent = partReference;
				}
				else
				{
					partReference.Type = baseObjectType;
					synonym.Target = partReference;
				}
				childReference = partReference;
			}
			this.AddModel(synonym, d.GetString(d.GetOrdinal("schema_name")), null);
		}

		private DbObjectType GetBaseObjectType(IDataReader d)
		{
			// A null or unrecognised base type falls back to SchemaLevelObjects.
			DbObjectType dbObjectType = (d.IsDBNull(d.GetOrdinal("base_object_type")) ? DbObjectType.Unknown : ObjectReaderBase.ParseObjectType(d.GetString(d.GetOrdinal("base_object_type")), false));
			if (!(dbObjectType == DbObjectType.Unknown))
			{
				return dbObjectType;
			}
			return DbObjectType.SchemaLevelObjects;
		}
	}
}
