namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A schema comparison between SQL Server sides.
	/// </summary>
	public class SqlSchemaComparison : SchemaComparison
	{
		/// <summary>
		/// The version number of the server that a synchronization changes (the target's); 0 when
		/// it is not known.
		/// </summary>
		public int GetSyncServerVersion()
		{
			IMetadataProvider provider = TargetProvider;
			return provider != null && provider.ServerInformation != null ? provider.ServerInformation.ServerVersionNumber : 0;
		}
	}
}
