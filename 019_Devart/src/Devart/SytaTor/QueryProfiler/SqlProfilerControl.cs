using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The control that shows profiling results: the history (a node per result, under it a node
	/// per item) beside the view of the selected item, which the provider's control picks by the
	/// item's type (GetResultControl).
	/// </summary>
	public abstract class SqlProfilerControl : ScalableControl, IQueryProfilerControl, IQueryProfilerDocumentView
	{
		private readonly List<ProfilerHistoryElement> history = new List<ProfilerHistoryElement>();
		private readonly SplitContainer splitContainer;
		private readonly TreeView historyTree;
		private readonly TextBox queryText;
		private int maxHistoryCapacity = 10;

		protected SqlProfilerControl(IIocContainer container)
		{
			Container = container;

			splitContainer = new SplitContainer { Name = "splitContainer", Dock = DockStyle.Fill, SplitterDistance = 250 };
			historyTree = new TreeView { Name = "historyTree", Dock = DockStyle.Fill, HideSelection = false };
			historyTree.AfterSelect += HistoryTree_AfterSelect;
			queryText = new TextBox { Name = "queryText", Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 80, ScrollBars = System.Windows.Forms.ScrollBars.Vertical };
			splitContainer.Panel1.Controls.Add(historyTree);
			splitContainer.Panel1.Controls.Add(queryText);
			Controls.Add(splitContainer);
		}

		/// <summary>
		/// The container of the provider whose results the control shows.
		/// </summary>
		protected IIocContainer Container { get; private set; }

		public bool IsBorderVisible
		{
			get { return BorderStyle != BorderStyle.None; }
			set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
		}

		public bool IsQueryTextVisible
		{
			get { return queryText.Visible; }
			set { queryText.Visible = value; }
		}

		/// <summary>
		/// How many results the history keeps; the oldest go first.
		/// </summary>
		public int MaxHistoryCapacity
		{
			get { return maxHistoryCapacity; }
			set
			{
				maxHistoryCapacity = Math.Max(1, value);
				TrimHistory();
			}
		}

		public bool ReadOnly { get; set; }

		/// <summary>
		/// The results, oldest first.
		/// </summary>
		protected IList<ProfilerHistoryElement> ProfilerHistory => history;

		/// <summary>
		/// The view of the selected item, or null.
		/// </summary>
		protected IProfilerElementView CurrentElementView { get; private set; }

		/// <summary>
		/// Adds a result to the history and selects it.
		/// </summary>
		public virtual void AddItem(IQueryProfilerElement element)
		{
			ProfilerHistoryElement result = element as ProfilerHistoryElement;
			if (result == null)
			{
				result = new ProfilerHistoryElement(element.Name, DateTime.Now, 0, null, new[] { element });
			}

			history.Add(result);
			TrimHistory();
			RefreshHistory();
			SelectElement(result);
		}

		/// <summary>
		/// Adds the result and shows its first item of the type (the result itself without one).
		/// </summary>
		public void ShowItem(IQueryProfilerElement element, ProfilerElementType elementType)
		{
			AddItem(element);
			ProfilerHistoryElement result = history[history.Count - 1];
			SelectElement(FindElement(result, elementType) ?? result);
		}

		/// <summary>
		/// The view that shows items of the type, or null for a type the provider does not show.
		/// </summary>
		protected abstract IProfilerElementView GetResultControl(ProfilerElementType selectedElementType);

		/// <summary>
		/// The text of an item's node.
		/// </summary>
		protected virtual string GetElementNodeName(IQueryProfilerElement element, object tag)
		{
			return string.IsNullOrEmpty(element.Name) ? element.ElementType.ToString() : element.Name;
		}

		/// <summary>
		/// Shows the item of the result in the view of its type.
		/// </summary>
		protected virtual void ShowInfo(ProfilerHistoryElement historyElement, IQueryProfilerElement element)
		{
			IProfilerElementView view = GetResultControl(element.ElementType);
			PlaceViewOfElement(view);
			if (view != null)
			{
				view.ShowInfo(historyElement, element, GetElementNodeName(element, null));
			}
			queryText.Text = historyElement == null ? string.Empty : historyElement.SqlText;
		}

		/// <summary>
		/// Makes the view the one beside the history.
		/// </summary>
		protected void PlaceViewOfElement(IProfilerElementView view)
		{
			if (CurrentElementView == view)
			{
				return;
			}

			splitContainer.Panel2.Controls.Clear();
			Control control = view as Control;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				splitContainer.Panel2.Controls.Add(control);
			}
			CurrentElementView = view;
		}

		/// <summary>
		/// Builds the history's nodes again.
		/// </summary>
		protected void RefreshHistory()
		{
			historyTree.BeginUpdate();
			try
			{
				historyTree.Nodes.Clear();
				foreach (ProfilerHistoryElement result in history)
				{
					historyTree.Nodes.Add(CreateNode(result));
				}
				historyTree.ExpandAll();
			}
			finally
			{
				historyTree.EndUpdate();
			}
		}

		private TreeNode CreateNode(IQueryProfilerElement element)
		{
			var node = new TreeNode(GetElementNodeName(element, null)) { Tag = element };
			if (element.Elements != null)
			{
				foreach (IQueryProfilerElement child in element.Elements)
				{
					node.Nodes.Add(CreateNode(child));
				}
			}
			return node;
		}

		private void SelectElement(IQueryProfilerElement element)
		{
			TreeNode node = FindNode(historyTree.Nodes, element);
			if (node != null)
			{
				historyTree.SelectedNode = node;
			}
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, IQueryProfilerElement element)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == element)
				{
					return node;
				}
				TreeNode found = FindNode(node.Nodes, element);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static IQueryProfilerElement FindElement(IQueryProfilerElement element, ProfilerElementType elementType)
		{
			if (element.Elements == null)
			{
				return null;
			}
			foreach (IQueryProfilerElement child in element.Elements)
			{
				if (child.ElementType == elementType)
				{
					return child;
				}
				IQueryProfilerElement found = FindElement(child, elementType);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static ProfilerHistoryElement GetHistoryElement(IQueryProfilerElement element)
		{
			while (element != null && !(element is ProfilerHistoryElement))
			{
				element = element.Parent;
			}
			return (ProfilerHistoryElement)element;
		}

		private void TrimHistory()
		{
			if (history.Count > maxHistoryCapacity)
			{
				history.RemoveRange(0, history.Count - maxHistoryCapacity);
			}
		}

		private void HistoryTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			IQueryProfilerElement element = e.Node == null ? null : e.Node.Tag as IQueryProfilerElement;
			if (element != null)
			{
				ShowInfo(GetHistoryElement(element), element);
			}
		}
	}
}
