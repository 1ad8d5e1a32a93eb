/*
 * Reads extended properties of queues, which, unlike the other Service Broker readers here, carry
 * a schema. Each row is keyed by name and attached to its Queue through schema_name and parent.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the queues.
  /// </summary>
  internal class QueueExtendedPropertiesReader : CatalogObjectReader
  {
    public QueueExtendedPropertiesReader()
      : base("QueueExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Queue;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedProperiesForQueue;
    }
  }
}
