namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// Writes the command line of Generate Scripts (/script) from its parameters: the connection,
	/// the database and the script file.
	/// </summary>
	public class SchemaExportCommandLineGenerator : BaseCommandLineGenerator
	{
		private readonly SchemaExportCommandLineParameters parameters;

		public SchemaExportCommandLineGenerator(SchemaExportCommandLineParameters parameters)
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
				case "outputfile":
					return parameters.OutputFile ?? string.Empty;
				default:
					return null;
			}
		}
	}
}
