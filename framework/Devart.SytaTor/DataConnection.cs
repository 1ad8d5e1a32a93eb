using System;
using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor
{
	/// <summary>
	/// A connection made from a connection model; its support is the provider's (SQL Server:
	/// SqlDataConnectionSupport, which hands on to Devart.Data.SqlServer).
	/// </summary>
	public class DataConnection : IDataConnection
	{
		/// <exception cref="NotSupportedException">The model's provider has no connection support.</exception>
		public DataConnection(IDataConnectionModel model)
		{
			if (model == null)
			{
				throw new ArgumentNullException(nameof(model));
			}
			if (model.Provider != Constants.SqlProviderId)
			{
				throw new NotSupportedException("No connection support is known for provider " + model.Provider + ".");
			}
			Provider = model.Provider;
			ConnectionSupport = new SqlDataConnectionSupport(this, model);
			Name = string.IsNullOrEmpty(model.Name) ? ConnectionSupport.ServerIdentity : model.Name;
		}

		public string Name { get; }

		public Guid Provider { get; }

		public IDataConnectionSupport ConnectionSupport { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}
