using System;
using System.IO;
using SytaTor.Tests.Data;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// Copies the data export and import test files (this folder) into a fresh directory per test,
	/// so the stand-in's entry counts and log start anew.
	/// </summary>
	internal static class DataExportImportFiles
	{
		public static string NewDirectory()
		{
			string directory = Path.Combine(Path.GetTempPath(), "sytator-dataexport-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			return directory;
		}

		public static string Copy(string name, string directory)
		{
			string target = Path.Combine(directory, name);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataExportImport", name), target);
			return target;
		}

		public static string ConnectionOption(string dataFile)
		{
			return "/connection:Data Source=standin:" + dataFile + ";Initial Catalog=Shop";
		}

		public static string ConnectionString(string dataFile)
		{
			return "Data Source=standin:" + dataFile + ";Initial Catalog=Shop";
		}
	}
}
