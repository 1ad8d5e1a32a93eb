namespace Devart.SytaTor
{
	/// <summary>
	/// What a connection knows of its server: version, edition and capabilities, read from the
	/// server once the connection is open. Properties (GetProperty) include "IsSqlAzure",
	/// "IsAzureSynapse", "Edition" and "DefaultBackupPath"; capabilities (IsPropertySupported)
	/// include "SupportsSystemView", "SupportsBackupDatabase" and "SupportExtendedEvents".
	/// </summary>
	public interface IServerInformation : IPropertyProvider
	{
		/// <summary>
		/// The product version as the server gives it, e.g. "15.0.2000.5"; empty when unknown.
		/// </summary>
		string ServerVersion { get; }

		/// <summary>
		/// The version as a number: major * 1000000 + minor * 10000 + build (9000000 is SQL Server
		/// 2005); 0 when unknown.
		/// </summary>
		int ServerVersionNumber { get; }
	}
}
