using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a Service Broker contract: its message types and who sends each.
	/// </summary>
	public class SqlContractModel : DbObjectModel
	{
		private readonly Dictionary<string, SendByType> messageUsages = new Dictionary<string, SendByType>();

		public SqlContractModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Contract, location)
		{
		}

		/// <summary>
		/// The contract's message types by name, with the side that sends each.
		/// </summary>
		public IDictionary<string, SendByType> MessageUsages
		{
			get { return messageUsages; }
		}

		/// <summary>
		/// The user or role that owns the contract.
		/// </summary>
		public IDbObjectReference Owner { get; set; }
	}
}
