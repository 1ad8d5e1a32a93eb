namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// Writes the command line of a snapshot export from its parameters; compress and decrypt
	/// carry Yes or No.
	/// </summary>
	public class SnapshotCommandLineGenerator : BaseCommandLineGenerator
	{
		private readonly SnapshotCommandLineParameters parameters;

		public SnapshotCommandLineGenerator(SnapshotCommandLineParameters parameters)
		{
			this.parameters = parameters;
		}

		protected override string GetAttributeValue(string attribute)
		{
			switch (attribute)
			{
				case "connection":
					return parameters.ConnectionString ?? string.Empty;
				case "database":
					return parameters.Database ?? string.Empty;
				case "file":
					return parameters.SnapshotFile ?? string.Empty;
				case "compress":
					return parameters.NeedCompress ? "Yes" : "No";
				case "decrypt":
					return parameters.NeedDecrypt ? "Yes" : "No";
				default:
					return null;
			}
		}
	}
}
