/*
 * Drives the GUI host: a handler is registered for DataSourceExportForm, then the New Snapshot...
 * menu item is clicked to open it. Inside the handler each attempt fills fields found by control
 * name, presses Export and records StatusText. The form is closed in finally so the host run can
 * end. All assertions run after the run, against the recorded texts and the files written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell.IDE;
using Devart.SytaTor.Compare;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// New Snapshot in the GUI host opens the export dialog with the SQL Server view model;
	/// a database in single-user mode and a SQL Server 2000 one are refused, a database of SQL
	/// Server 2019 is written as a .snap (XML) that reads back as a comparison side, and as a
	/// scripts folder.
	/// </summary>
	[Collection("ServiceManager")]
	public class SnapshotExportGuiTests
	{
		[Fact]
		public void ExportWritesASnapshotAndRefusesSingleUserAndOldServers()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string singleUserFile = StandInFiles.Copy("singleuser.standin", "SchemaCompare");
			string oldServerFile = StandInFiles.Copy("sql2000.standin", "SchemaCompare");
			string folder = Path.GetDirectoryName(sourceFile);
			string snapshotFile = Path.Combine(folder, "shopdev.snap");
			string scriptsFolder = Path.Combine(folder, "scripts");
			// One status per attempt, in order: single-user database, SQL Server 2000, a valid
			// snapshot, and the scripts folder.
			string[] status = new string[4];
			string viewModel = null;
			string typing = null;
			System.Collections.Generic.List<string> messages = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				// Registered before the menu click that opens the form.
				DataExportImport.GuiHostRun.WhenOpen<DataSourceExportForm>(form =>
				{
					try
					{
						viewModel = form.ViewModel.GetType().Name;
						Control connection = form.Controls.Find("edConnection", true).Single();
						Control database = form.Controls.Find("edDatabase", true).Single();
						Control destination = form.Controls.Find("edDestination", true).Single();
						ComboBox destinationType = (ComboBox)form.Controls.Find("cbDestinationType", true).Single();
						// The destination stays the .snap path for the first three attempts.
						destination.Text = snapshotFile;

						connection.Text = "Data Source=standin:" + singleUserFile + ";Initial Catalog=Shop";
						form.ExportButton.PerformClick();
						status[0] = form.StatusText;

						database.Text = string.Empty;
						connection.Text = "Data Source=standin:" + oldServerFile + ";Initial Catalog=Shop";
						form.ExportButton.PerformClick();
						status[1] = form.StatusText;

						// Typed key by key: no message, and Export refuses until the string reads as one.
						database.Text = string.Empty;
						connection.Text = string.Empty;
						// AnswerMessages collects the texts of any message boxes shown while
						// typing; the list must stay empty.
						messages = Gui.GuiSteps.AnswerMessages(texts =>
						{
							Gui.GuiSteps.Type(connection, "Data Source");
							// Export pressed on a half-typed connection string only sets the
							// status to ask for the source.
							form.ExportButton.PerformClick();
							typing = form.StatusText;
							Gui.GuiSteps.Type(connection, "=standin:" + sourceFile + ";Initial Catalog=ShopDev");
						});
						form.ExportButton.PerformClick();
						status[2] = form.StatusText;

						// Switching the destination type to a scripts folder keeps the valid
						// connection, so the same five objects are written as files.
						destinationType.SelectedItem = Devart.SytaTor.StorageTypes.ScriptsFolder;
						destination.Text = scriptsFolder;
						form.ExportButton.PerformClick();
						status[3] = form.StatusText;
					}
					finally
					{
						form.Close();
					}
				});
				MainForm main = (MainForm)mainWindow;
				main.Menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == "New Snapshot...").PerformClick();
			});

			Assert.Equal("SqlDataExportViewModel", viewModel);
			Assert.Equal(Devart.SytaTor.SqlServer.MsSqlSR.CannotCreateScriptsFolderOnSingleUserDatabase, status[0]);
			Assert.Equal(Devart.SytaTor.SqlServer.MsSqlSR.UnsupportedSqlServerVersionForScriptFolder, status[1]);
			Assert.Empty(messages);
			Assert.Equal("Choose the source.", typing);
			Assert.Equal("5 object(s) exported.", status[2]);
			// The snapshot is XML whose root Database attribute names the source.
			// SqlSnapshotMetadataProvider reads the same five objects back from it.
			XElement snapshot = XElement.Load(snapshotFile);
			Assert.Equal("ShopDev", (string)snapshot.Attribute("Database"));
			Assert.Equal(5, new SqlSnapshotMetadataProvider(null, snapshotFile).GetObjects().Count);
			Assert.Equal("5 object(s) exported.", status[3]);
			// Tables are written under Tables, one file per table named schema.name.sql.
			Assert.True(File.Exists(Path.Combine(scriptsFolder, "Tables", "dbo.Orders.sql")));
		}
	}
}
