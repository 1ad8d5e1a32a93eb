/*
 * Loads synonyms into their schemas. Each synonym's base object name is split into parts and
 * turned into a chain of references. The last part becomes the Target, and each part before it
 * becomes the parent of the one after.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class SynonymLoader : SchemaObjectLoader
	{
		/// <summary>
		/// Indexed by distance from the last name part: 0 is the object, then schema, database and
		/// server. This allows at most four parts.
		/// </summary>
		private static readonly DbObjectType[] SynonymPartTypes = new DbObjectType[4]
		{
			DbObjectType.SchemaLevelObjects,
			DbObjectType.Schema,
			DbObjectType.Database,
			DbObjectType.Server
		};

		public SynonymLoader()
			: base("Synonym")
		{
		}

		public override string GetQuery(string queryName)
		{
			return "SELECT\r\n  syn.name,\r\n  schemas.name AS schema_name,\r\n  syn.base_object_name\r\nFROM sys.synonyms AS syn\r\nINNER JOIN sys.schemas AS schemas ON schemas.schema_id = syn.schema_id\r\nORDER BY schemas.name, syn.name";
		}

		public override void Read(IDataReader dr)
		{
			SqlSynonymModel sqlSynonymModel = new SqlSynonymModel(new ObjectModelName(Context.NameConverter, null), CreateInformation())
			{
				Name = dr.GetString(dr.GetOrdinal("name"))
			};
			string[] nameParts = Context.NameConverter.Split(dr.GetString(dr.GetOrdinal("base_object_name")), true, false);
			int lastIndex = nameParts.Length - 1;
			IDbObjectReference dbObjectReference = null;
			// Walking backwards, for example parts [srv, db, dbo, t] give t as Target, dbo as its
			// Schema parent, db as Database and srv as Server.
			for (int i = lastIndex; i >= 0; i--)
			{
				string name = nameParts[i];
				IDbObjectReference partReference = CreateReference(name, SynonymPartTypes[lastIndex - i], DbObjectReferenceType.None);
				if (dbObjectReference == null)
				{
					sqlSynonymModel.Target = (dbObjectReference = partReference);
				} else
				{
					// The left side is read before the assignment, so the previous reference gets
					// the new part as its parent, and the variable then moves on to that part.
					dbObjectReference.Parent = (dbObjectReference = partReference);
				}
			}
			// The synonym joins its own schema from schema_name, which is separate from the
			// target's schema part.
			AddToSchema(sqlSynonymModel, dr.GetString(dr.GetOrdinal("schema_name")), null);
		}
	}
}
