/*
 * Reads partition functions as PartitionFunction objects keyed only by name. The shared query text
 * runs unchanged, with no ApplyConditions step and no schema field.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the partition functions.
  /// </summary>
  internal class PartitionFunctionReader : CatalogObjectReader
  {
    public PartitionFunctionReader()
      : base("PartitionFunctions", DbObjectType.PartitionFunction)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.PartitionFunction;
    }
  }
}
