using System;

namespace Devart.SytaTor.UI
{
	/// <summary>
	/// Makes a connection model of the product's provider (SQL Server) or of the model it starts
	/// from; the Name parameter names the connection.
	/// </summary>
	public class ConnectionModelBuilder : IConnectionModelBuilder
	{
		private readonly Guid provider;
		private string connectionString;
		private string name;

		public ConnectionModelBuilder()
		{
			provider = Constants.SqlProviderId;
		}

		public ConnectionModelBuilder(IDataConnectionModel model)
		{
			provider = model.Provider;
			connectionString = model.ConnectionString;
			name = model.Name;
		}

		public IConnectionModelBuilder SetConnectionString(string connectionString)
		{
			this.connectionString = connectionString;
			return this;
		}

		/// <summary>
		/// Sets Name; other parameters go into the connection string.
		/// </summary>
		public void SetParameter(string name, string value)
		{
			if (string.Equals(name, "Name", StringComparison.OrdinalIgnoreCase))
			{
				this.name = value;
				return;
			}
			var builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
			builder[name] = value;
			connectionString = builder.ConnectionString;
		}

		/// <summary>
		/// Sets a parameter from its invariant text (see SetParameter(string, string)).
		/// </summary>
		public void SetParameter(string name, object value)
		{
			SetParameter(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		public IDataConnectionModel Build()
		{
			return new DataConnectionModel(provider, connectionString ?? string.Empty, name);
		}
	}
}
