namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The values of a schema export (Generate Scripts) that its command line carries.
	/// </summary>
	public class SchemaExportCommandLineParameters : BaseCommandLineParameters
	{
		/// <summary>
		/// The connection string of the server the scripts are generated from.
		/// </summary>
		public string ConnectionString { get; set; }

		public string Database { get; set; }

		/// <summary>
		/// The script file written.
		/// </summary>
		public string OutputFile { get; set; }
	}
}
