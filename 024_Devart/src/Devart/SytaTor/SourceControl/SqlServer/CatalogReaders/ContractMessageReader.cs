/*
 * Reads the message types that each contract uses, as children of that contract. message_type_name
 * names the row, and the name column holds the owning contract's name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the message types of the contracts.
  /// </summary>
  internal class ContractMessageReader : CatalogObjectReader
  {
    public ContractMessageReader()
      : base("ContractMessages", DbObjectType.MessageType)
    {
      this.NameField = "message_type_name";
      this.ParentType = DbObjectType.Contract;
      this.ParentField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ContractMessages;
    }
  }
}
