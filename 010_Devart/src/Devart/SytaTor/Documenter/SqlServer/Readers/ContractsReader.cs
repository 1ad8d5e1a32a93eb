/*
 * Reads service contracts with their owning principal, one SqlContractModel per row, and fills
 * each one through the base Read. The query uses the same id filter and id order as the
 * contract-message query.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
  internal class ContractsReader : OwnedObjectsReader
  {
    public ContractsReader()
      : base("Contracts")
    {
    }

    public override string GetQuery(string schema)
    {
      // The owner comes from a left join, so a contract without a matching principal still
      // appears, with a null owner.
      return "SELECT\r\n  sc.service_contract_id,\r\n  sc.name,\r\n  p.name AS owner\r\nFROM\r\n  sys.service_contracts AS sc\r\nLEFT JOIN sys.database_principals as p\r\n  ON p.principal_id = sc.principal_id\r\nWHERE\r\n  sc.service_contract_id > 65535\r\nORDER BY\r\n  sc.service_contract_id";
    }

    public override void Read(IDataReader reader)
    {
      SqlContractModel model = new SqlContractModel(new ObjectModelName(this.Context.NameConverter, null), this.CreateModelContext());
      Read(model, reader);
    }
  }
}
