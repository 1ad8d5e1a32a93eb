namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Helpers of the comparison pages.
	/// </summary>
	public static class CompareUtils
	{
		/// <summary>
		/// True when a side of the comparison is a database backup: its tables are fixed by the
		/// backup, so their mapping is not edited.
		/// </summary>
		public static bool HasComparisonBackup(DataComparison comparison)
		{
			return IsBackup(comparison.SourceProvider) || IsBackup(comparison.TargetProvider);
		}

		private static bool IsBackup(IMetadataProvider provider)
		{
			return provider != null && provider.Type == StorageTypes.Backup;
		}
	}
}
