using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// Synchronize on a schema comparison document in the GUI host runs the SQL Server
	/// synchronization wizard (options, the before/after scripts page, the output page); saving
	/// to a file writes USE, the before script, the changes and the after script, and the script
	/// opens in a SQL document.
	/// </summary>
	[Collection("ServiceManager")]
	public class SchemaSynchronizationWizardGuiTests
	{
		internal static T Field<T>(object instance, string name)
		{
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(instance);
				}
			}
			throw new MissingFieldException(instance.GetType().Name, name);
		}

		/// <summary>
		/// The lines of the saved script's changes: those between BEGIN and COMMIT TRANSACTION but
		/// the GO lines and the error checks.
		/// </summary>
		internal static string[] ChangeLines(string scriptFile)
		{
			return File.ReadAllLines(scriptFile).SkipWhile(l => l != "BEGIN TRANSACTION").Skip(1).TakeWhile(l => l != "COMMIT TRANSACTION").Where(l => l != "GO" && l != "IF @@ERROR <> 0 SET NOEXEC ON").ToArray();
		}

		internal static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).First();
		}

		internal static void ClickMenu(Form mainWindow, string text)
		{
			((Devart.Shell.IDE.MainForm)mainWindow).Menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == text).PerformClick();
		}

		/// <summary>
		/// Types the connections to the two stand-in databases into a comparison wizard's first page
		/// key by key: no message shows, and Finish is enabled only once the source's string reads as one.
		/// </summary>
		internal static void TypeConnections(Form form, string sourceFile, string targetFile)
		{
			Control source = Find(Find(form, "sourceDestination"), "edConnection");
			Assert.Empty(Gui.GuiSteps.AnswerMessages(texts =>
			{
				Gui.GuiSteps.Type(Find(Find(form, "targetDestination"), "edConnection"), "Data Source=standin:" + targetFile + ";Initial Catalog=Shop");
				Gui.GuiSteps.Type(source, "Data Source");
				Assert.False(Field<Button>(form, "finishButton").Enabled);
				Gui.GuiSteps.Type(source, "=standin:" + sourceFile + ";Initial Catalog=ShopDev");
				Assert.True(Field<Button>(form, "finishButton").Enabled);
			}));
		}

		/// <summary>
		/// A comparison document of the two stand-in databases: the menu command (New Schema
		/// Comparison: a .scomp), the connections typed into its first page, Finish.
		/// </summary>
		internal static ComparisonDocument OpenComparison(Form mainWindow, string sourceFile, string targetFile, string command = "New Schema Comparison...")
		{
			InWizard(() => ClickMenu(mainWindow, command), form =>
			{
				TypeConnections(form, sourceFile, targetFile);
				Field<Button>(form, "finishButton").PerformClick();
			});
			return ServiceManager.Documents.OfType<ComparisonDocument>().Single();
		}

		/// <summary>
		/// Runs the steps on the wizard that open shows; a step that fails closes the wizard and
		/// fails the test.
		/// </summary>
		internal static void InWizard(Action open, Action<WizardForm> steps)
		{
			Exception failure = null;
			DataExportImport.GuiHostRun.WhenOpen<WizardForm>(form =>
			{
				try
				{
					steps(form);
				}
				catch (Exception ex)
				{
					failure = ex;
					form.Close();
				}
			});
			open();
			if (failure != null)
			{
				throw new Exception("The wizard failed: " + failure, failure);
			}
		}

		/// <summary>
		/// Goes through the synchronization wizard that open shows to Finish with the script saved
		/// to the file (executed when it is null); pagesSeen gets its pages.
		/// </summary>
		internal static void Synchronize(Action open, string scriptFile, string[] pagesSeen)
		{
			InWizard(open, form =>
			{
				Button next = Field<Button>(form, "nextButton");
				pagesSeen[0] = form.CurrentPage.Name;
				next.PerformClick();
				pagesSeen[1] = form.CurrentPage.GetType().Name;
				next.PerformClick();
				pagesSeen[2] = form.CurrentPage.GetType().Name;
				((RadioButton)Find(form.CurrentPage, scriptFile != null ? "rbSaveToFile" : "rbExecute")).Checked = true;
				Find(form.CurrentPage, "edFileName").Text = scriptFile ?? string.Empty;
				Field<Button>(form, "finishButton").PerformClick();
			});
		}

		[Fact]
		public void WizardWritesTheScriptWithTheAdditionalScriptsAndOpensIt()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");
			string[] pagesSeen = new string[3];
			WizardResultState state = WizardResultState.None;
			string openedText = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
				IOptionGroup options = document.ComparisonControl.Comparison.Options;
				options.SetValue("ExecuteCustomScriptTypeBefore", ExecuteCustomScriptType.Before | ExecuteCustomScriptType.UseEmbeddedScript);
				options.SetValue("EmbeddedScriptBefore", "PRINT 'before'");
				options.SetValue("ExecuteCustomScriptTypeAfter", ExecuteCustomScriptType.Before | ExecuteCustomScriptType.UseEmbeddedScript);
				options.SetValue("EmbeddedScriptAfter", "PRINT 'after'");
				Synchronize(() => state = document.ComparisonControl.Synchronize().State, scriptFile, pagesSeen);
				ISqlDocument script = ServiceManager.Documents.OfType<ISqlDocument>().Single(d => d.Moniker == scriptFile);
				openedText = script.Sql;
				document.SetModified(false);
			});

			Assert.Equal(new[] { "SqlSchemaSynchronizationOptionsPage", "DatabaseSynchronizationAdditionalScriptsPage`1", "SqlSynchronizationOutputPage" }, pagesSeen);
			Assert.Equal(WizardResultState.Successful, state);
			string text = File.ReadAllText(scriptFile);
			Assert.Equal(text, openedText);
			int use = text.IndexOf("USE [Shop]", StringComparison.Ordinal);
			int before = text.IndexOf("PRINT 'before'", StringComparison.Ordinal);
			int drop = text.IndexOf("DROP PROCEDURE [dbo].[OldProc]", StringComparison.Ordinal);
			int after = text.IndexOf("PRINT 'after'", StringComparison.Ordinal);
			Assert.True(use >= 0 && use < before && before < drop && drop < after, text);
			Assert.Contains("NewProc", text);
		}

		/// <summary>
		/// A changed table is altered in place (its trigger, foreign key and CHECK stay), its foreign
		/// key to a table dropped with it dropped before that table, the UNIQUE key and CHECK on its
		/// altered column dropped before and added after; a table
		/// that differs only in a CHECK shows as different and gets just that constraint dropped and
		/// added; a new table is created with its foreign keys and CHECK after the tables they
		/// reference.
		/// </summary>
		[Fact]
		public void TablesAreAlteredInPlaceAndCreatedWithTheirConstraints()
		{
			string sourceFile = StandInFiles.Copy("library-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("library.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");
			string[] rows = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
				rows = document.ComparisonControl.GridContent.Rows.Cast<System.Data.DataRow>().Select(r => r["SourceObject"] + "|" + r["TargetObject"] + " " + r["State"]).ToArray();
				Synchronize(() => ClickMenu(mainWindow, "Synchronize..."), scriptFile, new string[3]);
				document.SetModified(false);
			});

			Assert.Equal(new[] { "|Publishers TargetOnly", "Authors|Authors Equal", "Books|Books Different", "Loans| SourceOnly", "Members|Members Different", "trBooks_Audit|trBooks_Audit Equal", "vHives| SourceOnly", "vYards| SourceOnly" }, rows.OrderBy(r => r));
			Assert.Equal(new[]
			{
				"ALTER TABLE [dbo].[Books] DROP CONSTRAINT [UQ_Books_title]",
				"ALTER TABLE [dbo].[Books] DROP CONSTRAINT [FK_Books_Publishers]",
				"ALTER TABLE [dbo].[Books] DROP CONSTRAINT [CK_Books_title]",
				"ALTER TABLE [dbo].[Members] DROP CONSTRAINT [CK_Members_name]",
				"DROP TABLE [dbo].[Publishers]",
				"ALTER TABLE [dbo].[Books] DROP COLUMN [notes]",
				"ALTER TABLE [dbo].[Books] DROP COLUMN [publisher_id]",
				"ALTER TABLE [dbo].[Books] ALTER COLUMN [title] nvarchar(200) NOT NULL",
				"ALTER TABLE [dbo].[Books] ADD [isbn] nvarchar(13) NULL",
				"ALTER TABLE [dbo].[Books] ADD CONSTRAINT [UQ_Books_title] UNIQUE ([title])",
				"ALTER TABLE [dbo].[Books] ADD CONSTRAINT [CK_Books_title] CHECK (len([title])>(0))",
				"ALTER TABLE [dbo].[Members] ADD CONSTRAINT [CK_Members_name] CHECK (len([name])>(0))",
				"CREATE TABLE [dbo].[Loans] (",
				"  [id] int NOT NULL,",
				"  [book_id] int NOT NULL,",
				"  [member_id] int NOT NULL,",
				"  CONSTRAINT [PK_Loans] PRIMARY KEY ([id]),",
				"  CONSTRAINT [FK_Loans_Books] FOREIGN KEY ([book_id]) REFERENCES [dbo].[Books] ([id]),",
				"  CONSTRAINT [FK_Loans_Members] FOREIGN KEY ([member_id]) REFERENCES [dbo].[Members] ([id]),",
				"  CONSTRAINT [CK_Loans_ids] CHECK ([book_id]>(0))",
				")",
				"CREATE VIEW [dbo].[vYards] AS SELECT id FROM [dbo].[Authors]",
				"CREATE VIEW dbo.vHives AS SELECT id FROM vYards"
			}, ChangeLines(scriptFile));
		}

		/// <summary>
		/// Key columns that foreign keys reference are widened (Crates.code, whose UNIQUE key Loads,
		/// which is Equal, references; Fields.id with Furrows.field_id): the foreign keys are dropped
		/// before the keys and added again after them, each once.
		/// </summary>
		[Fact]
		public void ForeignKeysOnAWidenedKeyAreDroppedBeforeItAndAddedAfter()
		{
			string sourceFile = StandInFiles.Copy("depot-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("depot.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
				Synchronize(() => ClickMenu(mainWindow, "Synchronize..."), scriptFile, new string[3]);
				document.SetModified(false);
			});

			Assert.Equal(new[]
			{
				"ALTER TABLE [dbo].[Loads] DROP CONSTRAINT [FK_Loads_Crates]",
				"ALTER TABLE [dbo].[Furrows] DROP CONSTRAINT [FK_Furrows_Fields]",
				"ALTER TABLE [dbo].[Crates] DROP CONSTRAINT [UQ_Crates_code]",
				"ALTER TABLE [dbo].[Fields] DROP CONSTRAINT [PK_Fields]",
				"ALTER TABLE [dbo].[Crates] ALTER COLUMN [code] varchar(12) NOT NULL",
				"ALTER TABLE [dbo].[Crates] ADD CONSTRAINT [UQ_Crates_code] UNIQUE ([code])",
				"ALTER TABLE [dbo].[Fields] ALTER COLUMN [id] varchar(12) NOT NULL",
				"ALTER TABLE [dbo].[Fields] ADD CONSTRAINT [PK_Fields] PRIMARY KEY ([id])",
				"ALTER TABLE [dbo].[Furrows] ALTER COLUMN [field_id] varchar(12) NOT NULL",
				"ALTER TABLE [dbo].[Furrows] ADD CONSTRAINT [FK_Furrows_Fields] FOREIGN KEY ([field_id]) REFERENCES [dbo].[Fields] ([id])",
				"ALTER TABLE [dbo].[Loads] ADD CONSTRAINT [FK_Loads_Crates] FOREIGN KEY ([crate_code]) REFERENCES [dbo].[Crates] ([code])"
			}, ChangeLines(scriptFile));
		}

		/// <summary>
		/// A snapshot made by New Snapshot as the source: its new tables are created after the new
		/// tables their foreign keys reference (Loans after Members, whose name sorts after it), its
		/// new views after the views they select from (vHives after vYards).
		/// </summary>
		[Fact]
		public void SnapshotSourceCreatesNewTablesAfterTheTablesTheyReference()
		{
			string sourceFile = StandInFiles.Copy("library-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			string snapshotFile = Path.Combine(Path.GetDirectoryName(sourceFile), "library.snap");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				DataExportImport.GuiHostRun.WhenOpen<DataSourceExportForm>(form =>
				{
					Find(form, "edConnection").Text = "Data Source=standin:" + sourceFile + ";Initial Catalog=LibraryDev";
					Find(form, "edDestination").Text = snapshotFile;
					form.ExportButton.PerformClick();
					form.Close();
				});
				ClickMenu(mainWindow, "New Snapshot...");
				DataExportImport.GuiHostRun.WhenOpen<WizardForm>(form =>
				{
					((ComboBox)Find(Find(form, "sourceDestination"), "cbType")).SelectedItem = StorageTypes.Snapshot;
					Find(form, "edSnapshotPath").Text = snapshotFile;
					Find(Find(form, "targetDestination"), "edConnection").Text = "Data Source=standin:" + targetFile + ";Initial Catalog=Shop";
					Field<Button>(form, "finishButton").PerformClick();
				});
				ClickMenu(mainWindow, "New Schema Comparison...");
				Synchronize(() => ClickMenu(mainWindow, "Synchronize..."), scriptFile, new string[3]);
				ServiceManager.Documents.OfType<ComparisonDocument>().Single().SetModified(false);
			});

			Assert.Equal(new[] { "CREATE TABLE [dbo].[Authors] (", "CREATE TABLE [dbo].[Books] (", "CREATE TABLE [dbo].[Members] (", "CREATE TABLE [dbo].[Loans] (" }, File.ReadAllLines(scriptFile).Where(l => l.StartsWith("CREATE TABLE", StringComparison.Ordinal)));
			Assert.Equal(new[] { "CREATE VIEW [dbo].[vYards] AS SELECT id FROM [dbo].[Authors]", "CREATE VIEW dbo.vHives AS SELECT id FROM vYards" }, File.ReadAllLines(scriptFile).Where(l => l.StartsWith("CREATE VIEW", StringComparison.Ordinal)));
		}

		/// <summary>
		/// With an SQL Server Management Studio chosen as the synchronization editor, the saved
		/// script is opened in the program registered at its StubExePath (the stand-in, which logs
		/// its arguments): the script, -S with the target's server and -d with its database.
		/// </summary>
		[Fact]
		public void ScriptOpensInTheManagementStudioChosen()
		{
			const string key = @"Software\Microsoft\AppEnv\15.0\Apps\ssms_16.0";
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");
			string log = Path.Combine(Path.GetDirectoryName(sourceFile), "ssms.log");
			Environment.SetEnvironmentVariable("SSMS_STANDIN_LOG", log);
			using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
			{
				registryKey.SetValue("StubExePath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ssms.StandIn.exe"));
			}
			try
			{
				Gui.GuiHostRunner.Run(mainWindow =>
				{
					IOptionGroup editorOptions = ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
					editorOptions.SetValue("SynchronizationEditorType", Devart.SytaTor.Compare.EditorType.MSSMS19);
					try
					{
						ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
						Synchronize(() => Assert.Equal(WizardResultState.Successful, document.ComparisonControl.Synchronize().State), scriptFile, new string[3]);
						Assert.Empty(ServiceManager.Documents.OfType<ISqlDocument>());
						document.SetModified(false);
					}
					finally
					{
						editorOptions.SetValue("SynchronizationEditorType", Devart.SytaTor.Compare.EditorType.Internal);
					}
				});
				for (int i = 0; i < 100 && !File.Exists(log); i++)
				{
					System.Threading.Thread.Sleep(100);
				}
				Assert.Equal(scriptFile + " | -S | standin:" + targetFile + " | -d | Shop | -Nosplash", File.ReadAllText(log).Trim());
			}
			finally
			{
				Environment.SetEnvironmentVariable("SSMS_STANDIN_LOG", null);
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key, false);
			}
		}
	}
}
