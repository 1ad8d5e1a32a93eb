/*
 * Reads sequence objects with their bounds, increment, cycling and cache settings, owner and data
 * type, and attaches each to its schema through AddToSchema. The query is offered only when K3zQ()
 * is true; otherwise GetQuery throws NotSupportedException. Read requires a DbDataReader, because
 * it reads the numeric values through provider-specific values.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data.Common;
using System.Data.SqlTypes;

namespace f36l
{
  internal class SequencesFetchQuery : SchemaObjectFetchQuery
  {
    public SequencesFetchQuery()
      : base("Sequences")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      if (this.K3zQ())
      {
        // Type columns come from sys.types joined on user_type_id, and the owner uses a left join,
        // so a sequence with no matching principal still returns a row with a NULL owner.
        return "SELECT\r\n  sq.name,\r\n  schemas.name AS schema_name,\r\n  p.name as owner,\r\n  sq.start_value,\r\n  sq.increment,\r\n  sq.minimum_value,\r\n  sq.maximum_value,\r\n  sq.is_cycling,\r\n  sq.is_cached,\r\n  sq.cache_size,\r\n  sq.current_value,\r\n  tSchemas.name as type_schema_name,\r\n  types.name as type_name,\r\n  types.scale as type_scale,\r\n  types.is_user_defined,\r\n  types.max_length as type_length,\r\n  sq.precision as type_precision\r\nFROM\r\n  sys.sequences AS sq\r\nINNER JOIN sys.schemas AS schemas ON schemas.schema_id = sq.schema_id\r\nINNER JOIN sys.types AS types ON types.user_type_id = sq.user_type_id\r\nINNER JOIN sys.schemas AS tSchemas ON tSchemas.schema_id = types.schema_id\r\nLEFT JOIN sys.database_principals p ON p.principal_id = sq.principal_id\r\nORDER BY schemas.name, sq.name";
      }
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      // The cast throws InvalidCastException if the reader passed in is not a DbDataReader.
      System.Data.Common.DbDataReader dataReader = (System.Data.Common.DbDataReader) reader;
      int nameOrdinal = reader.GetOrdinal("name");
      string name = reader.GetString(nameOrdinal);
      int minValueOrdinal = reader.GetOrdinal("minimum_value");
      // Each bound is parsed from the provider-specific value's string form into SqlDecimal, which
      // holds up to 38 digits, more than System.Decimal can; a NULL in any of these four columns
      // would not parse.
      SqlDecimal minValue = SqlDecimal.Parse(dataReader.GetProviderSpecificValue(minValueOrdinal).ToString());
      int maxValueOrdinal = reader.GetOrdinal("maximum_value");
      SqlDecimal maxValue = SqlDecimal.Parse(dataReader.GetProviderSpecificValue(maxValueOrdinal).ToString());
      int startValueOrdinal = reader.GetOrdinal("start_value");
      SqlDecimal startValue = SqlDecimal.Parse(dataReader.GetProviderSpecificValue(startValueOrdinal).ToString());
      int incrementOrdinal = reader.GetOrdinal("increment");
      SqlDecimal increment = SqlDecimal.Parse(dataReader.GetProviderSpecificValue(incrementOrdinal).ToString());
      int isCyclingOrdinal = reader.GetOrdinal("is_cycling");
      bool isCycling = reader.GetBoolean(isCyclingOrdinal);
      int isCachedOrdinal = reader.GetOrdinal("is_cached");
      bool isCached = reader.GetBoolean(isCachedOrdinal);
      // cache_size is read as a nullable int, so Cache can be null.
      int? cacheSize = e364.U36r<int?>(reader, "cache_size", null);
      SqlSequenceModel model = new SqlSequenceModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.F36T())
      {
        Name = name,
        MinValue = minValue,
        MaxValue = maxValue,
        StartWith = startValue,
        IncrementBy = increment,
        IsCycle = isCycling,
        IsCached = isCached,
        Cache = cacheSize
      };
      int ownerOrdinal = reader.GetOrdinal("owner");
      // A NULL owner, produced by the left join, leaves Owner unset.
      if (!reader.IsDBNull(ownerOrdinal))
      {
        string ownerName = reader.GetString(ownerOrdinal);
        ((DbObjectModel) model).Owner = this.U36m(ownerName, DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole, DbObjectReferenceType.None);
      }
      // Only the type_name column is passed here; the other type columns in the query are not read
      // in this method.
      model.DataType = this.O36W(reader, "type_name", false);
      int schemaNameOrdinal = reader.GetOrdinal("schema_name");
      string schemaName = reader.GetString(schemaNameOrdinal);
      // Name is already set by the object initializer, as AddToSchema requires.
      this.AddToSchema((IDbObjectModel) model, schemaName, null);
    }
  }
}
