/*
 * Records which contracts each Service Broker service uses by adding a contract reference to the
 * matching service model. BeforeFetch loads the service collection, which must already hold the
 * services. Read then handles one service-contract pair per row.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.Repository;
    using System.Data;
    internal class ServiceContractsReader : xi
    {
        private IDescribeModelCollection services;
        /// <summary>
        /// Passed by ref to yV.cK on each row, so its value carries over between rows.
        /// </summary>
        private int serviceIndex;
        public ServiceContractsReader()
            : base("Service Contracts")
        {
        }
        public override string GetQuery(string name)
        {
            // Only usages with service_id above 65535 are returned. Rows are ordered by service
            // id, then contract name, so all contracts of one service arrive together.
            return "SELECT\r\n  ss.name AS service_name,\r\n  c.name AS contract_name\r\nFROM\r\n  sys.service_contract_usages AS scu WITH(NOLOCK)\r\nINNER JOIN sys.service_contracts as c WITH(NOLOCK)\r\n  ON scu.service_contract_id = c.service_contract_id\r\nLEFT JOIN sys.services AS ss WITH (NOLOCK)\r\n  ON ss.service_id = scu.service_id\r\nWHERE\r\n  scu.service_id > 65535\r\nORDER BY\r\n  scu.service_id, c.name";
        }
        public override void BeforeFetch()
        {
            base.BeforeFetch();
            this.services = this.Context.GetCollection(this, DbObjectType.Service);
        }
        public override void Read(IDataReader reader)
        {
            // For each row the service is found by name in the collection loaded in BeforeFetch. A
            // reference to the contract, resolved by Dj and labelled "Contract", is then added to
            // that service.
            yV.cK(this.services, reader.GetString(reader.GetOrdinal("service_name")), ref this.serviceIndex).AddReference(this.Dj(reader.GetString(reader.GetOrdinal("contract_name")), DbObjectType.Contract, "Contract"));
        }
    }
}
