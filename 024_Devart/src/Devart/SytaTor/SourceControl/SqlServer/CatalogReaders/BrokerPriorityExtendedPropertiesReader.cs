/*
 * Reads extended properties that are attached to broker priorities. Each row is named by the name
 * column and linked to the priority named in the parent column.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the broker priorities.
  /// </summary>
  internal class BrokerPriorityExtendedPropertiesReader : CatalogObjectReader
  {
    public BrokerPriorityExtendedPropertiesReader()
      : base("BrokerPriorityExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.BrokerPriority;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      // Properties are matched to priorities by comparing major_id with priority_id and are
      // limited to the class value in the WHERE clause. Rows are sorted by priority, then by
      // property name.
      return "SELECT bp.name AS parent, p.name, p.value AS property_value FROM sys.extended_properties AS p INNER JOIN sys.conversation_priorities AS bp ON bp.priority_id = p.major_id WHERE p.class = 29 ORDER BY bp.name, p.name";
    }
  }
}
