/*
 * Supplies usage samples for the "dataimport" command. When no parameter is given and the
 * DataImport feature is available, it returns the formatted import examples. Any other command,
 * parameter or feature state goes to the base provider.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Commands
{
		[CommandLineProvider("dataimport", Feature = "DataImportCommandLine")]
		internal class DataImportCommandLine : Devart.SytaTor.DataImport.DataImportCommandLineProvider
		{
			public override string GetSamples(string command, string parameter, CommandLineOutputFormatType format)
			{
				if (!string.IsNullOrEmpty(parameter))
				{
					return base.GetSamples(command, parameter, format);
				}
								
if (command == "dataimport" && ServiceManager.Features.IsAvailable("DataImport"))
				{
						return base.FormatSamples(SqlDataExportImportSR.CmdLineDataImportExamples, format);
					}

					return base.GetSamples(command, parameter, format);
			}
		}
}
