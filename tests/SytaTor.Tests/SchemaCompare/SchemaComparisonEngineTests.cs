/*
 * Tests compare two copied database files, ShopDev as source and Shop as target, through
 * SqlSchemaComparison, then check each object's state, save and reload the pairs as a .scomp
 * document, and build and run a synchronization script from them. Connect opens one connection per
 * file and Compare wires a metadata provider over each and fills Result. Both tests close their
 * connections in finally blocks. The synchronization shares the comparison's Result list, so
 * changing an object's Include flag changes what the script contains.
 */
using System;
using System.IO;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// A schema comparison between two stand-in databases read through
	/// the data layer (SqlDatabaseMetadataProvider), its pairs written to a .scomp document, and
	/// the synchronization script that makes the target like the source. The wizards that run
	/// them are not in the build yet.
	/// </summary>
	public class SchemaComparisonEngineTests
	{
		/// <summary>
		/// The data file path follows "standin:" in the connection string and the database name
		/// goes in Initial Catalog; the connection is returned open, so the caller must close it.
		/// </summary>
		private static IDataConnectionSupport Connect(string dataFile, string database)
		{
			IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=" + database)).ConnectionSupport;
			support.Open();
			return support;
		}

		/// <summary>
		/// Each provider reads its catalogue over the given open connection, and the default
		/// options apply; Compare must run before Result is read.
		/// </summary>
		private static SqlSchemaComparison Compare(IDataConnectionSupport source, IDataConnectionSupport target)
		{
			var comparison = new SqlSchemaComparison
			{
				SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, source),
				TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, target),
				ComparisonOptions = new SchemaComparisonOptions()
			};
			comparison.Compare();
			return comparison;
		}

		[Fact]
		public void ComparisonGivesEachObjectsStateAndTheDocumentHoldsThem()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				SqlSchemaComparison comparison = Compare(source, target);

				Assert.Equal(new[]
				{
					"Table dbo.Customers: Equal",
					"Table dbo.Orders: Different",
					"View dbo.OrderTotals: Equal",
					"Procedure dbo.GetCustomer: Different",
					"Procedure dbo.NewProc: SourceOnly",
					"Procedure dbo.OldProc: TargetOnly"
				}, comparison.Result.Select(p => p.ToString()).ToArray());
				// Result[1] is the dbo.Orders pair from the list above: the source DDL carries the
				// added total column and the target DDL its primary key.
				Assert.Contains("[total] decimal(10, 2) NULL", comparison.Result[1].SourceDdl);
				Assert.Contains("CONSTRAINT [PK_Orders] PRIMARY KEY ([id])", comparison.Result[1].TargetDdl);
				// Only what differs is included in a synchronization by default.
				Assert.Equal(4, comparison.Result.Count(p => p.Include));
				// The catalogue was read from the source database, with the queries the provider gives.
				Assert.Contains(StandInFiles.ReadLog(sourceFile), c => c.Contains("FROM sys.objects o JOIN sys.schemas s"));

				// The document is written beside the source copy, then read back by a new
				// ComparisonDocument, which must hold all six pairs with their states.
				string documentFile = Path.Combine(Path.GetDirectoryName(sourceFile), "shop.scomp");
				ComparisonDocument.Save(documentFile, "ShopDev", "Shop", comparison.Result);
				var document = new ComparisonDocument(null, documentFile, null);
				document.Load(documentFile);
				Assert.Equal("ShopDev", document.Source);
				Assert.Equal(6, document.Objects.Count);
				Assert.Equal("TargetOnly", document.Objects.Single(o => o.Name == "dbo.OldProc").State);

				// Without white space ignored the view's extra blanks make it differ.
				var options = new SchemaComparisonOptions();
				// Rerunning Compare on the same comparison with new options rebuilds Result, so
				// the view pair is looked up again by name.
				options.SetValue("IgnoreWhiteSpace", false);
				comparison.ComparisonOptions = options;
				comparison.Compare();
				Assert.Equal(ComparisonState.Different, comparison.Result.Single(p => p.Name == "dbo.OrderTotals").State);
			}
			finally
			{
				// Closing here runs even when an assertion throws.
				source.Close();
				target.Close();
			}
		}

		[Fact]
		public void SynchronizationScriptsChangesInDependencyOrderBetweenTheAdditionalScripts()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			IDataConnectionSupport source = Connect(sourceFile, "ShopDev");
			IDataConnectionSupport target = Connect(targetFile, "Shop");
			try
			{
				SqlSchemaComparison comparison = Compare(source, target);
				var synchronization = new SqlSchemaSynchronization
				{
					SourceProvider = comparison.SourceProvider,
					TargetProvider = comparison.TargetProvider,
					Objects = comparison.Result,
					BeforeScript = "PRINT 'before'",
					AfterScript = "PRINT 'after'"
				};
				string scriptFile = Path.Combine(Path.GetDirectoryName(targetFile), "sync.sql");
				synchronization.WriteScript(scriptFile);

				// GetBatches splits the script text into batches, and only each batch's trimmed
				// first line is kept, so a multi-line statement reduces to one comparable line.
				string[] batches = SchemaSynchronization.GetBatches(File.ReadAllText(scriptFile)).Select(b => b.Split('\n')[0].Trim()).ToArray();
				Assert.Equal(new[]
				{
					"USE [Shop]",
					"PRINT 'before'",
					"DROP PROCEDURE [dbo].[OldProc]",
					"ALTER TABLE [dbo].[Orders] ADD [total] decimal(10, 2) NULL",
					"ALTER PROCEDURE dbo.GetCustomer @id int AS SELECT id, name FROM dbo.Customers WHERE id = @id",
					"CREATE PROCEDURE dbo.NewProc AS SELECT total FROM dbo.OrderTotals",
					"PRINT 'after'"
				}, batches);

				// An object left out is not scripted; the other direction drops what only the source has.
				comparison.Result.Single(p => p.Name == "dbo.Orders").Include = false;
				// Objects is the same list as comparison.Result, so excluding Orders above also
				// removes it from this script. With the direction reversed, ShopDev becomes the
				// target: NewProc is dropped and OldProc created.
				synchronization.SourceToTargetDirection = false;
				string reverse = synchronization.GetScript();
				Assert.StartsWith("USE [ShopDev]", reverse);
				Assert.Contains("DROP PROCEDURE [dbo].[NewProc]", reverse);
				Assert.Contains("CREATE PROCEDURE dbo.OldProc AS SELECT 1", reverse);
				Assert.DoesNotContain("[dbo].[Orders]", reverse);

				// Executed on the target, each batch goes to the server in turn.
				synchronization.SourceToTargetDirection = true;
				// Direction and Include are restored so that Execute sends the same batches as the
				// file written above.
				comparison.Result.Single(p => p.Name == "dbo.Orders").Include = true;
				synchronization.Execute();
				var log = StandInFiles.ReadLog(targetFile);
				int drop = log.FindIndex(c => c == "DROP PROCEDURE [dbo].[OldProc]");
				// The check needs at least one logged entry before the drop, such as the earlier
				// batches.
				Assert.True(drop > 0);
				Assert.Equal("ALTER TABLE [dbo].[Orders] ADD [total] decimal(10, 2) NULL", log[drop + 1]);
				Assert.Equal("PRINT 'after'", log.Last());
			}
			finally
			{
				source.Close();
				target.Close();
			}
		}
	}
}
