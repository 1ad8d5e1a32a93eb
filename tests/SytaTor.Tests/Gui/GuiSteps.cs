using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using SytaTor.Tests.DataExportImport;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// The steps the GUI tests share inside a host that GuiHostRunner started: the Options dialog,
	/// the Database Explorer's New Connection and selection, the state of a menu item, message
	/// boxes, file dialogs, the UI thread's synchronization context and waiting for the window to
	/// get somewhere.
	/// </summary>
	internal static class GuiSteps
	{
		/// <summary>
		/// Opens Tools > Options and runs the steps on the dialog once it shows.
		/// </summary>
		public static void WithOptionsDialog(MainForm mainForm, Action<OptionsDialog> steps)
		{
			Exception failure = null;
			EventHandler idle = null;
			idle = delegate
			{
				OptionsDialog dialog = Application.OpenForms.OfType<OptionsDialog>().FirstOrDefault();
				if (dialog == null || !dialog.Visible)
				{
					return;
				}
				Application.Idle -= idle;
				try
				{
					steps(dialog);
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					if (dialog.Visible)
					{
						dialog.Close();
					}
				}
			};
			Application.Idle += idle;
			mainForm.FindMenuItem("&Tools", "&Options...").PerformClick();
			Application.Idle -= idle;
			if (failure != null)
			{
				throw new Exception(failure.Message, failure);
			}
		}

		/// <summary>
		/// Mono's WindowsFormsSynchronizationContext posts through one control, made by the first
		/// UI thread of the process; what a later host posts would go to a thread that has ended.
		/// The control is made again on this host's UI thread.
		/// </summary>
		public static void PostToThisThread()
		{
			FieldInfo field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
			if (field == null)
			{
				return;
			}
			Control control = new Control();
			control.CreateControl();
			IntPtr handle = control.Handle;
			field.SetValue(null, control);
		}

		/// <summary>
		/// Makes a connection as a user does: Database Explorer > New Connection, the connection
		/// string typed into its dialog, OK. The explorer selects the new connection and lists its
		/// databases; returns the explorer's tree.
		/// </summary>
		public static TreeView Connect(string connectionString)
		{
			Control window = ((ToolWindowHost)ServiceManager.GetService<IExplorerService>().Window).Control;
			GuiHostRun.WhenOpen<ConnectionStringDialog>(dialog =>
			{
				dialog.Controls["connectionString"].Text = connectionString;
				((Button)dialog.AcceptButton).PerformClick();
			});
			((ToolStrip)window.Controls["toolBar"]).Items["newConnection"].PerformClick();
			return (TreeView)window.Controls["tree"];
		}

		/// <summary>
		/// Selects the database's node under the selected connection in the Database Explorer, as a
		/// click on it does; returns the database the menu commands get from now on.
		/// </summary>
		public static IDatabase SelectDatabase(string name)
		{
			TreeView tree = (TreeView)((ToolWindowHost)ServiceManager.GetService<IExplorerService>().Window).Control.Controls["tree"];
			TreeNode connection = tree.SelectedNode.Parent ?? tree.SelectedNode;
			tree.SelectedNode = connection.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
			return ((DatabaseExplorer)ServiceManager.GetService<IExplorerService>()).CurrentDatabase;
		}

		/// <summary>
		/// Expands the database's node under the selected connection in the Database Explorer and
		/// the schema's under it, then selects the object's node (the schema's with no name), as clicks
		/// on them do; returns the object the menu commands get from now on.
		/// </summary>
		public static object SelectObject(string database, string schema, string name = null)
		{
			TreeView tree = (TreeView)((ToolWindowHost)ServiceManager.GetService<IExplorerService>().Window).Control.Controls["tree"];
			TreeNode node = tree.SelectedNode;
			while (node.Parent != null)
			{
				node = node.Parent;
			}
			foreach (string text in new[] { database, schema, name }.Where(text => text != null))
			{
				node.Expand();
				node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
			}
			tree.SelectedNode = node;
			return ((DatabaseExplorer)ServiceManager.GetService<IExplorerService>()).SelectedNode.NodeObject;
		}

		/// <summary>
		/// The menu item's state as its menu shows it when opened.
		/// </summary>
		public static bool IsEnabled(ToolStripMenuItem item)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)item.OwnerItem;
			menu.ShowDropDown();
			menu.HideDropDown();
			return item.Enabled;
		}

		/// <summary>
		/// Runs the steps and answers each message box that shows meanwhile with its button of the
		/// text (OK by default); the steps and the caller get the messages' texts.
		/// </summary>
		public static List<string> AnswerMessages(Action<List<string>> steps, string answer = "OK")
		{
			List<string> texts = new List<string>();
			// A timer, since a message box shown from a posted callback runs no idle time here.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
				{
					texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
					((Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)).First(b => b != null && b.Text.Replace("&", "") == answer).PerformClick();
				}
			};
			timer.Start();
			try
			{
				steps(texts);
			}
			finally
			{
				timer.Dispose();
			}
			return texts;
		}

		/// <summary>
		/// Types the file name into the next file dialog that opens (Mono's Open or Save dialog)
		/// and presses its Open or Save button; the function returned gives the dialog's filter.
		/// </summary>
		public static Func<string> ChooseFile(string fileName)
		{
			string filter = null;
			EventHandler idle = null;
			idle = delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
				if (form == null)
				{
					return;
				}
				Application.Idle -= idle;
				FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				filter = dialog.Filter;
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = fileName;
				((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
			};
			Application.Idle += idle;
			return () => filter;
		}

		/// <summary>
		/// Clicks the middle of the grid's cell with the left mouse button, as a user does; the
		/// cell must be shown.
		/// </summary>
		public static void ClickCell(DataGridView grid, int row, int column)
		{
			Click(grid, grid.GetCellDisplayRectangle(column, row, false));
		}

		/// <summary>
		/// Clicks the check box of each row of the list whose text is given, as a user does (Mono's
		/// ListView takes the mouse on its inner item control).
		/// </summary>
		public static void Tick(ListView list, params string[] texts)
		{
			Control items = (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
			foreach (System.Drawing.Rectangle row in list.Items.Cast<ListViewItem>().Where(i => texts.Contains(i.Text)).Select(i => i.Bounds))
			{
				Click(items, new System.Drawing.Rectangle(row.X, row.Y, row.Height, row.Height));
			}
		}

		/// <summary>
		/// Clicks the middle of the area of the control with the left mouse button (down, up,
		/// click), as a user does.
		/// </summary>
		public static void Click(Control control, System.Drawing.Rectangle area)
		{
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, area.X + area.Width / 2, area.Y + area.Height / 2, 0);
			foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnClick", "OnMouseClick" })
			{
				typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { method == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(control, new object[] { click });
			}
		}

		/// <summary>
		/// Double-clicks the middle of the area of the control with the left mouse button, as a
		/// user does: the window system's press, release, double-click press and release messages,
		/// each to the control shown under the pointer then (an editor the first click opened gets
		/// the second); the pointer is moved there first.
		/// </summary>
		public static void DoubleClick(Control control, System.Drawing.Rectangle area)
		{
			System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(area.X + area.Width / 2, area.Y + area.Height / 2));
			Cursor.Position = point;
			foreach (int message in new[] { 0x201, 0x202, 0x203, 0x202 })
			{
				Control target = control;
				for (Control child = target.GetChildAtPoint(target.PointToClient(point)); child != null && child.Visible; child = target.GetChildAtPoint(target.PointToClient(point)))
				{
					target = child;
				}
				System.Drawing.Point at = target.PointToClient(point);
				object[] args = { Message.Create(target.Handle, message, (IntPtr)(message == 0x202 ? 0 : 1), (IntPtr)((at.Y << 16) | (at.X & 0xFFFF))) };
				typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Types the text into the box one key at a time, as a user does: the window system's
		/// character message (WM_CHAR) for each character, dispatched as Mono's window system does,
		/// so that an exception of the box's handlers reaches the shell (a message box).
		/// </summary>
		public static void Type(Control box, string text)
		{
			MethodInfo dispatch = typeof(NativeWindow).GetMethod("WndProc", BindingFlags.Static | BindingFlags.NonPublic);
			foreach (char key in text)
			{
				dispatch.Invoke(null, new object[] { box.Handle, Enum.ToObject(dispatch.GetParameters()[1].ParameterType, 0x102), (IntPtr)key, IntPtr.Zero });
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Runs the window's messages until the condition holds or the time is up.
		/// </summary>
		public static void WaitFor(Func<bool> condition, int seconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}
