/*
 * Compares the dbo.Customers table between two data files copied with StandInFiles.Copy, then
 * checks the result. It covers the paired rows, the SQL Server controller's page and re-compare
 * rules, the synchronization scripts in both directions, and DmlGenerator's literals. Each test
 * opens both connections and closes them in finally, so a failing assertion still releases them.
 * Compare sets the providers, adds the one object keyed by id and runs it. DataSynchronization
 * then takes that comparison as its result.
 */
using System;
using System.IO;
using System.Linq;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// A data comparison of one table between two stand-in databases,
	/// its rows read through the data layer and paired by key, and the DML script that makes the
	/// target's rows like the source's, and the SQL Server controller (CustomDataComparisonController)
	/// built as the host's IoC registration builds it. The wizards run in DataComparisonGuiTests.
	/// </summary>
	public class DataComparisonTests
	{
		/// <summary>
		/// Builds the connection string from the data file and database name and opens the
		/// connection. The caller owns the open connection and must close it.
		/// </summary>
		private static IDataConnectionSupport Connect(string dataFile, string database)
		{
			IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=" + database)).ConnectionSupport;
			support.Open();
			return support;
		}

		/// <summary>
		/// Rows of both sides are paired by the id column. The added object is the one later read
		/// back with its columns and rows.
		/// </summary>
		private static DataComparison Compare(IDataConnectionSupport source, IDataConnectionSupport target)
		{
			var comparison = new DataComparison
			{
				SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, source),
				TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, target)
			};
			comparison.Objects.Add(new DataComparisonObject("dbo", "Customers", "dbo", "Customers", new[] { "id" }));
			comparison.Compare();
			return comparison;
		}

		[Fact]
		public void ComparisonPairsRowsByKeyAndGivesEachRowsState()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				DataComparisonObject customers = Compare(source, target).Objects.Single();

				Assert.Equal(new[] { "id", "name", "email" }, customers.Columns);
				// The id is read from the source values, or from the target values when the source
				// side is null. Ids 1 to 4 in key order give Equal, Different, SourceOnly and
				// TargetOnly.
				Assert.Equal(new[] { "1 Equal", "2 Different", "3 SourceOnly", "4 TargetOnly" },
					customers.Rows.Select(r => (r.SourceValues ?? r.TargetValues)[0] + " " + r.State).ToArray());
				// Row 2 differs only in email, and its target side keeps the old address in column
				// 2.
				Assert.Equal("bob@old.example.com", customers.Rows[1].TargetValues[2]);
				// Each data file's log must show its side read with a query ordered by the key.
				Assert.Contains(StandInFiles.ReadLog(sourceFile), c => c.Contains("SELECT * FROM [dbo].[Customers] ORDER BY [id]"));
				Assert.Contains(StandInFiles.ReadLog(targetFile), c => c.Contains("SELECT * FROM [dbo].[Customers] ORDER BY [id]"));
			}
			finally
			{
				source.Close();
				target.Close();
			}
		}

		[Fact]
		public void ControllerChecksTheConnectionsAndAsksForAComparisonAgainWhenAColumnOptionChanges()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				// Loaded by assembly-qualified name with throwOnError true, so a missing type
				// fails the test at once. The one constructor argument is null.
				Type type = Type.GetType("App.SqlCompare.CustomDataComparisonController, Devart.SytaTor.Compare.UI.SqlServer", true);
				var controller = (DataComparisonWizardController)Activator.CreateInstance(type, new object[] { null });
				// The options group holds two column options, both off at first. One is switched
				// later to test the change check.
				var options = new SimpleOptionGroup();
				options.AddOption("CompareClrTypesAsBinary", false);
				options.AddOption("IgnoreTimestampColumns", false);
				DataComparison comparison = controller.DataComparison;
				comparison.Options = options;
				// Without providers and objects the connections page is not valid.
				Assert.False(controller.IsPageValid("PageDataComparisonConnections"));

				comparison.SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, source);
				comparison.TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, target);
				comparison.Objects.Add(new DataComparisonObject("dbo", "Customers", "dbo", "Customers", new[] { "id" }));
				Assert.True(controller.IsPageValid("PageDataComparisonConnections"));
				// The first check after a valid setup includes a comparison among the operations
				// it asks for.
				controller.UpdateCompareChanges(comparison);
				Assert.True((controller.CompareOperations & CompareOperationType.Compare) != 0);
				Assert.Equal(new[] { ComparisonState.Equal, ComparisonState.Different, ComparisonState.SourceOnly, ComparisonState.TargetOnly },
					comparison.Compare().Single().Rows.Select(r => r.State).ToArray());
				// Storing the settings fixes what the next UpdateCompareChanges compares against.
				// Clearing CompareOperations lets each later check's result be seen on its own.
				controller.ComparisonSettingsStorage.StoreSettings(comparison);
				controller.CompareOperations = CompareOperationType.None;

				// Nothing changed: nothing to do again; timestamp columns ignored: compare again.
				controller.UpdateCompareChanges(comparison);
				Assert.Equal(CompareOperationType.None, controller.CompareOperations);
				options.SetValue("IgnoreTimestampColumns", true);
				controller.UpdateCompareChanges(comparison);
				// Switching IgnoreTimestampColumns asks for the conditions to be rebuilt as well
				// as a new comparison.
				Assert.Equal(CompareOperationType.GetConditions | CompareOperationType.Compare, controller.CompareOperations);
			}
			finally
			{
				source.Close();
				target.Close();
			}
		}

		[Fact]
		public void SynchronizationScriptsDeletesUpdatesAndInsertsByKey()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				DataComparison comparison = Compare(source, target);
				var synchronization = new DataSynchronization
				{
					SourceProvider = comparison.SourceProvider,
					TargetProvider = comparison.TargetProvider,
					ComparisonResult = comparison,
					SourceToTargetDirection = true
				};
				// The script is written next to the target's data file.
				string scriptFile = Path.Combine(Path.GetDirectoryName(targetFile), "datasync.sql");
				synchronization.WriteScript(scriptFile);

				// Going from source to target, the target-only id 4 is deleted, id 2's email is
				// updated and the source-only id 3 is inserted, in that order. The UPDATE sets
				// only the column that differs.
				Assert.Equal(new[]
				{
					"USE [Shop]",
					"GO",
					"DELETE FROM [dbo].[Customers] WHERE [id] = 4",
					"UPDATE [dbo].[Customers] SET [email] = N'bob@new.example.com' WHERE [id] = 2",
					"INSERT INTO [dbo].[Customers] ([id], [name], [email]) VALUES (3, N'Cid', N'cid@example.com')",
					"GO"
				}, File.ReadAllLines(scriptFile));

				// The other way the source's rows are made like the target's.
				synchronization.SourceToTargetDirection = false;
				// With CRLF splitting and empty entries removed, USE and GO sit at 0 and 1, so the
				// three statements start at index 2. Dan's missing email is inserted as NULL.
				string[] lines = synchronization.GetScript().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal("USE [ShopDev]", lines[0]);
				Assert.Equal(new[]
				{
					"DELETE FROM [dbo].[Customers] WHERE [id] = 3",
					"UPDATE [dbo].[Customers] SET [email] = N'bob@old.example.com' WHERE [id] = 2",
					"INSERT INTO [dbo].[Customers] ([id], [name], [email]) VALUES (4, N'Dan', NULL)"
				}, lines.Skip(2).Take(3).ToArray());
			}
			finally
			{
				source.Close();
				target.Close();
			}
		}

		[Fact]
		public void LiteralsAreEscapedAndAKeyMissingOnOneSideIsRefused()
		{
			var generator = new DmlGenerator();
			// Strings become N'' literals with quotes doubled, so O'Neil gives N'O''Neil'. Bytes
			// become 0x hex, so 10 and 255 give 0x0AFF. A DBNull key value is matched with IS NULL
			// rather than = NULL.
			Assert.Equal("UPDATE [dbo].[T] SET [name] = N'O''Neil', [data] = 0x0AFF WHERE [id] = 1 AND [code] IS NULL",
				generator.GetUpdate("[dbo].[T]", new[] { "name", "data" }, new object[] { "O'Neil", new byte[] { 10, 255 } }, new[] { "id", "code" }, new object[] { 1, DBNull.Value }));

			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				var comparison = new DataComparison
				{
					SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, source),
					TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, target)
				};
				// Keyed on customer_no instead of id, Compare throws InvalidOperationException
				// rather than pairing any rows.
				comparison.Objects.Add(new DataComparisonObject("dbo", "Customers", "dbo", "Customers", new[] { "customer_no" }));
				Assert.Throws<InvalidOperationException>(() => comparison.Compare());
			}
			finally
			{
				source.Close();
				target.Close();
			}
		}
	}
}
