/*
 * Reads partition schemes as PartitionScheme objects keyed by name alone, running the shared query
 * unchanged with no conditions applied.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the partition schemes.
  /// </summary>
  internal class PartitionSchemeReader : CatalogObjectReader
  {
    public PartitionSchemeReader()
      : base("PartitionSchemes", DbObjectType.PartitionScheme)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.PartitionScheme;
    }
  }
}
