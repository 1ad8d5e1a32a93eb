/*
 * Reads external resource pools as resource-pool objects named by the name column. Each row
 * carries the pool's CPU, memory and process limits, and rows are sorted by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the external resource pools.
  /// </summary>
  internal class ExternalResourcePoolReader : CatalogObjectReader
  {
    public ExternalResourcePoolReader()
      : base("ExternalResourcePools", DbObjectType.ResourcePool)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return "SELECT p.name, p.max_cpu_percent, p.max_memory_percent, p.max_processes FROM sys.resource_governor_external_resource_pools AS p ORDER BY p.name";
    }
  }
}
