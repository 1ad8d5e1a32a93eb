/*
 * Reads every sequence in the database into SqlSequenceModel objects. The query returns one row
 * per sequence, with its schema, owner and data type, ordered by schema and name. Read copies the
 * numeric limits and flags, resolves the owner and data type through inherited helpers, and passes
 * the finished model on together with its schema name.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System;
    using System.Data;
    internal class SequencesReader : oAC
    {
        public SequencesReader()
            : base("Sequences")
        {
        }
        public override string GetQuery(string name)
        {
            // When q3() is false there is no query at all, and GetQuery throws
            // NotSupportedException instead of returning SQL.
            if (this.q3())
            {
                return "SELECT\r\n  sq.name,\r\n  schemas.name AS schema_name,\r\n  p.name as owner,\r\n  sq.start_value,\r\n  sq.increment,\r\n  sq.minimum_value,\r\n  sq.maximum_value,\r\n  sq.is_cycling,\r\n  sq.is_cached,\r\n  sq.cache_size,\r\n  sq.current_value,\r\n  tSchemas.name as type_schema_name,\r\n  types.name as type_name,\r\n  types.scale as type_scale,\r\n  types.is_user_defined,\r\n  types.max_length as type_length,\r\n  sq.precision as type_precision\r\nFROM\r\n  sys.sequences AS sq WITH (NOLOCK)\r\nINNER JOIN sys.schemas AS schemas WITH (NOLOCK) ON schemas.schema_id = sq.schema_id\r\nINNER JOIN sys.types AS types WITH (NOLOCK) ON types.user_type_id = sq.user_type_id\r\nINNER JOIN sys.schemas AS tSchemas WITH (NOLOCK) ON tSchemas.schema_id = types.schema_id\r\nLEFT JOIN sys.database_principals p WITH(NOLOCK) ON p.principal_id = sq.principal_id\r\nORDER BY schemas.name, sq.name";
            }
            throw new NotSupportedException();
        }
        public override void Read(IDataReader reader)
        {
            SqlSequenceModel sqlSequenceModel = new SqlSequenceModel(new ObjectModelName(this.Context.NameConverter, null), this.V9());
            sqlSequenceModel.Name = reader.GetString(reader.GetOrdinal("name"));
            // Limits, start value and increment are all read as decimal.
            sqlSequenceModel.MinValue = reader.GetDecimal(reader.GetOrdinal("minimum_value"));
            sqlSequenceModel.MaxValue = reader.GetDecimal(reader.GetOrdinal("maximum_value"));
            sqlSequenceModel.StartWith = reader.GetDecimal(reader.GetOrdinal("start_value"));
            sqlSequenceModel.IncrementBy = reader.GetDecimal(reader.GetOrdinal("increment"));
            sqlSequenceModel.IsCycle = reader.GetBoolean(reader.GetOrdinal("is_cycling"));
            sqlSequenceModel.IsCached = reader.GetBoolean(reader.GetOrdinal("is_cached"));
            // cache_size may be null; bW then returns the given default, a null int?, so Cache
            // stays unset.
            sqlSequenceModel.Cache = yV.bW<int?>(reader, "cache_size", default(int?));
            // The owner comes from a LEFT JOIN and may be null, in which case Owner is left unset.
            // Otherwise the name is resolved against users, database roles and application roles
            // together.
            if (!reader.IsDBNull(reader.GetOrdinal("owner")))
                sqlSequenceModel.Owner = this.Dj(reader.GetString(reader.GetOrdinal("owner")), DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole, null);
            // The data type is built by Cc from the current row, starting at the type_name column.
            sqlSequenceModel.DataType = this.Cc(reader, "type_name", false);
            // This is the last step; the model is handed to tVn with its schema name only after
            // all of its fields are set.
            this.tVn(sqlSequenceModel, reader.GetString(reader.GetOrdinal("schema_name")), null);
        }
    }
}
