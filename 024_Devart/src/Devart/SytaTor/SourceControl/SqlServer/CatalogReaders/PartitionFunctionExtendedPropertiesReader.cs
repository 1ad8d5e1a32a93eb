/*
 * Reads extended properties of partition functions and links each row to its PartitionFunction
 * through function_name. No schema field is set, so the function name alone names the parent.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the partition functions.
  /// </summary>
  internal class PartitionFunctionExtendedPropertiesReader : CatalogObjectReader
  {
    public PartitionFunctionExtendedPropertiesReader()
      : base("PartitionFunctionExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.PartitionFunction;
      this.ParentField = "function_name";
    }

    public override string GetQuery(string database)
    {
      // The query text is returned as is, without ApplyConditions.
      return Queries.ExtendedPropertiesForPartititonFunction;
    }
  }
}
