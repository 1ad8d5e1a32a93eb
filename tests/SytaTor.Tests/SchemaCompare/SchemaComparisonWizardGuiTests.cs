using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Report;
using SytaTor.Tests.Data;
using SytaTor.Tests.Monitor;
using Xunit;
using static SytaTor.Tests.SchemaCompare.SchemaSynchronizationWizardGuiTests;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// New Schema Comparison in the GUI host opens the SQL Server schema comparison wizard;
	/// the source and the target are typed in as connections to two stand-in databases, the pages
	/// are gone through and Finish opens a .scomp document whose result control shows each
	/// object's state; the result writes an HTML report, File > Save As writes the .scomp and File >
	/// Open shows its objects' states.
	/// </summary>
	[Collection("ServiceManager")]
	public class SchemaComparisonWizardGuiTests
	{
		[Fact]
		public void WizardComparesTwoDatabasesIntoAScompDocument()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			string scompFile = Path.Combine(Path.GetDirectoryName(sourceFile), "shop.scomp");
			string reportFile = Path.Combine(Path.GetDirectoryName(sourceFile), "shop.html");
			string[] pagesSeen = new string[4];
			string[] rows = null;
			string[] reopened = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				InWizard(() => ClickMenu(mainWindow, "New Schema Comparison..."), form =>
				{
					Button next = Field<Button>(form, "nextButton");
					Button finish = Field<Button>(form, "finishButton");
					pagesSeen[0] = form.CurrentPage.GetType().Name;
					TypeConnections(form, sourceFile, targetFile);
					Assert.True(next.Enabled);
					next.PerformClick();
					pagesSeen[1] = form.CurrentPage.GetType().Name;
					next.PerformClick();
					pagesSeen[2] = form.CurrentPage.GetType().Name;
					Assert.Equal("dbo", MonitorGuiHost.FindAll<Devart.SytaTor.Compare.UI.SchemaMappingOwnersControl>(form.CurrentPage).First().Rows["dbo"]);
					next.PerformClick();
					pagesSeen[3] = form.CurrentPage.GetType().Name;
					Assert.True(finish.Enabled);
					finish.PerformClick();
				});
				MainForm main = (MainForm)mainWindow;

				ComparisonDocument document = ServiceManager.Documents.OfType<ComparisonDocument>().Single();
				Assert.EndsWith(".scomp", document.Moniker);
				Assert.Equal("SqlSchemaCompareControl", document.ComparisonControl.GetType().Name);
				rows = document.ComparisonControl.GridContent.Rows.Cast<System.Data.DataRow>()
					.Select(r => r["ObjectType"] + " " + r["SourceObject"] + "|" + r["TargetObject"] + " " + r["State"]).ToArray();
				document.ComparisonControl.GenerateReport(ReportType.Html, reportFile);
				// File > Save As writes the .scomp; closed, File > Open shows its objects' states.
				Gui.GuiSteps.ChooseFile(scompFile);
				main.FindMenuItem("File", "Save As...").PerformClick();
				ServiceManager.Documents.CloseDocument(document, Devart.Shell.SaveOptions.NoSave);
				Gui.GuiSteps.ChooseFile(scompFile);
				main.FindMenuItem("File", "Open...").PerformClick();
				reopened = ((System.Data.DataTable)((DevExpress.XtraGrid.GridControl)ServiceManager.Documents.OfType<ComparisonDocument>().Single().GetInitialView().Control).DataSource)
					.Rows.Cast<System.Data.DataRow>().Select(r => r["ObjectType"] + " " + r["Name"] + " " + r["State"]).ToArray();
			});

			Assert.Equal(new[] { "SourceTargetPage", "SchemaOptionsPage", "SqlSchemaMappingPage", "SchemaComparisonTableMappingPage" }, pagesSeen);
			Assert.Contains("Table Orders|Orders Different", rows);
			Assert.Contains("Procedure |OldProc TargetOnly", rows);
			XElement scomp = XElement.Load(scompFile);
			Assert.Equal("ShopDev", (string)scomp.Attribute("Source"));
			Assert.Contains(scomp.Elements("Object"), e => (string)e.Attribute("Name") == "dbo.Orders" && (string)e.Attribute("State") == "Different");
			Assert.Contains("<td>TargetOnly</td>", File.ReadAllText(reportFile));
			Assert.Contains("Table dbo.Orders Different", reopened);
			Assert.Contains("Procedure dbo.OldProc TargetOnly", reopened);
		}

		/// <summary>
		/// The source's schema lab mapped onto the target's dbo on the mapping page
		/// (its combo clicked, dbo chosen): the script alters, creates and references the tables in dbo.
		/// Views typed with bare lab. names: the one as the target's is Equal, the
		/// changed one is altered in dbo.
		/// </summary>
		[Fact]
		public void MappedSchemaIsTheTargetsInTheScript()
		{
			string sourceFile = StandInFiles.Copy("garden-lab.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("garden.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "sync.sql");
			string[] rows = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				InWizard(() => ClickMenu(mainWindow, "New Schema Comparison..."), form =>
				{
					TypeConnections(form, sourceFile, targetFile);
					Field<Button>(form, "nextButton").PerformClick();
					Field<Button>(form, "nextButton").PerformClick();
					DataGridView grid = (DataGridView)Find(form.CurrentPage, "gridMapping");
					Gui.GuiSteps.ClickCell(grid, 0, 1);
					Gui.GuiSteps.ClickCell(grid, 0, 1);
					((ComboBox)grid.EditingControl).SelectedItem = "dbo";
					Field<Button>(form, "finishButton").PerformClick();
				});
				rows = ServiceManager.Documents.OfType<ComparisonDocument>().Single().ComparisonControl.GridContent.Rows.Cast<System.Data.DataRow>()
					.Select(r => r["ObjectType"] + " " + r["SourceObject"] + " " + r["State"]).ToArray();
				Synchronize(() => ClickMenu(mainWindow, "Synchronize..."), scriptFile, new string[3]);
				ServiceManager.Documents.OfType<ComparisonDocument>().Single().SetModified(false);
			});

			Assert.Equal(new[]
			{
				"ALTER TABLE [dbo].[Plants] ADD CONSTRAINT [FK_Plants_Growers] FOREIGN KEY ([grower_id]) REFERENCES [dbo].[Growers] ([id])",
				"CREATE TABLE [dbo].[Seeds] (",
				"  [plant_id] int NOT NULL,",
				"  CONSTRAINT [FK_Seeds_Plants] FOREIGN KEY ([plant_id]) REFERENCES [dbo].[Plants] ([id])",
				")",
				"ALTER VIEW dbo.PlantGrowers AS SELECT id, grower_id FROM dbo.Plants"
			}, ChangeLines(scriptFile));
			Assert.Contains("View PlantList Equal", rows);
		}
	}
}
