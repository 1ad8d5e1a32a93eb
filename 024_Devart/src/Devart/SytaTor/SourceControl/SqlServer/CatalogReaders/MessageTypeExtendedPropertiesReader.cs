/*
 * Supplies the query for extended properties on message types. The name column names each
 * property, and the parent column names the owning MessageType; no schema field is set.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the message types.
  /// </summary>
  internal class MessageTypeExtendedPropertiesReader : CatalogObjectReader
  {
    public MessageTypeExtendedPropertiesReader()
      : base("MessageTypeExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.MessageType;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      // The query text is returned as is, without ApplyConditions.
      return Queries.ExtendedProperiesForMessageType;
    }
  }
}
