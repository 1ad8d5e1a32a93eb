/*
 * Runs the host's GUI with GuiHostRunner and drives the Security Manager tool window through its
 * menu command, tree, editor pages and bar items. Results are read from the grids' DataTables and
 * from the data file's command log through SecurityFiles. The helpers open the window over a fresh
 * connection, select nodes by path, show pages by key, find controls and bar items, compare a
 * drawn check box with the renderer's, and run the export. Edits are saved when the selection
 * moves or a setting is switched, so tests move the selection before reading the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.IDE.UI.Forms;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.SqlServer;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.Security
{
	/// <summary>
	/// The Security Manager (021) in the GUI host started as the launcher starts it, over the SQL
	/// Server stand-in: its registration and command, the tool window's tree and summaries, the
	/// editors and their pages, saving an edit and the export of the edited objects.
	/// </summary>
	[Collection("ServiceManager")]
	public class SecurityManagerGuiTests
	{
		/// <summary>
		/// Makes a connection to a copy of the data file in the Database Explorer (New Connection)
		/// and shows the Security Manager through its command (View > Security Manager): the
		/// window connects to it.
		/// </summary>
		private static tNkA.SqlDbSecurityManager OpenWindow(Form mainWindow, string dataFile)
		{
			// Connect makes the explorer's current connection, which the window must take over
			// once its command is clicked.
			GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
			IDataConnection connection = ServiceManager.GetService<IExplorerService>().CurrentConnection;
			// The command is found under View by its resource caption, not by a literal.
			ToolStripMenuItem command = ((MainForm)mainWindow).FindMenuItem("View", DbStringsRes.SecurityManager);
			Assert.NotNull(command);
			command.PerformClick();
			var host = (ToolWindowHost)ServiceManager.Windows.FindToolWindow(Constants.SqlSecurityManagerToolWindow);
			var window = Assert.IsType<tNkA.SqlDbSecurityManager>(host.Control);
			// Same instance: the window works over the explorer's connection support.
			Assert.Same(connection.ConnectionSupport, window.ConnectionSupport);
			return window;
		}

		private static INode Select(DbSecurityManagerControl window, params string[] path)
		{
			// Path parts are joined with the tree's separator and searched for recursively.
			// DoEvents lets the selection's handlers run before the caller reads the window.
			INode node = window.Tree.FindNode(string.Join(HierarchyControl.PathSeparator.ToString(), path), true);
			Assert.NotNull(node);
			window.Tree.SelectNode(node, false);
			Application.DoEvents();
			return node;
		}

		private static T FindControl<T>(Control parent, string name) where T : Control
		{
			// Single: exactly one control of that name anywhere below parent, or the helper
			// throws.
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static IEditorPage ShowPage(DbSecurityEditorControl editor, string key)
		{
			// SelectPage must report success; the page object is then taken from the editor's page
			// list under the same key.
			Assert.True(editor.SelectPage(key));
			IEditorPage page = editor.DbObjectEditor.EditorPages[key].EditorPage;
			Assert.NotNull(page);
			return page;
		}

		/// <summary>
		/// Whether the grid draws the check box of the row's first cell as a box of the state is
		/// drawn (where Mono's check box cell puts it).
		/// </summary>
		private static bool IsDrawnAs(DataGridView grid, int row, CheckBoxState state)
		{
			// Finds the 13-pixel box centred in the first cell. It draws the grid into one bitmap
			// and the renderer's box of the wanted state at the same point into another, then
			// compares all 13 × 13 = 169 pixels. Index i maps to x + i % 13 and y + i / 13, so i =
			// 14 is one pixel right and one down.
			System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
			System.Drawing.Point at = new System.Drawing.Point(cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2);
			using (var drawn = new System.Drawing.Bitmap(grid.Width, grid.Height))
			using (var box = new System.Drawing.Bitmap(grid.Width, grid.Height))
			{
				grid.DrawToBitmap(drawn, new System.Drawing.Rectangle(System.Drawing.Point.Empty, grid.Size));
				using (var graphics = System.Drawing.Graphics.FromImage(box))
				{
					CheckBoxRenderer.DrawCheckBox(graphics, at, state);
				}
				return Enumerable.Range(0, 169).All(i => drawn.GetPixel(at.X + i % 13, at.Y + i / 13) == box.GetPixel(at.X + i % 13, at.Y + i / 13));
			}
		}

		private static BarItem FindBarItem(DbSecurityManagerControl window, string caption)
		{
			// BarManager is a non-public instance property read through reflection. The item is
			// matched by caption and must be the only one with it.
			BarManager manager = (BarManager)typeof(DbSecurityManagerControl).GetProperty("BarManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(window, null);
			return manager.Items.Cast<BarItem>().Single(i => i.Caption == caption);
		}

		[Fact]
		public void ModuleIsRegisteredItsManagerIsOneAndItsCommandShowsTheWindow()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				Assert.True(ServiceManager.Modules.IsModuleRegistered(Constants.SqlSecurityManagerModule));
				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				ISecurityManager manager = container.Resolve<ISecurityManager>();
				// Resolving twice gives the same object, so the provider's container keeps a
				// single manager.
				Assert.Same(manager, container.Resolve<ISecurityManager>());
				Assert.Equal(Constants.SqlSecurityManagerToolWindow, manager.ToolWindowId);

				((MainForm)mainWindow).FindMenuItem("View", DbStringsRes.SecurityManager).PerformClick();

				// The command creates the window even without a connection.
				var host = (ToolWindowHost)ServiceManager.Windows.FindToolWindow(Constants.SqlSecurityManagerToolWindow);
				var window = Assert.IsType<tNkA.SqlDbSecurityManager>(host.Control);
				Assert.True(host.Control.Visible);
				// With no connection nothing can be created.
				Assert.Null(window.ConnectionSupport);
				Assert.False(FindControl<Control>(window, "btnCreate").Enabled);
			});
		}

		[Fact]
		public void TreeListsLoginsAndUsersAndTheUsersSummaryHasARowEach()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);

				// Logins sit at the tree's root, while users sit under the database's Users
				// folder.
				Assert.Equal(new[] { "l1", "l2" }, ((TreeNode)window.Tree.FindNode("Logins", true)).Nodes.Cast<TreeNode>().Select(n => n.Text));
				Select(window, "Shop", "Users");
				Assert.Equal(new[] { "dbo", "u1", "u3" }, ((TreeNode)window.Tree.FindNode("Shop\u0001Users", true)).Nodes.Cast<TreeNode>().Select(n => n.Text));
				// Selecting the Users folder switches the window to summary mode with one row per
				// user. u1's row holds its login in column 2 and default schema in column 3.
				Assert.Equal(DbSecurityManagerModes.Summary, window.Mode);
				DataTable rows = window.CurrentCollectionViewer.Rows;
				Assert.Equal(3, rows.Rows.Count);
				DataRow u1 = rows.Rows[1];
				Assert.Equal("u1", u1["Name"]);
				Assert.Equal("l1", u1[2]);
				Assert.Equal("sales", u1[3]);
			});
		}

		[Fact]
		public void UserEditorShowsLoginSchemaRoleAndObjectPermissionAndLoginEditorLanguageServerPermissionsAndRoles()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			string secondServer = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);

				Select(window, "Shop", "Users", "u1");
				DbSecurityEditorControl editor = window.CurrentEditorControl;
				Assert.IsType<SqlUserSecurityEditorControl>(editor);
				// The page list and the tabs use the same keys, which are the pages' ids.
				Assert.Equal(editor.DbObjectEditor.EditorPages.Keys.OrderBy(k => k), editor.TabPageKeys.OrderBy(k => k));
				// u1's General page shows the same login and schema as its summary row.
				Control general = (Control)ShowPage(editor, "General");
				Assert.Equal("l1", FindControl<Control>(general, "cbLogin").Text);
				Assert.Equal("sales", FindControl<Control>(general, "cbDefaultSchema").Text);
				IEditorPage roles = ShowPage(editor, "PageRoles");
				Assert.Equal("PageRoles", roles.Id);
				DataTable roleRows = (DataTable)FindControl<DevExpress.XtraGrid.GridControl>((Control)roles, "gridControl").DataSource;
				// CheckColumn holds a number that is converted to CheckState. db_datareader is
				// ticked for u1, and reporting is not.
				Assert.Equal(CheckState.Checked, (CheckState)Convert.ToInt32(roleRows.Rows.Cast<DataRow>().Single(r => (string)r["NameColumn"] == "db_datareader")["CheckColumn"]));
				Assert.Equal(CheckState.Unchecked, (CheckState)Convert.ToInt32(roleRows.Rows.Cast<DataRow>().Single(r => (string)r["NameColumn"] == "reporting")["CheckColumn"]));
				IEditorPage objects = ShowPage(editor, "ObjectPrivileges");
				DataTable privileges = (DataTable)FindControl<DevExpress.XtraGrid.GridControl>((Control)objects, "dgPrivileges").DataSource;
				// Privilege rows hold the permission in column 1, the schema in 2, the object in 3
				// and the state as a number in 4. u1's SELECT on dbo.T is ticked.
				DataRow select = privileges.Rows.Cast<DataRow>().Single(r => (string)r[1] == "SELECT");
				Assert.Equal("dbo", select[2]);
				Assert.Equal("T", select[3]);
				Assert.Equal(CheckState.Checked, (CheckState)Convert.ToInt32(select[4]));
				// Back to General before the screenshot, which is only saved when
				// SYTATOR_SCREENSHOTS is set.
				ShowPage(editor, "General");
				SaveScreenshot(mainWindow);

				Select(window, "Logins", "l1");
				editor = window.CurrentEditorControl;
				Assert.IsType<SqlLoginSecurityEditorControl>(editor);
				Assert.Equal("English", FindControl<Control>((Control)ShowPage(editor, "General"), "cbDefaultLang").Text);
				IEditorPage permissions = ShowPage(editor, "ServerPermissions");
				DataTable permissionRows = (DataTable)FindControl<DevExpress.XtraGrid.GridControl>((Control)permissions, "dgPrivileges").DataSource;
				// Server permission rows come in this order. Unlike the role grids, their state
				// column holds an ICheckable, not a number.
				Assert.Equal(new[] { "ALTER ANY LOGIN", "CONNECT SQL", "VIEW SERVER STATE" }, permissionRows.Rows.Cast<DataRow>().Select(r => (string)r[0]));
				Assert.Equal(CheckState.Checked, ((Devart.Shell.Controls.ICheckable)permissionRows.Rows[2][1]).CheckState);

				// Any server role but public can be ticked.
				var serverRoles = FindControl<DevExpress.XtraGrid.GridControl>((Control)ShowPage(editor, "ServerRoles"), "gridControl");
				var tickable = new List<string>();
				// Starts an edit on the check cell of each row and cancels it at once. Rows where
				// BeginEdit succeeds are counted as tickable.
				foreach (DataGridViewRow row in serverRoles.Rows)
				{
					serverRoles.CurrentCell = row.Cells[0];
					if (serverRoles.BeginEdit(false))
					{
						tickable.Add((string)((DataTable)serverRoles.DataSource).Rows[row.Index]["NameColumn"]);
						serverRoles.CancelEdit();
						serverRoles.EndEdit();
					}
				}
				Assert.Equal(new[] { "auditing", "sysadmin" }, tickable.OrderBy(n => n));
				DataGridViewRow auditing = serverRoles.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataTable)serverRoles.DataSource).Rows[r.Index]["NameColumn"] == "auditing");
				// Each box is drawn as its value says (the values are numbers); a click on public's,
				// which cannot be edited, neither ticks it nor changes its value.
				DataTable serverRoleRows = (DataTable)serverRoles.DataSource;
				int sysadmin = serverRoleRows.Rows.IndexOf(serverRoleRows.Select("NameColumn = 'sysadmin'")[0]);
				int publicRole = serverRoleRows.Rows.IndexOf(serverRoleRows.Select("NameColumn = 'public'")[0]);
				Assert.True(IsDrawnAs(serverRoles, sysadmin, CheckBoxState.CheckedNormal));
				Assert.True(IsDrawnAs(serverRoles, auditing.Index, CheckBoxState.UncheckedNormal));
				GuiSteps.ClickCell(serverRoles, publicRole, 0);
				Assert.True(IsDrawnAs(serverRoles, publicRole, CheckBoxState.UncheckedNormal));
				Assert.Equal(CheckState.Unchecked, (CheckState)Convert.ToInt32(serverRoleRows.Rows[publicRole]["CheckColumn"]));
				// A click ticks auditing; selecting another login saves it.
				GuiSteps.ClickCell(serverRoles, auditing.Index, 0);
				Assert.True(IsDrawnAs(serverRoles, auditing.Index, CheckBoxState.CheckedNormal));
				// Selecting l2 saves l1's pending auditing tick, so its ALTER SERVER ROLE must
				// already be in the first file's log.
				Select(window, "Logins", "l2");
				Assert.Contains("ALTER SERVER ROLE [auditing] ADD MEMBER [l1]", SecurityFiles.ReadLog(dataFile));

				// With l2's tick pending, another connection is made in the explorer (its tab
				// clicked first) and View > Security Manager shown again: the tick is applied over
				// the first server, and the window shows the new connection's server.
				serverRoles = FindControl<DevExpress.XtraGrid.GridControl>((Control)ShowPage(window.CurrentEditorControl, "ServerRoles"), "gridControl");
				// Ticks auditing for l2 and leaves the edit pending while the connection changes.
				GuiSteps.ClickCell(serverRoles, ((DataTable)serverRoles.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => (string)r["NameColumn"] == "auditing"), 0);
				ServiceManager.GetService<IExplorerService>().Window.Show();
				GuiSteps.Connect("Data Source=standin:" + secondServer + ";Initial Catalog=Shop");
				((MainForm)mainWindow).FindMenuItem("View", DbStringsRes.SecurityManager).PerformClick();
				Assert.Same(ServiceManager.GetService<IExplorerService>().CurrentConnection.ConnectionSupport, window.ConnectionSupport);
				// l2's pending tick is logged against the first file, not the second.
				Assert.Contains("ALTER SERVER ROLE [auditing] ADD MEMBER [l2]", SecurityFiles.ReadLog(dataFile));
				// The second file's log shows the logins read again from the new server.
				Assert.Contains(SecurityFiles.ReadLog(secondServer), c => c.Contains("LEFT JOIN sys.sql_logins l"));
				Assert.Equal(new[] { "l1", "l2" }, ((TreeNode)window.Tree.FindNode("Logins", true)).Nodes.Cast<TreeNode>().Select(n => n.Text));
				// The first server's l2 was selected: its node went with that tree, so nothing is
				// selected, Delete is off, and a click that reached it drops nothing.
				Assert.Empty(window.Tree.SelectedNodes);
				Button delete = FindControl<Button>(window, "btnDelete");
				Assert.False(delete.Enabled);
				// Yes is ready should a confirmation appear. Either way the second file's log must
				// hold no DROP.
				GuiSteps.AnswerMessages(texts => GuiSteps.Click(delete, delete.ClientRectangle), "Yes");
				Assert.DoesNotContain(SecurityFiles.ReadLog(secondServer), c => c.StartsWith("DROP", StringComparison.Ordinal));
			});
		}

		[Fact]
		public void EveryKindGetsItsEditorWhosePagesMatchItsTabsAndTheDatabasePageCountsTheCollections()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);
				// Each kind pairs a tree path with the editor type its selection must bring. The
				// Schemas node gets the general SqlSecurityEditorControl.
				var kinds = new[]
				{
					new { Path = new[] { "Shop" }, Editor = typeof(SqlDatabaseSecurityEditorControl) },
					new { Path = new[] { "Logins", "l2" }, Editor = typeof(SqlLoginSecurityEditorControl) },
					new { Path = new[] { "Shop", "Users", "u3" }, Editor = typeof(SqlUserSecurityEditorControl) },
					new { Path = new[] { "Shop", "Roles", "reporting" }, Editor = typeof(SqlRoleSecurityEditorControl) },
					new { Path = new[] { "Shop", "Application Roles", "app" }, Editor = typeof(SqlAppRoleSecurityEditorControl) },
					new { Path = new[] { "Shop", "Schemas", "sales" }, Editor = typeof(SqlSecurityEditorControl) }
				};
				foreach (var kind in kinds)
				{
					Select(window, kind.Path);
					DbSecurityEditorControl editor = window.CurrentEditorControl;
					Assert.IsType(kind.Editor, editor);
					Assert.Equal(editor.DbObjectEditor.EditorPages.Keys.OrderBy(k => k), editor.TabPageKeys.OrderBy(k => k));
					// Every page key must also be the Id of the page shown under it.
					foreach (string key in editor.DbObjectEditor.EditorPages.Keys)
					{
						Assert.Equal(key, ShowPage(editor, key).Id);
					}
				}

				Select(window, "Shop");
				Control general = (Control)ShowPage(window.CurrentEditorControl, "General");
				DataTable counts = (DataTable)FindControl<DevExpress.XtraGrid.GridControl>(general, "gridControl").DataSource;
				// The database's General page counts each collection, with the name in column 1
				// and the count in column 2.
				Assert.Equal(new[] { "Users 3", "Roles 3", "Application Roles 1", "Schemas 2" }, counts.Rows.Cast<DataRow>().Select(r => r[1] + " " + r[2]));
			});
		}

		[Fact]
		public void NewUserForALoginInARoleIsCreatedOverTheConnection()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);
				Select(window, "Shop", "Users");

				// The bar item starts a new user editor while the Users folder is selected.
				FindBarItem(window, Devart.SytaTor.SR.CreateNewUser).PerformClick();
				DbSecurityEditorControl editor = window.CurrentEditorControl;
				Control general = (Control)ShowPage(editor, "General");
				FindControl<Control>(general, "edPrivilegeGroupName").Text = "u2";
				FindControl<DevExpress.XtraEditors.LookUpEdit>(general, "cbType").EditValue = SqlUserType.WithLogin;
				FindControl<Control>(general, "cbLogin").Text = "l2";
				FindControl<Control>(general, "cbDefaultSchema").Text = "dbo";
				Control roles = (Control)ShowPage(editor, "PageRoles");
				var grid = FindControl<DevExpress.XtraGrid.GridControl>(roles, "gridControl");
				int row = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => (string)r["NameColumn"] == "db_datareader");
				// Ticks db_datareader for the new user.
				GuiSteps.ClickCell(grid, row, 0);

				// Switching "Show all objects" saves the pending edit first.
				FindBarItem(window, "Show all objects").PerformClick();
			});

			// Read after the host run has ended. CREATE USER must come before the role membership,
			// because the member can only be added once the user exists. The assert message dumps
			// the log on failure.
			List<string> log = SecurityFiles.ReadLog(dataFile);
			int create = log.FindIndex(c => c.StartsWith("CREATE USER [u2] FOR LOGIN [l2] WITH DEFAULT_SCHEMA = [dbo]", StringComparison.Ordinal));
			int member = log.FindIndex(c => c == "ALTER ROLE [db_datareader] ADD MEMBER [u2]");
			Assert.True(create >= 0, string.Join(Environment.NewLine, log));
			Assert.True(member > create);
			// The switched "Show all objects" is kept when the window closes.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DbSecurityManagerControl.RegistryPath))
			{
				// The registry keeps the switched value as the string "False".
				Assert.Equal("False", key.GetValue("ShowAllObjects"));
			}
		}

		[Fact]
		public void ExportWritesTheAlterScriptsAndTheXmlOfTheEditedObjects()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);
				Select(window, "Shop", "Users", "u3");

				// Answered with "DDL script", the export opens a document whose moniker starts
				// with CreateUsers. The script both creates and drops u3.
				string sql = Export(window, "DDL script");
				Assert.StartsWith("CreateUsers", ServiceManager.Documents.Last().Moniker);
				Assert.Contains("CREATE USER [u3] WITHOUT LOGIN WITH DEFAULT_SCHEMA = [dbo]", sql);
				Assert.Contains("DROP USER [u3]", sql);

				// Answered with "Xml for autotest", the export opens a ModifiedSecurityManager
				// document listing u3 as a User object.
				string xml = Export(window, "Xml for autotest");
				Assert.StartsWith("ModifiedSecurityManager", ServiceManager.Documents.Last().Moniker);
				Assert.Contains("<Objects>", xml);
				Assert.Contains("<Object type=\"User\">", xml);
				Assert.Contains("<Name>u3</Name>", xml);

				// With its roles page shown, a user exports its roles too; a fixed role is neither
				// created nor dropped, only the membership is scripted.
				Select(window, "Shop", "Users", "u1");
				ShowPage(window.CurrentEditorControl, "PageRoles");
				sql = Export(window, "DDL script");
				Assert.Contains("ALTER ROLE [db_datareader] ADD MEMBER [u1]", sql);
				// No line ends right after ROLE [db_datareader], so the fixed role is neither
				// created nor dropped.
				Assert.DoesNotContain("ROLE [db_datareader]" + Environment.NewLine, sql);
			});
		}

		[Fact]
		public void DenyAllOnTheObjectPermissionsPageDeniesEveryPermissionOfTheObject()
		{
			string dataFile = SecurityFiles.Copy("security.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				tNkA.SqlDbSecurityManager window = OpenWindow(mainWindow, dataFile);
				Select(window, "Shop", "Users", "u1");
				Control objects = (Control)ShowPage(window.CurrentEditorControl, "ObjectPrivileges");
				ListBox list = FindControl<ListBox>(objects, "lstObjects");
				// Selecting T in the object list makes Deny All apply to that object's
				// permissions.
				list.SelectedItem = list.Items.Cast<IDbObject>().Single(o => o.Name == "T");

				((BarItem)typeof(SqlObjectPrivilegeEditorPage).GetField("miDenyAll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(objects)).PerformClick();
				// Selecting another user saves the edit.
				Select(window, "Shop", "Users", "u3");
			});

			// Only DENYs on T are logged, and no GRANT appears.
			List<string> log = SecurityFiles.ReadLog(dataFile);
			Assert.Contains("DENY SELECT ON [dbo].[T] TO [u1]", log);
			Assert.Contains("DENY INSERT ON [dbo].[T] TO [u1]", log);
			Assert.DoesNotContain(log, c => c.StartsWith("GRANT", StringComparison.Ordinal));
		}

		/// <summary>
		/// Runs the window's export, answering its question with the button, and gives the text of
		/// the document it opened.
		/// </summary>
		private static string Export(tNkA.SqlDbSecurityManager window, string answer)
		{
			// The export's question is answered by a 100 ms Windows Forms timer. On each tick it
			// scans the open forms for a button with the answer's text, stops itself and clicks
			// it.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
					if (button != null)
					{
						timer.Stop();
						button.PerformClick();
					}
				}
			};
			timer.Start();
			// SaveObject is a non-public method run through reflection. Its question is answered
			// by the timer's ticks before it returns.
			typeof(tNkA.SqlDbSecurityManager).GetMethod("SaveObject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(window, null);
			timer.Dispose();
			// The newest text document is taken as the one the export opened.
			return ServiceManager.Documents.OfType<ITextDocument>().Last().Text;
		}

		private static void SaveScreenshot(Form mainWindow)
		{
			// Screenshots are only taken when SYTATOR_SCREENSHOTS names a folder; otherwise
			// nothing is written.
			string directory = Environment.GetEnvironmentVariable("SYTATOR_SCREENSHOTS");
			if (string.IsNullOrEmpty(directory))
			{
				return;
			}
			Directory.CreateDirectory(directory);
			// Refresh and DoEvents let the window repaint first, since CopyFromScreen copies
			// whatever is on screen inside the window's bounds.
			mainWindow.Refresh();
			Application.DoEvents();
			System.Drawing.Rectangle bounds = mainWindow.Bounds;
			using (var bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
			{
				using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
				{
					graphics.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
				}
				bitmap.Save(Path.Combine(directory, "security-manager.png"), System.Drawing.Imaging.ImageFormat.Png);
			}
		}
	}
}
