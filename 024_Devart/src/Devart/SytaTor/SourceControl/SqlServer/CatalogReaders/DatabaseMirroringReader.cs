/*
 * Reads the mirroring settings of each database as a database option named by the partner name.
 * Rows with a null mirroring_guid are left out. Each row carries the role, partner and safety
 * level, and rows are sorted by database name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the mirroring of the databases.
  /// </summary>
  internal class DatabaseMirroringReader : CatalogObjectReader
  {
    public DatabaseMirroringReader()
      : base("DatabaseMirroring", DbObjectType.DatabaseOption)
    {
      this.NameField = "mirroring_partner_name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT d.name, m.mirroring_role_desc, m.mirroring_partner_name, m.mirroring_safety_level_desc FROM sys.database_mirroring AS m INNER JOIN sys.databases AS d ON d.database_id = m.database_id WHERE m.mirroring_guid IS NOT NULL ORDER BY d.name";
    }
  }
}
