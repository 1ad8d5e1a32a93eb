/*
 * Reads plan guides as PlanGuide objects keyed by the name column alone, with no schema or parent
 * field. The shared query is returned unchanged.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the plan guides.
  /// </summary>
  internal class PlanGuideReader : CatalogObjectReader
  {
    public PlanGuideReader()
      : base("PlanGuides", DbObjectType.PlanGuide)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.PlanGuides;
    }
  }
}
