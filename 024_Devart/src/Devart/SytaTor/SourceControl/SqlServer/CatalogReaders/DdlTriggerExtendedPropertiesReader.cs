/*
 * Reads extended properties of database DDL triggers. Each row is named by the name column and
 * attached to the trigger named in object_name, using
 * Queries.ExtendedPropertiesForDatabaseTrigger2005.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the DDL triggers.
  /// </summary>
  internal class DdlTriggerExtendedPropertiesReader : CatalogObjectReader
  {
    public DdlTriggerExtendedPropertiesReader()
      : base("DdlTriggerExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.DdlTrigger;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForDatabaseTrigger2005;
    }
  }
}
