namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Rules of the SQL Server comparison.
	/// </summary>
	internal static class SqlCompareUtils
	{
		/// <summary>
		/// Whether a table that moved to another schema can be synchronized with ALTER SCHEMA ...
		/// TRANSFER: the statement runs on the target, which must be SQL Server 2005 (9000000) or
		/// later.
		/// </summary>
		public static bool CanTransferTable(IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
		{
			if (sourceProvider == null || targetProvider == null || targetProvider.ServerInformation == null)
			{
				return false;
			}
			return targetProvider.ServerInformation.ServerVersionNumber >= 9000000;
		}
	}
}
