using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Wizards;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// The export wizard as the GUI host gives it ("DataExportWizard" from the SQL Server
	/// container): on a table read from the database, it opens with the row count of the table
	/// and exports its rows from the table's database as the dataexport command does. Run under
	/// Xvfb.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataExportWizardGuiHostTests
	{
		[Fact]
		public void WizardOpensInTheGuiHostWithItsRowCountAndExports()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);
			string outputFile = Path.Combine(directory, "orders.csv");
			string rowsText = null, statusText = null;

			GuiHostRun.Run(delegate
			{
				Assert.Equal(IdeType.Standalone, ServiceManager.Shell.IdeType);
				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				DataExportWizard wizard = (DataExportWizard)container.Resolve<IWizard>("DataExportWizard", container);
				// The table as the project's database reader reads it from Shop, on a connection
				// whose own database is another.
				IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=master")).ConnectionSupport;
				support.Open();
				wizard.Source = new SqlDatabaseMetadataProvider("Shop", support).GetObjects().OfType<SqlTable>().Single();
				wizard.FileName = outputFile;
				GuiHostRun.WhenOpen<DataExportWizardForm>(delegate(DataExportWizardForm form)
				{
					form.ExportButton.PerformClick();
					rowsText = form.RowsText;
					statusText = form.StatusText;
					form.Close();
				});
				wizard.Execute();
			});

			Assert.Equal("Rows: 350", rowsText);
			Assert.StartsWith("2 row(s) exported", statusText);
			Assert.Equal(new[] { "id,customer,total,shipped,note", "1,Alice,12.50,2024-03-01 10:00:00,\"\"", "2,\"Bob, Sons\",99.99,,\"said \"\"hi\"\"\"" }, File.ReadAllLines(outputFile));
			List<string> log = StandInFiles.ReadLog(dataFile);
			Assert.Contains("SELECT * FROM [dbo].[Orders]", log);
			Assert.Contains("USE [Shop]", log);
			Assert.All(log.Where(c => c.StartsWith("USE ", StringComparison.Ordinal)), c => Assert.Equal("USE [Shop]", c));
		}
	}
}
