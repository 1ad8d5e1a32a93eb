using System;
using System.Collections.Generic;
using System.Linq;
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
		private readonly Label descriptionText;
		private List<IQueryProfilerElement> comparedElements;
		private int maxHistoryCapacity = 10;
		private const int HistoryWidth = 250;

		protected SqlProfilerControl(IIocContainer container)
		{
			Container = container;

			splitContainer = new SplitContainer { Name = "splitContainer", Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
			splitContainer.SizeChanged += SplitContainer_SizeChanged;
			historyTree = new TreeView { Name = "historyTree", Dock = DockStyle.Fill, HideSelection = false, CheckBoxes = true };
			historyTree.AfterSelect += HistoryTree_AfterSelect;
			historyTree.AfterCheck += HistoryTree_AfterCheck;
			queryText = new TextBox { Name = "queryText", Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 80, ScrollBars = System.Windows.Forms.ScrollBars.Vertical };
			descriptionText = new Label { Name = "descriptionText", Dock = DockStyle.Top, AutoSize = false, Height = 20, Visible = false };
			historyTree.ShowNodeToolTips = true;
			splitContainer.Panel1.Controls.Add(historyTree);
			splitContainer.Panel1.Controls.Add(queryText);
			Controls.Add(splitContainer);
			Controls.Add(descriptionText);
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
			comparedElements = null;
			IProfilerElementView view = GetResultControl(element.ElementType);
			PlaceViewOfElement(view);
			if (view != null)
			{
				object tag = element.Parent == null ? null : GetElementTag(element.Parent);
				view.ShowInfo(historyElement, element, GetElementNodeName(element, tag));
			}
			SetHeaderText(GetDescription(element, element.Data));
			UpdateViewerText(historyElement, element);
		}

		/// <summary>
		/// Makes the view the one beside the history.
		/// </summary>
		protected void PlaceViewOfElement(IProfilerElementView view)
		{
			PlaceViewOfElement(view, false);
		}

		/// <summary>
		/// Makes the view the one beside the history; <paramref name="force"/> places it again even
		/// when it is the current one.
		/// </summary>
		protected void PlaceViewOfElement(IProfilerElementView view, bool force)
		{
			if (CurrentElementView == view && !force)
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
		/// Builds the history's nodes again and selects the first item of the type under the result
		/// that was selected (with <paramref name="keepSelection"/>), else the newest result.
		/// </summary>
		protected void RefreshHistory(ProfilerElementType elementType, bool keepSelection)
		{
			ProfilerHistoryElement selected = keepSelection ? GetParentHistoryElement(GetFocusedElement()) : null;
			RefreshHistory();
			if (selected == null || !history.Contains(selected))
			{
				selected = history.Count == 0 ? null : history[history.Count - 1];
			}
			if (selected != null)
			{
				SelectElement(FindElement(selected, elementType) ?? selected);
			}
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
					historyTree.Nodes.Add(CreateNode(result, null));
				}
				historyTree.ExpandAll();
			}
			finally
			{
				historyTree.EndUpdate();
			}
		}

		private TreeNode CreateNode(IQueryProfilerElement element, object tag)
		{
			ProfilerHistoryElement historyElement = element as ProfilerHistoryElement;
			string text = historyElement != null ? GetHistoryElementName(historyElement) : GetElementNodeName(element, tag);
			var node = new TreeNode(text) { Tag = element };
			ToolTipModel toolTip = element.ElementType == ProfilerElementType.Query ? GetQueryElementToolTip(element) : null;
			if (toolTip != null)
			{
				node.ToolTipText = string.IsNullOrEmpty(toolTip.Title) ? toolTip.Text : toolTip.Title + Environment.NewLine + toolTip.Text;
			}
			if (element.Elements != null)
			{
				object childTag = GetElementTag(element);
				foreach (IQueryProfilerElement child in element.Elements)
				{
					node.Nodes.Add(CreateNode(child, childTag));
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

		#region Provider hooks

		/// <summary>
		/// The item type a refresh selects when nothing is focused.
		/// </summary>
		protected virtual ProfilerElementType DefaultProfileElementType
		{
			get { return ProfilerElementType.Query; }
		}

		/// <summary>
		/// How far (in percent) two compared values may differ before the comparison marks them.
		/// </summary>
		protected virtual float Delta
		{
			get { return 0f; }
		}

		/// <summary>
		/// The header of the properties comparison; {0} is Delta.
		/// </summary>
		protected string SqlProfilerComparePropertiesHeader
		{
			get { return "Properties comparison (differences over {0} %)"; }
		}

		/// <summary>
		/// Whether the properties of the run show in the extended view (with its waits page).
		/// </summary>
		protected bool UseExtendedPropertiesView { get; set; }

		/// <summary>
		/// The text above the view of an item (its description), or null for none.
		/// </summary>
		public virtual string GetDescription(IQueryProfilerElement element, object data)
		{
			return null;
		}

		public virtual int GetImageIndex(ProfilerElementType type, object data)
		{
			return -1;
		}

		/// <summary>
		/// The text of a result's node: its time and the start of its SQL.
		/// </summary>
		public virtual string GetHistoryElementName(ProfilerHistoryElement element)
		{
			return string.Format("{0:T} {1}", element.Date, GetQueryElementName(element.SqlText));
		}

		/// <summary>
		/// How far (0 to 1) the plan of a running query has got, or null when not known.
		/// </summary>
		public virtual double? GetProgressOfPlanExecution()
		{
			return null;
		}

		/// <summary>
		/// The selected items: the compared ones while a comparison shows, else the focused one
		/// (<paramref name="includeHistory"/>: a result counts too; <paramref name="onlyFocused"/>:
		/// the focused item only).
		/// </summary>
		public IList<IQueryProfilerElement> GetSelectedElements(bool includeHistory, bool onlyFocused)
		{
			var result = new List<IQueryProfilerElement>();
			if (comparedElements != null && !onlyFocused)
			{
				result.AddRange(comparedElements.Where(e => includeHistory || !(e is ProfilerHistoryElement)));
				return result;
			}
			IQueryProfilerElement focused = GetFocusedElement();
			if (focused != null && (includeHistory || !(focused is ProfilerHistoryElement)))
			{
				result.Add(focused);
			}
			return result;
		}

		/// <summary>
		/// The data of the items (and of their sub-items) that is of the type.
		/// </summary>
		public IEnumerable<T> GetElementsData<T>(IEnumerable<IQueryProfilerElement> elements) where T : class
		{
			foreach (IQueryProfilerElement element in elements)
			{
				T data = element.Data as T;
				if (data != null)
				{
					yield return data;
				}
				else if (element.Elements != null)
				{
					foreach (T childData in GetElementsData<T>(element.Elements))
					{
						yield return childData;
					}
				}
			}
		}

		/// <summary>
		/// The focused item of the history, or null.
		/// </summary>
		public IQueryProfilerElement GetFocusedElement()
		{
			return historyTree.SelectedNode == null ? null : historyTree.SelectedNode.Tag as IQueryProfilerElement;
		}

		/// <summary>
		/// The result the item belongs to, or null.
		/// </summary>
		public ProfilerHistoryElement GetParentHistoryElement(IQueryProfilerElement element)
		{
			return GetHistoryElement(element);
		}

		/// <summary>
		/// Compares the items. The provider's compare view (GetViewForElements, e.g. the plan
		/// diagrams one above the other) shows them when it can; else, when every pair can be
		/// compared (CanCompare), the provider's properties comparison does. False when neither can.
		/// </summary>
		public bool CompareElements(IList<IQueryProfilerElement> elements)
		{
			if (elements == null || elements.Count < 2)
			{
				return false;
			}
			var compared = new List<IQueryProfilerElement>(elements);
			IProfilerElementView view = GetViewForElements(compared);
			if (view == null)
			{
				for (int i = 1; i < compared.Count; i++)
				{
					if (!CanCompare(compared[0], compared[i]))
					{
						return false;
					}
				}
			}
			comparedElements = compared;
			// Without a compare view the provider places its properties comparison itself.
			PlaceViewOfElement(view);
			ShowCompareInfo(comparedElements);
			return true;
		}

		protected virtual string GetHintInfoText()
		{
			return "Select a result or one of its items in the history to see it; check two to compare them.";
		}

		/// <summary>
		/// The verb of an item type's operation (e.g. Explain).
		/// </summary>
		protected virtual string GetElementOperation(ProfilerElementType elementType)
		{
			return elementType.ToString();
		}

		protected virtual int GetTreeElementImageId(IQueryProfilerElement element)
		{
			return -1;
		}

		protected virtual int GetProfilerHistoryNodeImageId(ProfilerHistoryElement element)
		{
			return -1;
		}

		/// <summary>
		/// A value computed once per item for the names of its sub-items (GetElementNodeName), or null.
		/// </summary>
		protected virtual object GetElementTag(IQueryProfilerElement element)
		{
			return null;
		}

		/// <summary>
		/// A statement's name in the history: its first line, cut at 100 characters.
		/// </summary>
		protected string GetQueryElementName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return string.Empty;
			}
			string line = name.Trim().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
			return line.Length > 100 ? line.Substring(0, 100) + "..." : line;
		}

		/// <summary>
		/// The tool tip of a statement's node, or null.
		/// </summary>
		protected virtual ToolTipModel GetQueryElementToolTip(IQueryProfilerElement element)
		{
			return null;
		}

		/// <summary>
		/// The SQL shown under the history for the selection.
		/// </summary>
		protected virtual string GetSqlViewerText(ProfilerHistoryElement historyElement, IQueryProfilerElement selectedElement)
		{
			return historyElement == null ? string.Empty : historyElement.SqlText;
		}

		protected void UpdateViewerText(ProfilerHistoryElement historyElement, IQueryProfilerElement selectedElement)
		{
			queryText.Text = GetSqlViewerText(historyElement, selectedElement) ?? string.Empty;
		}

		/// <summary>
		/// Shows or hides the text above the view.
		/// </summary>
		protected void SetDescriptionVisible(bool visible)
		{
			descriptionText.Visible = visible && !string.IsNullOrEmpty(descriptionText.Text);
		}

		protected void SetHeaderText(string text)
		{
			descriptionText.Text = text ?? string.Empty;
			descriptionText.Visible = !string.IsNullOrEmpty(descriptionText.Text);
		}

		/// <summary>
		/// Whether two items can be compared.
		/// </summary>
		protected virtual bool CanCompare(IQueryProfilerElement left, IQueryProfilerElement right)
		{
			return false;
		}

		/// <summary>
		/// The view that compares the items, or null for the properties comparison.
		/// </summary>
		protected virtual IProfilerElementView GetViewForElements(IList<IQueryProfilerElement> elements)
		{
			return null;
		}

		protected virtual void ShowCompareInfo(IList<IQueryProfilerElement> elements)
		{
		}

		/// <summary>
		/// Select All: the history's SQL text when it has the focus.
		/// </summary>
		protected virtual void SelectAll_Invoke(ICommand command, ref CommandStatus status, object data)
		{
			if (queryText.ContainsFocus)
			{
				queryText.SelectAll();
				status = CommandStatus.Success;
			}
		}

		#endregion

		private void TrimHistory()
		{
			if (history.Count > maxHistoryCapacity)
			{
				history.RemoveRange(0, history.Count - maxHistoryCapacity);
			}
		}

		/// <summary>
		/// Compares the checked items once two or more are checked.
		/// </summary>
		private void HistoryTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			var checkedElements = new List<IQueryProfilerElement>();
			CollectChecked(historyTree.Nodes, checkedElements);
			if (checkedElements.Count >= 2)
			{
				CompareElements(checkedElements);
			}
		}

		private static void CollectChecked(TreeNodeCollection nodes, List<IQueryProfilerElement> elements)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
				{
					elements.Add((IQueryProfilerElement)node.Tag);
				}
				CollectChecked(node.Nodes, elements);
			}
		}

		/// <summary>
		/// The history pane takes its width once the control is sized wide enough for it, and
		/// keeps it (FixedPanel) as the control grows.
		/// </summary>
		private void SplitContainer_SizeChanged(object sender, EventArgs e)
		{
			if (splitContainer.Width > HistoryWidth + splitContainer.SplitterWidth + splitContainer.Panel2MinSize)
			{
				splitContainer.SizeChanged -= SplitContainer_SizeChanged;
				splitContainer.SplitterDistance = HistoryWidth;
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
