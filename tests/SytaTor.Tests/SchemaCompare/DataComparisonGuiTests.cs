using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using SytaTor.Tests.Data;
using Xunit;
using static SytaTor.Tests.SchemaCompare.SchemaSynchronizationWizardGuiTests;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// Data comparison and synchronization in the GUI host, on two stand-in databases whose tables Customers (identity
	/// key) and Orders (its child) differ in rows (equal, different, by case or time only,
	/// source-only, target-only): New Data Comparison runs the SQL Server data comparison wizard
	/// into a .dcomp document; Synchronize on it runs the data synchronization wizard; Synchronize
	/// on a schema comparison runs the schema one. The option rules hold in the wizards' grids.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataComparisonGuiTests
	{
		/// <summary>
		/// The rows of the options grid of the page.
		/// </summary>
		private static IEnumerable<GridItem> Rows(Control page)
		{
			PropertyGrid grid = (PropertyGrid)Find(page, "optionsEditControl");
			Func<GridItem, IEnumerable<GridItem>> rows = null;
			rows = item => new[] { item }.Concat(item.PropertyDescriptor == null ? item.GridItems.Cast<GridItem>().SelectMany(rows) : new GridItem[0]);
			GridItem root = (GridItem)typeof(PropertyGrid).GetProperty("RootGridItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
			return rows(root).Where(r => r.PropertyDescriptor != null);
		}

		private static GridItem Row(Control page, string option)
		{
			return Rows(page).First(r => r.PropertyDescriptor.Name == option);
		}

		/// <summary>
		/// Sends the mouse's window messages to the option's row in the options grid of the page, x
		/// from the grid's left; the row is brought into the grid's sight first (as the arrow keys
		/// do) and must show on the page. Returns the grid's view.
		/// </summary>
		private static Control Mouse(Control page, string option, int x, params int[] messages)
		{
			PropertyGrid grid = (PropertyGrid)Find(page, "optionsEditControl");
			GridItem row = Row(page, option);
			grid.SelectedGridItem = row;
			Control view = Field<Control>(grid, "property_grid_view");
			view.Refresh();
			int y = (int)row.GetType().GetProperty("Top", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(row) + Field<int>(view, "row_height") / 2;
			Assert.True(page.Parent.ClientRectangle.Contains(page.Parent.PointToClient(view.PointToScreen(new Point(x, y)))), option + " is out of sight");
			foreach (int message in messages)
			{
				typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { Message.Create(view.Handle, message, (IntPtr)1, (IntPtr)(y << 16 | x)) });
			}
			return view;
		}

		/// <summary>
		/// Ticks or clears an option in the options grid of the page as the user does: a double
		/// click on its row ("Option=text": the text typed into the row, Type; "Option...item": the
		/// item chosen in the row's dialog, Choose); tells whether the other option is then read only.
		/// </summary>
		private static bool Tick(Control page, string option, string other = null)
		{
			string[] typed = option.Split('=');
			string[] chosen = option.Split(new[] { "..." }, StringSplitOptions.None);
			if (typed.Length > 1)
			{
				Type(page, typed[0], typed[1]);
			}
			else if (chosen.Length > 1)
			{
				Choose(page, chosen[0], chosen[1]);
			}
			else
			{
				Mouse(page, option, 24, 0x201, 0x202, 0x203, 0x202);
			}
			return other != null && Row(page, other).PropertyDescriptor.IsReadOnly;
		}

		/// <summary>
		/// Synchronize... on the comparison document with the option rows ticked (Tick) saves the
		/// script to the file and closes the document it opens in. With executeFirst, Execute is
		/// chosen on the output page before the rows are ticked (the data options' rules follow it).
		/// </summary>
		private static void SynchronizeWith(Form mainWindow, string scriptFile, bool executeFirst, params string[] options)
		{
			InWizard(() => ClickMenu(mainWindow, "Synchronize..."), form =>
			{
				Button next = Field<Button>(form, "nextButton");
				if (executeFirst)
				{
					next.PerformClick();
					next.PerformClick();
					((RadioButton)Find(form.CurrentPage, "rbExecute")).Checked = true;
					Field<Button>(form, "previousButton").PerformClick();
					Field<Button>(form, "previousButton").PerformClick();
				}
				foreach (string option in options)
				{
					Tick(form.CurrentPage, option);
				}
				next.PerformClick();
				next.PerformClick();
				((RadioButton)Find(form.CurrentPage, "rbSaveToFile")).Checked = true;
				Find(form.CurrentPage, "edFileName").Text = scriptFile;
				Field<Button>(form, "finishButton").PerformClick();
			});
			ServiceManager.Documents.CloseDocument(ServiceManager.Documents.OfType<ISqlDocument>().Single(), SaveOptions.NoSave);
		}

		/// <summary>
		/// The lines of the second script of the folder that the first lacks ("+"), then the lines
		/// of the first that the second lacks ("-").
		/// </summary>
		private static string[] Diff(string folder, string first, string second)
		{
			string[] from = File.ReadAllLines(Path.Combine(folder, first));
			string[] to = File.ReadAllLines(Path.Combine(folder, second));
			return to.Where(l => !from.Contains(l)).Select(l => "+" + l).Concat(from.Where(l => !to.Contains(l)).Select(l => "-" + l)).ToArray();
		}

		/// <summary>
		/// Clicks the value of the option's row in the options grid of the page, types the text into
		/// its box and presses Enter.
		/// </summary>
		private static void Type(Control page, string option, string text)
		{
			Control view = Mouse(page, option, page.Width * 3 / 4, 0x201, 0x202);
			TextBox box = Field<TextBox>(Field<Control>(view, "grid_textbox"), "textbox");
			box.Text = text;
			Message enter = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
			box.PreProcessMessage(ref enter);
		}

		/// <summary>
		/// Clicks the button of the option's row (its editor's dialog), picks the item in the list
		/// of the dialog that opens, or the folder (a path) in the server's folders, and presses OK.
		/// </summary>
		private static void Choose(Control page, string option, string item)
		{
			Control view = Mouse(page, option, page.Width * 3 / 4, 0x201, 0x202);
			Button button = Field<Button>(Field<Control>(view, "grid_textbox"), "dialog_button");
			if (item.Contains("\\"))
			{
				DataExportImport.GuiHostRun.WhenOpen<Devart.SytaTor.SqlServer.FolderBrowserForm>(dialog =>
				{
					TreeView tree = (TreeView)dialog.Controls["tvFolders"];
					TreeNodeCollection nodes = tree.Nodes;
					foreach (string folder in item.Split('\\'))
					{
						TreeNode node = nodes.Cast<TreeNode>().Single(n => n.Text.TrimEnd('\\') == folder);
						node.Expand();
						tree.SelectedNode = node;
						nodes = node.Nodes;
					}
					((Button)dialog.AcceptButton).PerformClick();
				});
			}
			else if (option == "BackupExtension")
			{
				DataExportImport.GuiHostRun.WhenOpen<Devart.Shell.Controls.CustomValueEditor>(dialog =>
				{
					(dialog.Controls["textEdit"] ?? dialog.Controls["valueEdit"]).Text = item;
					((Button)dialog.AcceptButton).PerformClick();
				});
			}
			else
			{
				DataExportImport.GuiHostRun.WhenOpen<Devart.SytaTor.UI.Editors.CustomLookUpEditor>(dialog =>
				{
					ComboBox list = (ComboBox)dialog.Controls["lookUpEdit"];
					list.SelectedIndex = list.FindStringExact(item);
					((Button)dialog.AcceptButton).PerformClick();
				});
			}
			Gui.GuiSteps.Click(button, button.ClientRectangle);
		}

		/// <summary>
		/// Finish with an empty file name on the output page: the message shows and the wizard
		/// stays; back on the options page the grid shows its rows, with the row's label.
		/// </summary>
		private static string FinishWithoutFileName(WizardForm form, string row, out string error)
		{
			string message = null;
			((RadioButton)Find(form.CurrentPage, "rbSaveToFile")).Checked = true;
			Find(form.CurrentPage, "edFileName").Text = string.Empty;
			WhenMessage((text, box) =>
			{
				message = text;
				box.Close();
			});
			Field<Button>(form, "finishButton").PerformClick();
			error = message;
			Field<Button>(form, "previousButton").PerformClick();
			Field<Button>(form, "previousButton").PerformClick();
			Find(form.CurrentPage, "optionsEditControl").Refresh();
			string label = Row(form.CurrentPage, row).Label;
			Field<Button>(form, "nextButton").PerformClick();
			Field<Button>(form, "nextButton").PerformClick();
			return label;
		}

		/// <summary>
		/// Runs action on the first idle moment that a message box is open; hands it the box's
		/// text and the box.
		/// </summary>
		private static void WhenMessage(Action<string, Form> action)
		{
			EventHandler idle = null;
			idle = delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
				if (form != null)
				{
					Application.Idle -= idle;
					string text = string.Join(" | ", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)));
					action(text, form);
				}
			};
			Application.Idle += idle;
		}

		private static void Click(Form form, string button)
		{
			form.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == button).PerformClick();
		}

		private static string[] GridRows(DataTable table, params string[] columns)
		{
			return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c]))).ToArray();
		}

		[Fact]
		public void WizardComparesTheRowsIntoADcompDocumentThatSavesAndReopens()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			string dcompFile = Path.Combine(Path.GetDirectoryName(sourceFile), "shop.dcomp");
			string[] pagesSeen = new string[3];
			bool[] rules = new bool[2];
			string[] options = null;
			string[] pairs = null;
			string schemas = null;
			string[] tables = null;
			string[] orderRows = null;
			ComparisonDocument reopened = null;
			string[] shown = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				InWizard(() => ClickMenu(mainWindow, "New Data Comparison..."), form =>
				{
					Button next = Field<Button>(form, "nextButton");
					pagesSeen[0] = form.CurrentPage.GetType().Name;
					TypeConnections(form, sourceFile, targetFile);
					next.PerformClick();
					pagesSeen[1] = form.CurrentPage.GetType().Name;
					options = Rows(form.CurrentPage).Select(r => r.PropertyDescriptor.Name).ToArray();
					// Tables not compared: the column store tables cannot be either.
					rules[0] = Tick(form.CurrentPage, "CompareTables", "CompareColumnStoreTables");
					rules[1] = Tick(form.CurrentPage, "CompareTables", "CompareColumnStoreTables");
					next.PerformClick();
					pagesSeen[2] = form.CurrentPage.GetType().Name;
					var mappingPage = (Devart.SytaTor.Compare.Wizards.DatabaseComparisonMappingPage)form.CurrentPage;
					pairs = GridRows(mappingPage.PairsTable, "SourceTable", "TargetTable", "KeyColumns");
					DataExportImport.GuiHostRun.WhenOpen<Devart.SytaTor.Compare.Wizards.MappingOwnersForm>(dialog =>
					{
						schemas = string.Join(",", ((Devart.SytaTor.Compare.UI.SchemaMappingOwnersControl)Find(dialog, "mappingControl")).Rows.Select(r => r.Key + ">" + r.Value));
						((Button)Find(dialog, "btOK")).PerformClick();
					});
					mappingPage.BarManager.Items.First(i => i.Name == "biMapOwners").PerformClick();
					Field<Button>(form, "finishButton").PerformClick();
				});

				ComparisonDocument document = ServiceManager.Documents.OfType<ComparisonDocument>().Single();
				Assert.EndsWith(".dcomp", document.Moniker);
				Assert.Equal("SqlDataComparisonControl", document.DataComparisonControl.GetType().Name);
				tables = GridRows(document.DataComparisonControl.GridContent, "SourceTable", "Equal", "Different", "SourceOnly", "TargetOnly");
				Field<DevExpress.XtraGrid.Views.Grid.GridView>(document.DataComparisonControl, "mainView").FocusedRowHandle = 1;
				orderRows = GridRows(document.DataComparisonControl.ConflictController.Rows, "State", "Source.id", "Source.total", "Target.total");
				// File > Save As writes the .dcomp; closed, File > Open shows its tables and rows
				// with their states.
				Gui.GuiSteps.ChooseFile(dcompFile);
				((MainForm)mainWindow).FindMenuItem("File", "Save As...").PerformClick();
				ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
				Gui.GuiSteps.ChooseFile(dcompFile);
				((MainForm)mainWindow).FindMenuItem("File", "Open...").PerformClick();
				reopened = ServiceManager.Documents.OfType<ComparisonDocument>().Single();
				shown = GridRows((DataTable)((DevExpress.XtraGrid.GridControl)reopened.GetInitialView().Control).DataSource, "ObjectType", "Name", "State");
			});

			Assert.Equal(new[] { "SqlDataComparisonConnectionsPage", "SqlDataComparisonOptionsPage", "OwnersMappingPage" }, pagesSeen);
			// The controller hides IgnoreWhiteSpace; the options only source control reads are not shown.
			Assert.Contains("CompareViews", options);
			Assert.Empty(options.Intersect(new[] { "IgnoreWhiteSpace", "BackupDatabase", "DisableForeignKeys", "DisableDmlTriggers", "RestoreForeignKeyAsIs" }));
			Assert.Equal(new[] { true, false }, rules);
			Assert.Equal(new[] { "[dbo].[Customers] [dbo].[Customers] id", "[dbo].[Orders] [dbo].[Orders] id" }, pairs);
			Assert.Equal("dbo>dbo", schemas);
			// Without IgnoreCase and IsIgnoreTime the rows that differ by case or time only differ.
			Assert.Equal(new[] { "[dbo].[Customers] 1 1 1 1", "[dbo].[Orders] 1 3 0 1" }, tables);
			Assert.Equal(new[] { "Equal 10 5 5", "Different 11 7 8", "Different 13 2 2", "Different 14 3 3", "TargetOnly   1" }, orderRows);
			Assert.Equal("ShopDev", reopened.Source);
			ComparisonDocumentObject orders = reopened.Objects.Single(o => o.Name == "dbo.Orders");
			Assert.Equal("Different", orders.State);
			Assert.Equal(new[] { "10 Equal", "11 Different", "13 Different", "14 Different", "12 TargetOnly" }, orders.Rows.Select(r => r.Name + " " + r.State).ToArray());
			Assert.Equal(new[] { "Table dbo.Customers Different", "Row 1 Equal", "Row 2 Different", "Row 3 SourceOnly", "Row 4 TargetOnly", "Table dbo.Orders Different", "Row 10 Equal", "Row 11 Different", "Row 13 Different", "Row 14 Different", "Row 12 TargetOnly" }, shown);
		}

		/// <summary>
		/// A comparison with IgnoreCase, IsIgnoreTime and CompareViews ticked: the rows that differ
		/// by case or time only are equal and not updated; the view is compared, not synchronized.
		/// Synchronize writes the inserts of the identity table between SET IDENTITY_INSERT ON and
		/// OFF and, with DisableForeignKeys cleared (its rules with DropKeys hold in the grid), the
		/// rows in their foreign key's order, the deletes last; Next stays on the options page while
		/// its check fails; Finish with no file name shows the error and the wizard goes on.
		/// Executed, the script goes to the target in that order.
		/// </summary>
		[Fact]
		public void SynchronizeWritesTheDmlScriptOrExecutesItOnTheTarget()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			string scriptFile = Path.Combine(Path.GetDirectoryName(sourceFile), "datasync.sql");
			string[] pagesSeen = new string[3];
			string folder = Path.GetDirectoryName(sourceFile);
			string lobs = Path.Combine(folder, "lobs");
			bool[] rules = new bool[4];
			bool[] checks = new bool[4];
			bool[] stayed = new bool[3];
			List<string> messages = new List<string>();
			List<string> denied = null;
			string error = null;
			string label = null;
			string question = null;
			string view = null;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				InWizard(() => ClickMenu(mainWindow, "New Data Comparison..."), form =>
				{
					TypeConnections(form, sourceFile, targetFile);
					Field<Button>(form, "nextButton").PerformClick();
					Tick(form.CurrentPage, "IgnoreCase");
					Tick(form.CurrentPage, "IsIgnoreTime");
					Tick(form.CurrentPage, "CompareViews");
					Field<Button>(form, "finishButton").PerformClick();
				});
				ComparisonDocument document = ServiceManager.Documents.OfType<ComparisonDocument>().Single();
				view = GridRows(document.DataComparisonControl.GridContent, "SourceTable", "Equal", "Different", "SourceOnly", "TargetOnly").Last();
				InWizard(() => ClickMenu(mainWindow, "Synchronize..."), form =>
				{
					Button next = Field<Button>(form, "nextButton");
					pagesSeen[0] = form.CurrentPage.Name;
					// DropKeys turns DisableForeignKeys on and locks it; cleared, it turns it off.
					rules[0] = Tick(form.CurrentPage, "DropKeys", "DisableForeignKeys");
					rules[1] = (bool)Row(form.CurrentPage, "DisableForeignKeys").Value;
					rules[2] = Tick(form.CurrentPage, "DropKeys", "DisableForeignKeys");
					rules[3] = (bool)Row(form.CurrentPage, "DisableForeignKeys").Value;
					WizardPage page = form.CurrentPage;
					Control grid = Find(page, "optionsEditControl");
					// The whole grid, its description too, shows above the buttons; the rows its
					// controller hides do not show; BackupDatabase ticks and lets its folder be made.
					checks[0] = form.PointToClient(grid.PointToScreen(new Point(0, grid.Height))).Y <= Find(form, "pnButtons").Top;
					checks[1] = !Rows(page).Any(r => r.PropertyDescriptor.Name == "TransactionIsolationLevel" || r.PropertyDescriptor.Name == "BackupType");
					checks[2] = !Tick(page, "BackupDatabase", "CreateBackupFolder") && (bool)Row(page, "BackupDatabase").Value;
					Tick(page, "BackupDatabase");
					// SynchronizeViaFiles with no folder: its message shows and Next stays. A new
					// folder typed in the grid is made on Yes; gone again, Next asks and stays on No;
					// another folder typed, Next goes on.
					messages.AddRange(Gui.GuiSteps.AnswerMessages(texts =>
					{
						Tick(page, "SynchronizeViaFiles");
						checks[3] = next.Enabled;
						next.PerformClick();
					}));
					stayed[0] = form.CurrentPage == page;
					messages.AddRange(Gui.GuiSteps.AnswerMessages(texts => Type(page, "FileStoragePath", lobs), "Yes"));
					Directory.Delete(lobs);
					messages.AddRange(Gui.GuiSteps.AnswerMessages(texts => next.PerformClick(), "No"));
					stayed[1] = form.CurrentPage == page;
					// A folder nobody may write into: its access error shows and Next stays.
					denied = Gui.GuiSteps.AnswerMessages(texts =>
					{
						Type(page, "FileStoragePath", "/sys");
						next.PerformClick();
					});
					stayed[2] = form.CurrentPage == page;
					Type(page, "FileStoragePath", folder);
					next.PerformClick();
					pagesSeen[1] = form.CurrentPage.GetType().Name;
					next.PerformClick();
					pagesSeen[2] = form.CurrentPage.GetType().Name;
					label = FinishWithoutFileName(form, "SynchronizeViaFiles", out error);
					Find(form.CurrentPage, "edFileName").Text = scriptFile;
					Field<Button>(form, "finishButton").PerformClick();
				});
				ISqlDocument script = ServiceManager.Documents.OfType<ISqlDocument>().Single(d => d.Moniker == scriptFile);
				Assert.Equal(File.ReadAllText(scriptFile), script.Sql);
				ServiceManager.Documents.CloseDocument(script, SaveOptions.NoSave);
				WhenMessage((text, box) =>
				{
					question = text;
					Click(box, "Yes");
				});
				Synchronize(() => ClickMenu(mainWindow, "Synchronize..."), null, new string[3]);
				document.SetModified(false);
			});

			Assert.Equal(new[] { "SqlDataSynchronizationOptionsPage", "DataSynchronizationAdditionalScriptsPage", "DataSyncOutputPage" }, pagesSeen);
			// The view's rows are compared and shown, but not written into: its tables' changes are its changes.
			Assert.Equal("[dbo].[CustomerOrders] 1 0 1 2", view);
			Assert.Equal(new[] { true, true, false, false }, rules);
			Assert.Equal(new[] { true, true, true, false }, checks);
			Assert.Equal(new[] { true, true, true }, stayed);
			Assert.NotEmpty(denied);
			Assert.All(denied, text => Assert.Contains("/sys/", text));
			Assert.Equal(new[] { "Enter the folder the large values are synchronized through." }.Concat(Enumerable.Repeat("The folder " + lobs + " does not exist. Create it?", 2)), messages);
			Assert.Contains("Empty path name", error);
			Assert.Equal("Synchronize large objects through files in " + folder, label);
			// The foreign keys left on, the parent's rows are inserted first, then order 11 is moved
			// off customer 4 before the child's rows and then the parent's are deleted.
			string[] statements =
			{
				"UPDATE [dbo].[Customers] SET [email] = N'bob@new.example.com' WHERE [id] = 2",
				"SET IDENTITY_INSERT [dbo].[Customers] ON",
				"INSERT INTO [dbo].[Customers] ([id], [name], [email]) VALUES (3, N'Cid', N'cid@example.com')",
				"SET IDENTITY_INSERT [dbo].[Customers] OFF",
				"GO",
				"UPDATE [dbo].[Orders] SET [total] = 7, [customer_id] = 2 WHERE [id] = 11",
				"GO",
				"DELETE FROM [dbo].[Orders] WHERE [id] = 12",
				"GO",
				"DELETE FROM [dbo].[Customers] WHERE [id] = 4"
			};
			Assert.Equal(new[] { "USE [Shop]", "GO" }.Concat(statements).Concat(new[] { "GO" }), File.ReadAllLines(scriptFile));
			Assert.Contains("Shop", question);
			string log = string.Join("\n", StandInFiles.ReadLog(targetFile));
			string[] sent = statements.Where(s => s != "GO").ToArray();
			Assert.All(sent, statement => Assert.Contains(statement, log));
			Assert.Equal(sent, sent.OrderBy(s => log.IndexOf(s)));
		}

		/// <summary>
		/// The data synchronization options ticked in the grid change what the target gets against
		/// the default script: the backup and the isolation level first, then one transaction that
		/// a failed batch rolls back and stops, with the foreign keys dropped and created again and
		/// the CHECK constraints and triggers off around the changes.
		/// </summary>
		[Fact]
		public void DataSynchronizationOptionsChangeTheScript()
		{
			string sourceFile = StandInFiles.Copy("shopdata-dev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shopdata.standin", "SchemaCompare");
			string folder = Path.GetDirectoryName(sourceFile);

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile, "New Data Comparison...");
				SynchronizeWith(mainWindow, Path.Combine(folder, "default.sql"), false);
				SynchronizeWith(mainWindow, Path.Combine(folder, "options.sql"), true, "DisableDmlTriggers", "DropCheckConstraints", "RestoreConstraintsWithCheck", "ExecuteAsSingleTransaction",
					"AddTransactionIsolationLevel", "BackupDatabase", @"BackupDatabase...D:\Backup", "NeedCompressBackup", "AddBackupType...DIFFERENTIAL", "BackupExtension..._pre", "DropKeys");
				document.SetModified(false);
			});

			Assert.Equal(new[]
			{
				"+SET TRANSACTION ISOLATION LEVEL READ COMMITTED",
				@"+EXECUTE master.dbo.xp_create_subdir N'D:\Backup\Shop'",
				@"+BACKUP DATABASE [Shop] TO DISK = N'D:\Backup\Shop\Shop_DIFFERENTIAL_pre.bak' WITH DIFFERENTIAL, COMPRESSION",
				"+SET XACT_ABORT ON",
				"+BEGIN TRANSACTION",
				"+DISABLE TRIGGER ALL ON [dbo].[Customers]",
				"+ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [FK_Orders_Customers]",
				"+ALTER TABLE [dbo].[Orders] NOCHECK CONSTRAINT [CK_Orders_total]",
				"+DISABLE TRIGGER ALL ON [dbo].[Orders]",
				"+IF @@ERROR <> 0 SET NOEXEC ON",
				"+IF @@ERROR <> 0 SET NOEXEC ON",
				"+IF @@ERROR <> 0 SET NOEXEC ON",
				"+ENABLE TRIGGER ALL ON [dbo].[Customers]",
				"+ALTER TABLE [dbo].[Orders] WITH CHECK ADD CONSTRAINT [FK_Orders_Customers] FOREIGN KEY ([customer_id]) REFERENCES [dbo].[Customers] ([id])",
				"+ALTER TABLE [dbo].[Orders] WITH CHECK CHECK CONSTRAINT [CK_Orders_total]",
				"+ENABLE TRIGGER ALL ON [dbo].[Orders]",
				"+IF @@ERROR <> 0 SET NOEXEC ON",
				"+COMMIT TRANSACTION",
				"+SET NOEXEC OFF",
				"+IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION",
				"-ALTER TABLE [dbo].[Orders] NOCHECK CONSTRAINT [FK_Orders_Customers]",
				"-ALTER TABLE [dbo].[Orders] CHECK CONSTRAINT [FK_Orders_Customers]"
			}, Diff(folder, "default.sql", "options.sql"));
		}

		/// <summary>
		/// The schema synchronization options ticked in the grid change the script against the
		/// default one, which has a header and runs in one transaction: without the header, with
		/// the isolation level, the backup and CREATE OR ALTER for a changed module; then outside a
		/// transaction with a check after each batch and the module dropped and created.
		/// </summary>
		[Fact]
		public void SchemaSynchronizationOptionsChangeTheScript()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			string folder = Path.GetDirectoryName(sourceFile);

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
				SynchronizeWith(mainWindow, Path.Combine(folder, "default.sql"), false);
				SynchronizeWith(mainWindow, Path.Combine(folder, "options.sql"), false, "GenerateScriptHeader", "UseCreateOrAlter", "AddTransactionIsolationLevel", "BackupDatabase", @"BackupPathName=D:\Backup");
				SynchronizeWith(mainWindow, Path.Combine(folder, "errors.sql"), false, "ExecuteAsSingleTransaction", "AddingErrorHandling", "DropCreateOnly");
				document.SetModified(false);
			});

			string procedure = "PROCEDURE dbo.GetCustomer @id int AS SELECT id, name FROM dbo.Customers WHERE id = @id";
			Assert.Equal(new[]
			{
				"+SET TRANSACTION ISOLATION LEVEL SERIALIZABLE",
				@"+EXECUTE master.dbo.xp_create_subdir N'D:\Backup\Shop'",
				@"+BACKUP DATABASE [Shop] TO DISK = N'D:\Backup\Shop\Shop.bak'",
				"+CREATE OR ALTER " + procedure,
				"---",
				"--- Script generated by SytaTor Studio 1.0.0.0",
				"--- Server version: 15.0.2000.5",
				"--- Database: Shop",
				"---",
				"-ALTER " + procedure
			}, Diff(folder, "default.sql", "options.sql").Where(l => !l.StartsWith("--- Date: ")));
			Assert.Equal(new[]
			{
				"+DROP PROCEDURE [dbo].[GetCustomer]",
				"+CREATE " + procedure,
				"-SET TRANSACTION ISOLATION LEVEL SERIALIZABLE",
				"-SET XACT_ABORT ON",
				"-BEGIN TRANSACTION",
				"-CREATE OR ALTER " + procedure,
				"-COMMIT TRANSACTION",
				"-IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION"
			}, Diff(folder, "options.sql", "errors.sql"));
			// Outside a transaction each batch is still followed by the check that stops the script.
			Assert.Equal(5, File.ReadAllLines(Path.Combine(folder, "errors.sql")).Count(l => l == "IF @@ERROR <> 0 SET NOEXEC ON"));
		}

		/// <summary>
		/// The schema side: Synchronize on a .scomp document opens the schema synchronization
		/// wizard, whose options grid follows the rules (no error handling inside a single
		/// transaction) and reaches its last row; Finish with no file name shows the error and the
		/// wizard goes on; executing directly sends the batches to the target, without the backup
		/// and the transaction that the rows show off then.
		/// </summary>
		[Fact]
		public void SynchronizeOnASchemaComparisonExecutesItsBatches()
		{
			string sourceFile = StandInFiles.Copy("shopdev.standin", "SchemaCompare");
			string targetFile = StandInFiles.Copy("shop.standin", "SchemaCompare");
			bool[] rules = new bool[3];
			string error = null;
			string label = null;
			bool stayed = false;
			bool shownOff = false;

			Gui.GuiHostRunner.Run(mainWindow =>
			{
				ComparisonDocument document = OpenComparison(mainWindow, sourceFile, targetFile);
				InWizard(() => ClickMenu(mainWindow, "Synchronize..."), form =>
				{
					Button next = Field<Button>(form, "nextButton");
					Button finish = Field<Button>(form, "finishButton");
					rules[0] = Tick(form.CurrentPage, "ExecuteAsSingleTransaction", "AddingErrorHandling");
					rules[1] = Tick(form.CurrentPage, "ExecuteAsSingleTransaction", "AddingErrorHandling");
					// The last row shows and ticks; no row is an option group ("no option").
					Tick(form.CurrentPage, "VerifyTableData");
					rules[2] = (bool)Row(form.CurrentPage, "VerifyTableData").Value && !Rows(form.CurrentPage).Any(r => r.PropertyDescriptor.Name == "OptionGroups" || r.PropertyDescriptor.Name == "ScriptsFolderStructureOptions");
					Tick(form.CurrentPage, "BackupDatabase");
					next.PerformClick();
					next.PerformClick();
					label = FinishWithoutFileName(form, "SynchronizeAsmViaFiles", out error);
					stayed = form.CurrentPage.GetType().Name == "SqlSynchronizationOutputPage";
					((RadioButton)Find(form.CurrentPage, "rbExecute")).Checked = true;
					// Back on the options, the backup and the transaction show off in Execute mode.
					Field<Button>(form, "previousButton").PerformClick();
					Field<Button>(form, "previousButton").PerformClick();
					Find(form.CurrentPage, "optionsEditControl").Refresh();
					shownOff = !(bool)Row(form.CurrentPage, "BackupDatabase").Value && !(bool)Row(form.CurrentPage, "ExecuteAsSingleTransaction").Value;
					next.PerformClick();
					next.PerformClick();
					finish.PerformClick();
				});
				document.SetModified(false);
			});

			// Cleared, the single transaction (on by default) lets error handling be set; ticked, not.
			Assert.Equal(new[] { false, true, true }, rules);
			Assert.Contains("Empty path name", error);
			Assert.Equal("Copy assembly files to <enter path>", label);
			Assert.True(stayed);
			Assert.Contains(StandInFiles.ReadLog(targetFile), c => c.Contains("DROP PROCEDURE [dbo].[OldProc]"));
			Assert.True(shownOff);
			Assert.DoesNotContain(StandInFiles.ReadLog(targetFile), c => c.Contains("BACKUP DATABASE") || c.Contains("BEGIN TRANSACTION"));
		}
	}
}
