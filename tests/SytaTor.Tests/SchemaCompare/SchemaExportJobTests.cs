using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Interfaces.SchemaTools;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// Generate Scripts through the ISchemaExport service that the schema-tools
	/// module registers, resolved from the SQL Server provider's container of the host, with the
	/// options of the Generate Scripts wizard page, on a stand-in database.
	/// </summary>
	[Collection("ServiceManager")]
	public class SchemaExportJobTests
	{
		private static string Export(string dataFile, Action<IOptionGroup, ISchemaExportTemplate> setUp)
		{
			string script = null;
			CommandLineRun.Run(new[] { "/?" }, out _, out _, host =>
			{
				IOptionGroup options = ServiceManager.Options.GetOptionGroup("SqlServerGenerateScriptsWizard").Clone();
				options.SetValue("GenerateScriptHeader", false);
				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				ISchemaExportTemplate template = container.Resolve<ISchemaExportTemplate>();
				template.Database = "Sales";
				template.Options = options;
				setUp(options, template);
				IDataConnectionSupport support = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Sales")).ConnectionSupport;
				try
				{
					using (StringWriter writer = new StringWriter())
					{
						container.Resolve<ISchemaExport>().Export(support, template, writer);
						script = writer.ToString();
					}
				}
				finally
				{
					support.Close();
				}
			});
			// The given statements end their lines with CR LF, the others with the platform's end.
			return script.Replace("\r\n", "\n");
		}

		[Fact]
		public void GenerateScriptsWritesGuardsCreatesAndDataInsideKeyToggles()
		{
			string dataFile = StandInFiles.Copy("sales.standin", "SchemaCompare");
			string script = Export(dataFile, (options, template) =>
			{
				options.SetValue("DisableForeignKeys", true);
				template.IncludeData = true;
			});

			string[] order =
			{
				"USE Sales\nGO",
				"IF DB_NAME() <> N'Sales' SET NOEXEC ON\nGO",
				"CREATE TABLE [dbo].[Customers]",
				"CREATE TABLE [dbo].[Orders]",
				"CREATE VIEW dbo.OrderTotals",
				"CREATE PROCEDURE dbo.GetCustomer",
				"ALTER TABLE [dbo].[Customers] NOCHECK CONSTRAINT ALL",
				"PRINT (N'Dumping data for table dbo.Customers')",
				"INSERT [dbo].[Customers]([id], [name]) VALUES (1, N'Alice')",
				"INSERT [dbo].[Customers]([id], [name]) VALUES (2, N'O''Brien')",
				"SET IDENTITY_INSERT [dbo].[Orders] ON",
				"INSERT [dbo].[Orders]([id], [customer_id], [total]) VALUES (10, 1, 12.50)",
				"INSERT [dbo].[Orders]([id], [customer_id], [total]) VALUES (11, 2, NULL)",
				"ALTER TABLE [dbo].[Customers] WITH CHECK CHECK CONSTRAINT ALL",
				"ALTER TABLE [dbo].[Orders] WITH CHECK CHECK CONSTRAINT ALL",
				"SET NOEXEC OFF\nGO"
			};
			int at = 0;
			foreach (string part in order)
			{
				int found = script.IndexOf(part, at, StringComparison.Ordinal);
				Assert.True(found >= 0, "Not found after position " + at + ": " + part + "\n" + script);
				at = found + part.Length;
			}
			// The data is read under READ COMMITTED, and the session's own level comes back after.
			var log = StandInFiles.ReadLog(dataFile);
			int readCommitted = log.FindIndex(c => c.Contains("SET TRANSACTION ISOLATION LEVEL READ COMMITTED"));
			Assert.True(readCommitted >= 0);
			Assert.True(log.FindIndex(c => c.Contains("FROM [dbo].[Orders]")) > readCommitted);
			Assert.Contains(log, c => c.Contains("SET TRANSACTION ISOLATION LEVEL REPEATABLE READ"));
		}

		// Only the objects the template names are scripted; without USE there is no NOEXEC guard,
		// and without data no key statements or INSERTs.
		[Fact]
		public void NamedObjectsOnlyWithoutUseOrData()
		{
			string dataFile = StandInFiles.Copy("sales.standin", "SchemaCompare");
			string script = Export(dataFile, (options, template) =>
			{
				options.SetValue("ScriptUseDatabase", false);
				options.SetValue("DisableForeignKeys", true);
				template.ExportAll = false;
				template.DatabaseObjects["View"] = new List<string> { "dbo.OrderTotals" };
				template.DatabaseObjects["Table"] = new List<string> { "Customers" };
			});

			Assert.Contains("CREATE TABLE [dbo].[Customers]", script);
			Assert.Contains("CREATE VIEW dbo.OrderTotals", script);
			Assert.DoesNotContain("CREATE TABLE [dbo].[Orders]", script);
			Assert.DoesNotContain("GetCustomer", script);
			Assert.DoesNotContain("USE ", script);
			Assert.DoesNotContain("NOEXEC", script);
			Assert.DoesNotContain("INSERT", script);
			Assert.DoesNotContain("NOCHECK", script);
		}

		// Generate Script As on a view selected in the Database Explorer puts the script of the view
		// (and of no other object), read from its database and headed with that database, on the
		// clipboard; it is off on a database or schema node. Generate Scripts is on the menu.
		[Fact]
		public void GenerateScriptAsCommandPutsTheObjectsScriptOnTheClipboard()
		{
			string dataFile = StandInFiles.Copy("sales.standin", "SchemaCompare");
			string script = null;
			List<bool> enabled = new List<bool>();
			GuiHostRunner.Run(mainWindow =>
			{
				Devart.Shell.IDE.MainForm form = (Devart.Shell.IDE.MainForm)mainWindow;
				Assert.NotNull(form.FindMenuItem("SchemaTools", "Generate Scripts..."));
				ToolStripMenuItem scriptAs = form.FindMenuItem("SchemaTools", "Generate Script As");
				TreeView tree = GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=master");
				GuiSteps.SelectDatabase("Sales");
				enabled.Add(GuiSteps.IsEnabled(scriptAs));
				GuiSteps.SelectObject("Sales", "dbo", "OrderTotals");
				tree.SelectedNode = tree.SelectedNode.Parent;
				enabled.Add(GuiSteps.IsEnabled(scriptAs));
				GuiSteps.SelectObject("Sales", "dbo", "OrderTotals");
				enabled.Add(GuiSteps.IsEnabled(scriptAs));
				Clipboard.Clear();
				scriptAs.PerformClick();
				script = Clipboard.GetText();
			});

			Assert.Equal(new[] { false, false, true }, enabled);
			Assert.Contains("-- Database: Sales", script);
			Assert.Contains("CREATE VIEW dbo.OrderTotals", script);
			Assert.Contains("USE Sales", script);
			Assert.DoesNotContain("CREATE TABLE", script);
			Assert.DoesNotContain("GetCustomer", script);
		}
	}
}
