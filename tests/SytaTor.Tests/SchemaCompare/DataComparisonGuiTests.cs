using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// Jobs 4 and 5 in the GUI host, on two stand-in databases whose tables Customers and Orders
	/// differ in rows: New Data Comparison runs the SQL Server data comparison wizard into a .dcomp
	/// document.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataComparisonGuiTests
	{
		private static T Field<T>(object instance, string name)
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

		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true).First();
		}

		[Fact]
		public void WizardComparesTheRowsIntoADcompDocument()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			string[] pagesSeen = new string[3];
			string[] pairs = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				Exception failure = null;
				DataExportImport.GuiHostRun.WhenOpen<WizardForm>(form =>
				{
					try
					{
						Button next = Field<Button>(form, "nextButton");
						pagesSeen[0] = form.CurrentPage.GetType().Name;
						Find(Find(form, "sourceDestination"), "edConnection").Text = "Data Source=standin:" + sourceFile + ";Initial Catalog=ShopDev";
						Find(Find(form, "targetDestination"), "edConnection").Text = "Data Source=standin:" + targetFile + ";Initial Catalog=Shop";
						next.PerformClick();
						pagesSeen[1] = form.CurrentPage.GetType().Name;
						next.PerformClick();
						pagesSeen[2] = form.CurrentPage.GetType().Name;
						pairs = ((Devart.SytaTor.Compare.Wizards.DatabaseComparisonMappingPage)form.CurrentPage).PairsTable.Rows.Cast<System.Data.DataRow>()
							.Select(r => r["SourceTable"] + "|" + r["TargetTable"] + " " + r["KeyColumns"]).ToArray();
						Field<Button>(form, "finishButton").PerformClick();
					}
					catch (Exception ex)
					{
						failure = ex;
						form.Close();
					}
				});
				MainForm main = (MainForm)mainWindow;
				main.Menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == "New Data Comparison...").PerformClick();
				if (failure != null)
				{
					throw new Exception("The wizard failed: " + failure, failure);
				}

				ComparisonDocument document = ServiceManager.Documents.OfType<ComparisonDocument>().Single();
				Assert.EndsWith(".dcomp", document.Moniker);
			});

			Assert.Equal(new[] { "SqlDataComparisonConnectionsPage", "SqlDataComparisonOptionsPage", "OwnersMappingPage" }, pagesSeen);
			Assert.Equal(new[] { "[dbo].[Customers]|[dbo].[Customers] id", "[dbo].[Orders]|[dbo].[Orders] id" }, pairs);
			Assert.Contains(StandInFiles.ReadLog(targetFile), c => c.Contains("SELECT * FROM [dbo].[Orders] ORDER BY [id]"));
		}
	}
}
