using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell.UI.Forms.Options;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The options dialog: a tree of the [OptionPage] classes by category (texts looked up in the
	/// attribute's Resource) and the selected page beside it. A page is created and loaded
	/// (LoadToControls) when first shown; OK applies every page shown (ApplyChanges), Cancel
	/// discards them (DiscardChanges).
	/// </summary>
	internal sealed class OptionsDialog : Form
	{
		private readonly TreeView tree = new TreeView();
		private readonly Panel pageArea = new Panel();
		private readonly List<Control> shownPages = new List<Control>();
		private readonly Dictionary<TreeNode, Type> pageTypes = new Dictionary<TreeNode, Type>();
		private readonly Dictionary<TreeNode, Control> pages = new Dictionary<TreeNode, Control>();

		public OptionsDialog(IEnumerable<Type> optionPages)
		{
			Text = ShellSR.OptionsDialogCaption;
			FormBorderStyle = FormBorderStyle.Sizable;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(760, 520);

			tree.Dock = DockStyle.Left;
			tree.Width = 220;
			tree.HideSelection = false;
			tree.AfterSelect += delegate { ShowPage(tree.SelectedNode); };
			pageArea.Dock = DockStyle.Fill;
			pageArea.Padding = new Padding(8);

			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			// The panel's width first, so that the buttons anchored right keep their place inside
			// the dialog when the docked panel takes the dialog's width.
			buttons.Size = new Size(ClientSize.Width, 44);
			Button ok = new Button();
			ok.Text = ShellSR.OkButton;
			ok.Size = new Size(88, 26);
			ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ok.Location = new Point(ClientSize.Width - 196, 9);
			ok.Click += delegate { Apply(); DialogResult = DialogResult.OK; };
			Button cancel = new Button();
			cancel.Text = ShellSR.CancelButton;
			cancel.Size = new Size(88, 26);
			cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancel.Location = new Point(ClientSize.Width - 100, 9);
			cancel.DialogResult = DialogResult.Cancel;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;

			Controls.Add(pageArea);
			Controls.Add(tree);
			Controls.Add(buttons);

			FillTree(optionPages);
		}

		/// <summary>
		/// The page control shown for the node, created and loaded on first selection.
		/// </summary>
		public Control SelectedPage
		{
			get
			{
				Control page;
				return tree.SelectedNode != null && pages.TryGetValue(tree.SelectedNode, out page) ? page : null;
			}
		}

		public TreeView Tree
		{
			get { return tree; }
		}

		/// <summary>
		/// Selects the page given as "Category\\Id" or "Id" (the first page when none matches).
		/// </summary>
		public void SelectPage(string pagePath)
		{
			TreeNode node = null;
			if (!string.IsNullOrEmpty(pagePath))
			{
				string id = pagePath.Substring(pagePath.LastIndexOf('\\') + 1);
				node = pageTypes.Where(p => string.Equals(PageAttribute(p.Value).Id, id, StringComparison.OrdinalIgnoreCase)).Select(p => p.Key).FirstOrDefault();
			}
			if (node == null)
			{
				node = pageTypes.Keys.FirstOrDefault();
			}
			if (node != null)
			{
				tree.SelectedNode = node;
				ShowPage(node);
			}
		}

		/// <summary>
		/// OK: every page shown applies its changes.
		/// </summary>
		public void Apply()
		{
			foreach (OptionPage page in shownPages.OfType<OptionPage>())
			{
				page.ApplyChanges();
			}
			shownPages.Clear();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			foreach (OptionPage page in shownPages.OfType<OptionPage>())
			{
				page.DiscardChanges();
			}
			shownPages.Clear();
			base.OnFormClosed(e);
		}

		private void FillTree(IEnumerable<Type> optionPages)
		{
			Dictionary<string, TreeNode> categories = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);
			foreach (Type type in optionPages.OrderBy(t => PageAttribute(t).Order).ThenBy(t => ResourceText(PageAttribute(t).Resource, PageAttribute(t).Name)))
			{
				OptionPageAttribute attribute = PageAttribute(type);
				TreeNodeCollection parent = tree.Nodes;
				if (!string.IsNullOrEmpty(attribute.Category))
				{
					TreeNode category;
					if (!categories.TryGetValue(attribute.Category, out category))
					{
						category = new TreeNode(ResourceText(attribute.Resource, attribute.Category));
						categories.Add(attribute.Category, category);
						tree.Nodes.Add(category);
					}
					parent = category.Nodes;
				}
				TreeNode node = new TreeNode(ResourceText(attribute.Resource, attribute.Name ?? type.Name));
				pageTypes.Add(node, type);
				parent.Add(node);
			}
			tree.ExpandAll();
		}

		private void ShowPage(TreeNode node)
		{
			if (node == null)
			{
				return;
			}
			Type type;
			if (!pageTypes.TryGetValue(node, out type))
			{
				if (node.Nodes.Count > 0)
				{
					tree.SelectedNode = node.Nodes[0];
				}
				return;
			}
			Control page;
			if (!pages.TryGetValue(node, out page))
			{
				try
				{
					page = (Control)Activator.CreateInstance(type, true);
					page.Dock = DockStyle.Fill;
					pages.Add(node, page);
					OptionPage optionPage = page as OptionPage;
					if (optionPage != null)
					{
						optionPage.LoadToControls();
					}
					shownPages.Add(page);
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(this, ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
					return;
				}
			}
			pageArea.Controls.Clear();
			pageArea.Controls.Add(page);
		}

		private static OptionPageAttribute PageAttribute(Type type)
		{
			return (OptionPageAttribute)Attribute.GetCustomAttribute(type, typeof(OptionPageAttribute), false);
		}

		/// <summary>
		/// The text named key among the static string properties of resource, else key itself.
		/// </summary>
		private static string ResourceText(Type resource, string key)
		{
			if (resource != null && !string.IsNullOrEmpty(key))
			{
				PropertyInfo property = resource.GetProperty(key, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
				if (property != null && property.PropertyType == typeof(string))
				{
					string text = (string)property.GetValue(null, null);
					if (!string.IsNullOrEmpty(text))
					{
						return text;
					}
				}
			}
			return key ?? string.Empty;
		}
	}
}
