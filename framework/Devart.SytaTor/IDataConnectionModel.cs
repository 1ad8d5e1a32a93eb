using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// The stored form of a connection: its name, provider and connection string.
	/// </summary>
	public interface IDataConnectionModel
	{
		string Name { get; }

		Guid Provider { get; }

		string ConnectionString { get; }

		/// <summary>
		/// Reads one parameter (keyword) of the connection string; false when it is not given.
		/// </summary>
		bool TryGetParameter(string name, out string value);
	}
}
