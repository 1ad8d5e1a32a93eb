/*
 * Supplies usage samples for the "dataexport" command. When no parameter is given and the
 * DataExport feature is available, it returns the formatted export examples. Every other case goes
 * to the base provider.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Commands
{
		[CommandLineProvider("dataexport", Feature = "DataExportCommandLine")]
		internal class DataExportCommandLine : Devart.SytaTor.DataExportCommandLineProvider
		{
			public override string GetSamples(string command, string parameter, CommandLineOutputFormatType format)
			{
				if (!string.IsNullOrEmpty(parameter))
				{
					return base.GetSamples(command, parameter, format);
				}
if (command == "dataexport" && ServiceManager.Features.IsAvailable("DataExport"))
{
						return base.FormatSamples(SqlDataExportImportSR.CmdLineDataExportExamples, format);
					}

					return base.GetSamples(command, parameter, format);
			}
}
}
