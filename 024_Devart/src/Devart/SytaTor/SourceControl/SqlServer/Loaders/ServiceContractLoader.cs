/*
 * Attaches service contracts to services that an earlier pass already loaded. BeforeFetch fetches
 * the Service collection. Each usage row then finds its service by name and adds a contract
 * reference to it.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class ServiceContractLoader : ServerObjectLoader
	{
		private IDescribeModelCollection serviceModels;

		/// <summary>
		/// A search position passed by ref to LoaderHelper.FindModel, so its value carries over
		/// from one row to the next.
		/// </summary>
		private int serviceIndex;

		public ServiceContractLoader()
			: base("ServiceContract")
		{
		}

		public override string GetQuery(string loaderName)
		{
			// Uses the same service_id > 65535 filter and service_id order as the service query,
			// so usage rows follow the order in which services were read.
			return "SELECT\r\n  ss.name AS service_name,\r\n  c.name AS contract_name\r\nFROM\r\n  sys.service_contract_usages AS scu\r\nINNER JOIN sys.service_contracts as c\r\n  ON scu.service_contract_id = c.service_contract_id\r\nLEFT JOIN sys.services AS ss\r\n  ON ss.service_id = scu.service_id\r\nWHERE\r\n  scu.service_id > 65535\r\nORDER BY\r\n  scu.service_id";
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			serviceModels = Context.GetCollection(this, DbObjectType.Service);
		}

		public override void Read(IDataReader dr)
		{
			string serviceName = dr.GetString(dr.GetOrdinal("service_name"));
			// The contract reference is flagged both as a dependency and as a parameter of the
			// service.
			LoaderHelper.FindModel(serviceModels, serviceName, ref serviceIndex).AddReference(CreateReference(dr.GetString(dr.GetOrdinal("contract_name")), DbObjectType.Contract, DbObjectReferenceType.Dependency | DbObjectReferenceType.Parameter));
		}
	}
}
