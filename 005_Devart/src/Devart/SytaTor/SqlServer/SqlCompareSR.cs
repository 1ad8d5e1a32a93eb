namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Texts of the SQL Server Schema and Data Compare.
	/// </summary>
	public static class SqlCompareSR
	{
		public static string EnterPath { get { return "<enter path>"; } }

		public static string SchemaSynchronizationOption_CopyAssembliesFiles { get { return "Copy assembly files to"; } }

		public static string SynchronizationOptions_TransactionIsolationLevel { get { return "Set transaction isolation level to {0}"; } }

		public static string SynchronizationOptions_TransactionIsolationLevelValue { get { return "Transaction isolation level"; } }

		public static string SchemaSynchronizationOption_AddBackupType { get { return "Backup type: {0}"; } }

		public static string SchemaSynchronizationOption_BackupTypeValue { get { return "Backup type"; } }
	}
}
