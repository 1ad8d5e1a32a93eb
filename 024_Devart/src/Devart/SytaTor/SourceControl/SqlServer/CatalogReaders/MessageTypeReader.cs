/*
 * Reads message types as MessageType objects keyed by the name column, with no schema field.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the Service Broker message types.
  /// </summary>
  internal class MessageTypeReader : CatalogObjectReader
  {
    public MessageTypeReader()
      : base("MessageTypes", DbObjectType.MessageType)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      // The shared Queries.MessageType text goes through ApplyConditions, and the result is the
      // query that runs.
      return this.ApplyConditions(Queries.MessageType);
    }
  }
}
