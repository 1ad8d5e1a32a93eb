// Stands in for SQL Server Management Studio (Ssms.exe), which cannot run here. The compare
// module's SsmsEditorLauncher starts the editor registered at StubExePath with a script file and
// -S/-d/-E/-U switches; this program only appends the arguments it got, one line a run with the
// arguments separated by " | ", to the file named by the SSMS_STANDIN_LOG environment variable
// (else Ssms.StandIn.log beside the program), so that a run can read what was asked for.
using System;
using System.IO;

namespace Ssms.StandIn
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			string log = Environment.GetEnvironmentVariable("SSMS_STANDIN_LOG");
			if (string.IsNullOrEmpty(log))
			{
				log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ssms.StandIn.log");
			}
			File.AppendAllText(log, string.Join(" | ", args) + Environment.NewLine);
			return 0;
		}
	}
}
