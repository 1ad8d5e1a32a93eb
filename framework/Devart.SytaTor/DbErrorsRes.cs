namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of data layer errors.
	/// </summary>
	public static class DbErrorsRes
	{
		public static string InvalidConnectionString { get { return "The connection string '{0}' is not valid: {1}"; } }

		public static string DataSynchronizationWizard_EmptyDirectory { get { return "Enter the folder the large values are synchronized through."; } }
	}
}
