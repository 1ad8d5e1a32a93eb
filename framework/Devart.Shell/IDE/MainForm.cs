using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The main window of the GUI host: a menu and a tool bar built from the modules' commands, a
	/// document area (one tab per document), a bottom area holding the output panes, the error list
	/// and the tool windows, and a status bar. It is also the status bar and output services.
	/// </summary>
	internal sealed class MainForm : Form, IMainWindowService, IStatusBarService, IOutputService
	{
		private readonly MenuStrip menu = new MenuStrip();
		private readonly ToolStrip toolBar = new ToolStrip();
		private readonly StatusStrip statusBar = new StatusStrip();
		private readonly ToolStripStatusLabel statusText = new ToolStripStatusLabel();
		private readonly SplitContainer split = new SplitContainer();
		private readonly TabControl documents = new TabControl();
		private readonly TabControl bottom = new TabControl();
		private readonly TabControl outputPanes = new TabControl();
		private readonly Dictionary<string, TextBox> panes = new Dictionary<string, TextBox>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<ToolStripItem, ShellCommand> items = new Dictionary<ToolStripItem, ShellCommand>();
		private CommandRouter router;

		public MainForm()
		{
			Size = new Size(1000, 700);
			StartPosition = FormStartPosition.CenterScreen;

			statusText.Spring = true;
			statusText.TextAlign = ContentAlignment.MiddleLeft;
			statusBar.Items.Add(statusText);

			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			documents.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(documents);
			bottom.Dock = DockStyle.Fill;
			split.Panel2.Controls.Add(bottom);

			TabPage output = new TabPage(ShellSR.OutputWindowCaption);
			outputPanes.Dock = DockStyle.Fill;
			output.Controls.Add(outputPanes);
			bottom.TabPages.Add(output);

			Controls.Add(split);
			Controls.Add(toolBar);
			Controls.Add(menu);
			Controls.Add(statusBar);
			MainMenuStrip = menu;
			// Menus that do not fit the window's width go on another row, where a mouse reaches them.
			menu.LayoutStyle = ToolStripLayoutStyle.Flow;
		}

		public IWin32Window Window
		{
			get { return this; }
		}

		/// <summary>
		/// Raised by Tools > Options.
		/// </summary>
		public event EventHandler OptionsRequested;

		/// <summary>
		/// File > Open, Close, Save and Save As; without them the File menu holds Exit only.
		/// </summary>
		public FileCommands FileCommands { get; set; }

		/// <summary>
		/// The windows the View menu lists (WindowsService.GetViewWindows); without it View lists
		/// none.
		/// </summary>
		public WindowsService Windows { get; set; }

		/// <summary>
		/// The main menu and the tool bar: File, one menu per command category (the groups of a
		/// category apart by separators), View with the windows no command shows, Tools with
		/// Options; commands with an image also go on the tool bar.
		/// </summary>
		public void BuildMenus(CommandRouter commandRouter)
		{
			router = commandRouter;
			menu.Items.Clear();
			toolBar.Items.Clear();
			items.Clear();

			ToolStripMenuItem file = new ToolStripMenuItem(ShellSR.FileMenu);
			if (FileCommands != null)
			{
				ToolStripMenuItem save = new ToolStripMenuItem(ShellSR.SaveMenu, null, delegate { FileCommands.Save(false); });
				ToolStripMenuItem saveAs = new ToolStripMenuItem(ShellSR.SaveAsMenu, null, delegate { FileCommands.Save(true); });
				file.DropDownItems.Add(new ToolStripMenuItem(ShellSR.OpenMenu, null, delegate { FileCommands.Open(); }));
				file.DropDownItems.Add(new ToolStripMenuItem(ShellSR.CloseMenu, null, delegate { FileCommands.Close(); }));
				file.DropDownItems.Add(save);
				file.DropDownItems.Add(saveAs);
				file.DropDownItems.Add(new ToolStripSeparator());
				file.DropDownOpening += delegate { save.Enabled = saveAs.Enabled = FileCommands.CanSave; };
			}
			file.DropDownItems.Add(new ToolStripMenuItem(ShellSR.ExitMenu, null, delegate { Close(); }));
			menu.Items.Add(file);

			ToolStripMenuItem tools = null;
			foreach (IGrouping<string, ShellCommand> category in router.Commands
				.Where(c => !string.IsNullOrEmpty(c.Definition.Text))
				.GroupBy(c => string.IsNullOrEmpty(c.Definition.Category) ? PlainText(ShellSR.ToolsMenu) : c.Definition.Category, StringComparer.OrdinalIgnoreCase))
			{
				ToolStripMenuItem top = new ToolStripMenuItem(category.Key);
				string group = null;
				foreach (ShellCommand command in category)
				{
					if (group != null && !string.Equals(group, command.Group, StringComparison.OrdinalIgnoreCase))
					{
						top.DropDownItems.Add(new ToolStripSeparator());
					}
					group = command.Group;
					ToolStripMenuItem item = new ToolStripMenuItem(command.Definition.Text);
					item.ToolTipText = command.Definition.ToolTip;
					Add(item, command);
					top.DropDownItems.Add(item);
					if (command.Definition.ImageId >= 0)
					{
						ToolStripButton button = new ToolStripButton(command.Definition.Text, ImageService.Placeholder(16, 16));
						button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
						button.ToolTipText = command.Definition.ToolTip;
						Add(button, command);
						toolBar.Items.Add(button);
					}
				}
				top.DropDownOpening += delegate { UpdateItems(top.DropDownItems.OfType<ToolStripItem>()); };
				menu.Items.Add(top);
				if (string.Equals(category.Key, PlainText(ShellSR.ToolsMenu), StringComparison.OrdinalIgnoreCase))
				{
					tools = top;
				}
			}

			if (Windows != null)
			{
				ToolStripMenuItem view = menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => PlainText(i.Text) == PlainText(ShellSR.ViewMenu));
				if (view == null)
				{
					view = new ToolStripMenuItem(ShellSR.ViewMenu);
					menu.Items.Insert(1, view);
				}
				else
				{
					view.DropDownItems.Add(new ToolStripSeparator());
				}
				foreach (KeyValuePair<string, Func<IToolWindow>> window in Windows.GetViewWindows(router.Commands.Select(c => c.Definition)))
				{
					Func<IToolWindow> find = window.Value;
					view.DropDownItems.Add(new ToolStripMenuItem(window.Key, null, delegate { find().Show(); }));
				}
			}

			if (tools == null)
			{
				tools = new ToolStripMenuItem(ShellSR.ToolsMenu);
				menu.Items.Add(tools);
			}
			else
			{
				tools.DropDownItems.Add(new ToolStripSeparator());
			}
			tools.DropDownItems.Add(new ToolStripMenuItem(ShellSR.OptionsMenu, null, delegate
			{
				EventHandler handler = OptionsRequested;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}));
			UpdateItems(items.Keys.OfType<ToolStripButton>().Cast<ToolStripItem>());
		}

		/// <summary>
		/// A menu text without its access key mark.
		/// </summary>
		private static string PlainText(string text)
		{
			return text.Replace("&", string.Empty);
		}

		/// <summary>
		/// The menu item of a command, found by its text in the menus (tries and tests use it).
		/// </summary>
		public ToolStripMenuItem FindMenuItem(string menuText, string itemText)
		{
			ToolStripMenuItem top = menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => PlainText(i.Text) == PlainText(menuText));
			return top == null ? null : top.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(i => PlainText(i.Text) == PlainText(itemText));
		}

		public MenuStrip Menu
		{
			get { return menu; }
		}

		/// <summary>
		/// Adds a page to the bottom area and brings it to the front when activate is set.
		/// </summary>
		public void ShowBottomPage(TabPage page, bool activate)
		{
			if (!bottom.TabPages.Contains(page))
			{
				bottom.TabPages.Add(page);
			}
			if (activate)
			{
				bottom.SelectedTab = page;
			}
		}

		public void RemoveBottomPage(TabPage page)
		{
			// Mono's TabControl fails to remove a page that holds the window's active control, so
			// the tab control takes it first.
			for (Control active = ActiveControl; active != null; active = (active as ContainerControl)?.ActiveControl)
			{
				if (page.Contains(active))
				{
					ActiveControl = bottom;
					break;
				}
			}
			bottom.TabPages.Remove(page);
		}

		/// <summary>
		/// Adds a document's tab to the document area and selects it.
		/// </summary>
		public void ShowDocumentPage(TabPage page)
		{
			if (!documents.TabPages.Contains(page))
			{
				documents.TabPages.Add(page);
			}
			documents.SelectedTab = page;
		}

		public void RemoveDocumentPage(TabPage page)
		{
			documents.TabPages.Remove(page);
		}

		/// <summary>
		/// The content of the selected document tab; null when no document is open.
		/// </summary>
		public Control ActiveDocumentControl
		{
			get
			{
				TabPage page = documents.SelectedTab;
				return page != null && page.Controls.Count > 0 ? page.Controls[0] : null;
			}
		}

		/// <summary>
		/// The captions of the document tabs, in order.
		/// </summary>
		public string[] DocumentCaptions
		{
			get { return documents.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
		}

		public void SetText(string text)
		{
			RunOnUiThread(() => statusText.Text = text ?? string.Empty);
		}

		public void Clear()
		{
			SetText(string.Empty);
		}

		public void OutputString(string pane, string text, bool activate)
		{
			RunOnUiThread(() =>
			{
				TextBox box = GetPane(string.IsNullOrEmpty(pane) ? ShellSR.OutputGeneralPane : pane);
				box.AppendText((text ?? string.Empty) + Environment.NewLine);
				if (activate)
				{
					outputPanes.SelectedTab = (TabPage)box.Parent;
					bottom.SelectedIndex = 0;
				}
			});
		}

		/// <summary>
		/// The text of an output pane (empty when nothing was written to it).
		/// </summary>
		public string GetOutput(string pane)
		{
			TextBox box;
			return panes.TryGetValue(pane, out box) ? box.Text : string.Empty;
		}

		public string StatusText
		{
			get { return statusText.Text; }
		}

		private TextBox GetPane(string pane)
		{
			TextBox box;
			if (!panes.TryGetValue(pane, out box))
			{
				box = new TextBox();
				box.Multiline = true;
				box.ReadOnly = true;
				box.ScrollBars = System.Windows.Forms.ScrollBars.Both;
				box.WordWrap = false;
				box.Dock = DockStyle.Fill;
				TabPage page = new TabPage(pane);
				page.Controls.Add(box);
				outputPanes.TabPages.Add(page);
				panes.Add(pane, box);
			}
			return box;
		}

		private void RunOnUiThread(Action action)
		{
			if (InvokeRequired && IsHandleCreated)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		private void Add(ToolStripItem item, ShellCommand command)
		{
			items.Add(item, command);
			item.Click += delegate
			{
				router.Invoke(command, GetInstance(command));
				UpdateItems(items.Keys.OfType<ToolStripButton>().Cast<ToolStripItem>());
			};
		}

		/// <summary>
		/// The object a command that requires a database or an instance, or a contextual command,
		/// works on: what the registered ICommandInstanceProvider (the Database Explorer) gives for
		/// its behaviour; other commands get none.
		/// </summary>
		private static object GetInstance(ShellCommand command)
		{
			ICommandInstanceProvider provider = ServiceManager.GetService<ICommandInstanceProvider>();
			CommandBehaviour behaviour = command.Definition.Behaviour;
			return provider != null && (behaviour & (CommandBehaviour.RequiresDatabase | CommandBehaviour.RequiresInstance | CommandBehaviour.Contextual)) != 0 ? provider.GetCommandInstance(behaviour) : null;
		}

		private void UpdateItems(IEnumerable<ToolStripItem> toUpdate)
		{
			foreach (ToolStripItem item in toUpdate)
			{
				ShellCommand command;
				if (!items.TryGetValue(item, out command))
				{
					continue;
				}
				router.Update(command, GetInstance(command));
				item.Enabled = command.Enabled;
				item.Visible = command.Visible;
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null)
				{
					menuItem.Checked = command.Checked;
				}
				ToolStripButton button = item as ToolStripButton;
				if (button != null)
				{
					button.Checked = command.Checked;
				}
			}
		}
	}
}
