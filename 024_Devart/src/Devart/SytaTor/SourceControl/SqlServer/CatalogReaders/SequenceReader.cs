/*
 * Reads sequences as Sequence objects keyed by schema_name and name, from the shared sequence
 * query after ApplyConditions has been applied to it.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the sequences.
  /// </summary>
  internal class SequenceReader : CatalogObjectReader
  {
    public SequenceReader()
      : base("Sequences", DbObjectType.Sequence)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.Sequence);
    }
  }
}
