namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The kind of source or target a comparison reads.
	/// </summary>
	public enum StorageTypes
	{
		/// <summary>
		/// A live SQL Server database.
		/// </summary>
		SqlServerDb,

		/// <summary>
		/// An Azure SQL database.
		/// </summary>
		SqlAzureDb
	}
}
