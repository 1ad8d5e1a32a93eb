using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Wizards;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// The export wizard the module registers as "DataExportWizard", resolved after the host has
	/// loaded the module: its row count (DataTable rows, or the sysindexes / sys.partitions query
	/// by server version). Its window in the GUI host: DataExportWizardGuiHostTests.
	/// </summary>
	[Collection("ServiceManager")]
	public class ExportRowCountWizardTests
	{
		private class Table : IDbTable
		{
			public IDataConnectionSupport ConnectionSupport { get; set; }

			public string Name { get; set; }

			public long ObjectId { get; set; }

			public string Owner { get; set; }
		}

		/// <summary>
		/// Starts the command-line host (no command: it lists the commands) and resolves the wizard
		/// from the SQL Server container while the host runs.
		/// </summary>
		private static T WithWizard<T>(Func<DataExportWizard, T> use)
		{
			TextWriter savedOut = Console.Out;
			Console.SetOut(new StringWriter());
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new string[0]);
					IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
					IWizard wizard = container.Resolve<IWizard>("DataExportWizard", container);
					Assert.Equal("ExportRowCountWizard", wizard.GetType().Name);
					return use((DataExportWizard)wizard);
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
			}
		}

		private static Table OpenTable(string dataFile)
		{
			IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, DataExportImportFiles.ConnectionString(dataFile))).ConnectionSupport;
			support.Open();
			return new Table { ConnectionSupport = support, Name = "dbo.Orders", ObjectId = 245575913, Owner = "Shop" };
		}

		[Fact]
		public void DataTableCountIsItsRowCount()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("id", typeof(int));
			table.Rows.Add(1);
			table.Rows.Add(2);
			table.Rows.Add(3);

			long? count = WithWizard(wizard => wizard.Export.GetTotalRowsCount(table));

			Assert.Equal(3, count);
		}

		[Fact]
		public void TableCountAddsThePartitionsOfSysPartitions()
		{
			string dataFile = DataExportImportFiles.Copy("shop.standin", DataExportImportFiles.NewDirectory());

			long? count = WithWizard(wizard => wizard.Export.GetTotalRowsCount(OpenTable(dataFile)));

			Assert.Equal(350, count);
			string query = StandInFiles.ReadLog(dataFile).Find(c => c.Contains("sys.partitions"));
			Assert.Equal("SELECT spa.rows FROM sys.partitions AS spa WHERE spa.index_id < 2 AND spa.object_id = 245575913", query);
		}

		[Fact]
		public void TableCountBeforeVersion9ReadsSysindexesAndIsNullWithoutAValue()
		{
			string dataFile = DataExportImportFiles.Copy("sql2000.standin", DataExportImportFiles.NewDirectory());

			long?[] counts = WithWizard(wizard =>
			{
				Table table = OpenTable(dataFile);
				// Only NULLs, then no row at all.
				return new[] { wizard.Export.GetTotalRowsCount(table), wizard.Export.GetTotalRowsCount(table) };
			});

			Assert.Equal(new long?[] { null, null }, counts);
			List<string> queries = StandInFiles.ReadLog(dataFile).FindAll(c => c.Contains("sysindexes"));
			Assert.Equal(2, queries.Count);
			Assert.Equal("SELECT rowcnt FROM sysindexes AS si WHERE indid < 2 and si.id = 245575913", queries[0]);
		}

		[Fact]
		public void OtherSourcesHaveNoCount()
		{
			Assert.Null(WithWizard(wizard => wizard.Export.GetTotalRowsCount("dbo.Orders")));
		}
	}
}
