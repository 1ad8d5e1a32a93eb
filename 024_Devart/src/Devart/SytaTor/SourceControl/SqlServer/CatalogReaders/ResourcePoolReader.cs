/*
 * Reads resource governor pools as ResourcePool objects keyed by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the resource governor pools.
  /// </summary>
  internal class ResourcePoolReader : CatalogObjectReader
  {
    public ResourcePoolReader()
      : base("ResourcePools", DbObjectType.ResourcePool)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      // The query reads the CPU and memory percent limits of each pool, ordered by name. It is a
      // fixed string and does not go through ApplyConditions.
      return "SELECT p.name, p.min_cpu_percent, p.max_cpu_percent, p.min_memory_percent, p.max_memory_percent FROM sys.resource_governor_resource_pools AS p ORDER BY p.name";
    }
  }
}
