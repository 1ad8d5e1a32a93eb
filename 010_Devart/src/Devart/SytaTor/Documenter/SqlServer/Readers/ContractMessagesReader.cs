/*
 * Adds message-type usages to service contract models. BeforeFetch loads the contract collection
 * that Read needs, so it must run before any row is read. For each row, Read finds the contract by
 * name, records the message type with its sender, and adds a reference to the message type.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
  internal class ContractMessagesReader : BaseObjectType
  {
    private IDescribeModelCollection contracts;
    /// <summary>
    /// Passed by ref to FindByName, so its value carries from one row to the next; both this query
    /// and ContractsReader's are sorted by service_contract_id.
    /// </summary>
    private int contractIndex;

    public ContractMessagesReader()
      : base("Contract Messages")
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      contracts = Context.GetCollection((IServerReader) this, DbObjectType.Contract);
    }

    public override string GetQuery(string schema)
    {
      return "SELECT\r\n  cmu.is_sent_by_initiator,\r\n  cmu.is_sent_by_target,\r\n  mt.name AS message_type_name,\r\n  sc.name\r\nFROM\r\n  sys.service_con" +
       "tract_message_usages AS cmu\r\nLEFT JOIN sys.service_message_types as mt\r\n  ON cmu.message_type_id = mt.message_type_id\r\nINNER JOIN sys.service_contracts AS sc\r\n  ON" +
       " sc.service_contract_id = cmu.service_contract_id\r\nWHERE\r\n  cmu.service_contract_id > 65535\r\nORDER BY\r\n  cmu.service_contract_id, mt.name";
    }

    public override void Read(IDataReader reader)
    {
      SqlContractModel describedModel = (SqlContractModel) ReaderHelper.FindByName(contracts, reader.GetString(reader.GetOrdinal("name")), ref contractIndex);
      string messageTypeName = reader.GetString(reader.GetOrdinal("message_type_name"));
      SendByType sendByType = GetSendByType(reader.GetBoolean(reader.GetOrdinal("is_sent_by_initiator")), reader.GetBoolean(reader.GetOrdinal("is_sent_by_target")));
      describedModel.MessageUsages.Add(messageTypeName, sendByType);
      describedModel.AddReference(this.CreateLocalReference(messageTypeName, DbObjectType.MessageType, DbObjectReferenceType.Default));
    }

    /// <summary>
    /// Both flags give Any, only the initiator gives Initiator, and every other case, including
    /// neither flag, gives Target.
    /// </summary>
    private SendByType GetSendByType(bool sentByInitiator, bool sentByTarget)
    {
      if (!(sentByInitiator & sentByTarget))
      {
        if (!sentByInitiator)
          return SendByType.Target;
        return SendByType.Initiator;
      }
      return SendByType.Any;
    }
  }
}
