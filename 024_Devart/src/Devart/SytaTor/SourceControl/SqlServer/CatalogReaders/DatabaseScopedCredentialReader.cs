/*
 * Reads database scoped credentials with their identity from sys.database_scoped_credentials. They
 * are top-level objects named by the name column and sorted by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the database scoped credentials.
  /// </summary>
  internal class DatabaseScopedCredentialReader : CatalogObjectReader
  {
    public DatabaseScopedCredentialReader()
      : base("DatabaseScopedCredentials", DbObjectType.Certificate)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT c.name, c.credential_identity FROM sys.database_scoped_credentials AS c ORDER BY c.name";
    }
  }
}
