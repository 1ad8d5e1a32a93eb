/*
 * Reads resource governor workload groups as WorkloadGroup objects nested under the ResourcePool
 * named by pool_name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the workload groups of the resource pools.
  /// </summary>
  internal class WorkloadGroupReader : CatalogObjectReader
  {
    public WorkloadGroupReader()
      : base("WorkloadGroups", DbObjectType.WorkloadGroup)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.ResourcePool;
      this.ParentField = "pool_name";
    }

    public override string GetQuery(string database)
    {
      // The join on pool_id supplies the pool name. Importance and the memory grant percent come
      // with each group, and rows are ordered by pool, then group.
      return "SELECT g.name, p.name AS pool_name, g.importance, g.request_max_memory_grant_percent FROM sys.resource_governor_workload_groups AS g INNER JOIN sys.resource_governor_resource_pools AS p ON p.pool_id = g.pool_id ORDER BY p.name, g.name";
    }
  }
}
