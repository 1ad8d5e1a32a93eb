/*
 * Reads extended properties of partition schemes as ExtendedProperty objects, each tied to its
 * PartitionScheme parent by the scheme_name column.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the partition schemes.
  /// </summary>
  internal class PartitionSchemeExtendedPropertiesReader : CatalogObjectReader
  {
    public PartitionSchemeExtendedPropertiesReader()
      : base("PartitionSchemeExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.PartitionScheme;
      this.ParentField = "scheme_name";
    }

    public override string GetQuery(string database)
    {
      // This reader always uses the 2005-named query text, with no Azure variant and no
      // ApplyConditions.
      return Queries.ExtendedPropertiesForPartitionScheme2005;
    }
  }
}
