/*
 * Reads synonyms into SqlSynonymModel objects, turning each base_object_name into a chain of
 * references. The innermost reference is the target, typed by the server's reported base type.
 * Each earlier name part becomes its parent as schema, database and, for four parts, server.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Documenter.SqlServer.Readers
{
    internal class SynonymReader : SchemaObjectReader
    {
        /// <summary>
        /// Types by position counted from the last name part; this three-part array also serves
        /// one- and two-part names.
        /// </summary>
        private static readonly DbObjectType[] ThreePartNameTypes = new DbObjectType[]
        {
            DbObjectType.SchemaLevelObjects, DbObjectType.Schema, DbObjectType.Database
        };

        private static readonly DbObjectType[] FourPartNameTypes = new DbObjectType[]
        {
            DbObjectType.SchemaLevelObjects, DbObjectType.Schema, DbObjectType.Database, DbObjectType.Server
        };

        public SynonymReader()
            : base("Synonyms")
        {
        }

        public override string GetQuery(string user)
        {
            string query = @"SELECT
  syn.name,
  schemas.name AS schema_name,
  syn.base_object_name,
  OBJECTPROPERTYEX(syn.object_id, N'BaseType') AS base_object_type
FROM sys.synonyms AS syn WITH (NOLOCK)
INNER JOIN sys.schemas AS schemas WITH (NOLOCK) ON schemas.schema_id = syn.schema_id
ORDER BY schemas.name, syn.name";
            return query;
        }

        public override void Read(IDataReader reader)
        {
            var model = new SqlSynonymModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), CreateSource()) {Name = reader.GetString(reader.GetOrdinal("name"))};
            string[] parts = Context.NameConverter.Split(reader.GetString(reader.GetOrdinal("base_object_name")), true);
            var targetType = GetTargetObjectType(reader);
            int count = parts.Length;
            var countToType = parts.Length == 4 ? FourPartNameTypes : ThreePartNameTypes;
            IDbObjectReference chain = null;
            // Walks parts from last to first: for 'srv.db.dbo.t' the four-part array gives t, then
            // dbo as Schema, db as Database and srv as Server; for 'dbo.t' only t and dbo as
            // Schema are built.
            for (int i = count - 1; i >= 0; i--)
            {
                string name = parts[i];
                var part = CreateReference(name, countToType[count - 1 - i]);
                if (chain == null)
                {
                    // The first reference built is the target, so its positional type is replaced
                    // by the resolved base type.
                    part.Type = targetType;
                    model.Target = chain = part;
                }
                else
                {
                    // The left-hand chain is evaluated before the inner assignment, so the
                    // previous reference gets the new part as Parent and then chain moves to that
                    // part.
                    chain.Parent = chain = part;
                }
            }
            Read(model, reader.GetString(reader.GetOrdinal("schema_name")), null);
        }

        private DbObjectType GetTargetObjectType(IDataReader reader)
        {
            // A NULL base type, or one GetDbObjectType does not recognise, falls back to
            // SchemaLevelObjects.
            var type = reader.IsDBNull(reader.GetOrdinal("base_object_type")) ? DbObjectType.Unknown : GetDbObjectType(reader.GetString(reader.GetOrdinal("base_object_type")), false);
            if (type != DbObjectType.Unknown)
            {
                return type;
            }
            return DbObjectType.SchemaLevelObjects;
        }
    }
}
