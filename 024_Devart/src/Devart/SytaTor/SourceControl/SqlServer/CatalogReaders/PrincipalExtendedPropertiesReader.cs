/*
 * Reads extended properties of database principals. Each row is attached to a User parent through
 * principal_name, so every principal is treated as the User type here.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the database principals.
  /// </summary>
  internal class PrincipalExtendedPropertiesReader : CatalogObjectReader
  {
    public PrincipalExtendedPropertiesReader()
      : base("PrincipalExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.User;
      this.ParentField = "principal_name";
    }

    public override string GetQuery(string database)
    {
      // The query text is returned as is, without ApplyConditions.
      return Queries.ExtendedPropertiesForPrincipal2005;
    }
  }
}
