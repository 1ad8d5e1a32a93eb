using System;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Wizards;
using Xunit;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// The export wizard as the GUI host gives it ("DataExportWizard" from the SQL Server
	/// container): it opens with the row count of its table and exports the rows as the
	/// dataexport command does. Run under Xvfb.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataExportWizardGuiHostTests
	{
		private class Table : IDbTable
		{
			public IDataConnectionSupport ConnectionSupport { get; set; }

			public string Name { get; set; }

			public long ObjectId { get; set; }

			public string Owner { get; set; }
		}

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
				IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, DataExportImportFiles.ConnectionString(dataFile))).ConnectionSupport;
				support.Open();
				wizard.Source = new Table { ConnectionSupport = support, Name = "dbo.Orders", ObjectId = 245575913, Owner = "Shop" };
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
		}
	}
}
