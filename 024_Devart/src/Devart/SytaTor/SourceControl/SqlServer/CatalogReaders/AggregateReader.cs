/*
 * Describes how to read aggregates from the catalog. The constructor names the reader, its object
 * kind and the columns that hold each row's name and schema, and GetQuery returns fixed SQL.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the CLR aggregates.
  /// </summary>
  internal class AggregateReader : CatalogObjectReader
  {
    public AggregateReader()
      : base("Aggregates", DbObjectType.Aggregate)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      // Inner joins keep only objects that have an assembly module and an assembly, and rows come
      // sorted by schema, then by name.
      return "SELECT o.name, SCHEMA_NAME(o.schema_id) AS schema_name, a.name AS assembly_name, am.assembly_class FROM sys.objects AS o INNER JOIN sys.assembly_modules AS am ON am.object_id = o.object_id INNER JOIN sys.assemblies AS a ON a.assembly_id = am.assembly_id WHERE o.type = 'AF' ORDER BY schema_name, o.name";
    }
  }
}
