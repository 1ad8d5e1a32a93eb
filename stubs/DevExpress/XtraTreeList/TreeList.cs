// Replaces DevExpress.XtraTreeList.TreeList (DevExpress, which cannot be had here): a TreeView of
// TreeListNode nodes with columns; AppendNode makes nodes through CreateNode, which derived lists
// override; the focused node is the selected tree node.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.ViewInfo;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeList : TreeView, ISupportInitialize
	{
		private readonly TreeListColumnCollection columns;
		private TreeListNodes nodes;
		private TreeListNode lastFocused;
		private int nextId;

		public TreeList()
		{
			columns = new TreeListColumnCollection(this);
			HideSelection = false;
			OptionsView.Changed += delegate { CheckBoxes = OptionsView.ShowCheckBoxes; };
		}

		public event CreateCustomNodeEventHandler CreateCustomNode;

		public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;

		public new event BeforeExpandEventHandler BeforeExpand;

		public new event NodeEventHandler AfterCollapse;

		public event NodeEventHandler AfterFocusNode;

		public event NodeEventHandler AfterCheckNode;

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public event CancelEventHandler ShowingEditor;

		public event BaseContainerValidateEditorEventHandler ValidatingEditor;

		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

		public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();

		public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

		public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();

		public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public LineStyle TreeLineStyle
		{
			get { return ShowLines ? LineStyle.Percent50 : LineStyle.None; }
			set { ShowLines = value != LineStyle.None; }
		}

		/// <summary>
		/// The node images (an ImageList).
		/// </summary>
		public object SelectImageList
		{
			get { return ImageList; }
			set { ImageList = value as ImageList; }
		}

		public object ColumnsImageList { get; set; }

		/// <summary>
		/// Asked, as the mouse moves over the list, for the tool tip to show.
		/// </summary>
		public ToolTipController ToolTipController { get; set; }

		public TreeListViewInfo ViewInfo
		{
			get { return new TreeListViewInfo(this); }
		}

		/// <summary>
		/// Designer code brackets its settings with BeginInit / EndInit; the list applies each at once.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			TreeListHitInfo hitInfo = new TreeListHitInfo(GetNodeAt(point) as TreeListNode);
			if (hitInfo.Node != null)
				hitInfo.Column = FocusedColumn;
			return hitInfo;
		}

		/// <summary>
		/// Raised for each cell of a node as the node is filled: what the handler sets on the
		/// appearance (back and fore colour) is the node's.
		/// </summary>
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

		/// <summary>
		/// The virtual data the tree shows (an IVirtualTreeListData whose child nodes are the root
		/// nodes); setting it builds the nodes, each holding its cells' values.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				BeginUpdate();
				try
				{
					ClearNodes();
					IVirtualTreeListData root = value as IVirtualTreeListData;
					if (root != null)
						AppendVirtualNodes(root, null);
					ExpandAll();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// The virtual data a node was made from.
		/// </summary>
		public object GetDataRecordByNode(TreeListNode node)
		{
			object record;
			return node != null && virtualRecords.TryGetValue(node, out record) ? record : null;
		}

		/// <summary>
		/// Fits the columns to their content (the tree fits its one text column itself).
		/// </summary>
		public void BestFitColumns()
		{
			Refresh();
		}

		private void AppendVirtualNodes(IVirtualTreeListData data, TreeListNode parent)
		{
			VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(data);
			data.VirtualTreeGetChildNodes(info);
			if (info.Children == null)
				return;
			foreach (object child in info.Children)
			{
				IVirtualTreeListData childData = child as IVirtualTreeListData;
				if (childData == null)
					continue;
				object[] values = new object[columns.Count];
				for (int i = 0; i < columns.Count; i++)
				{
					VirtualTreeGetCellValueInfo cell = new VirtualTreeGetCellValueInfo(child, columns[i]);
					childData.VirtualTreeGetCellValue(cell);
					values[i] = cell.CellData;
				}
				TreeListNode node = AppendNode(values.Length > 0 ? values : (object)child.ToString(), parent);
				virtualRecords[node] = child;
				DrawCells(node);
				AppendVirtualNodes(childData, node);
			}
		}

		private void DrawCells(TreeListNode node)
		{
			CustomDrawNodeCellEventHandler handler = CustomDrawNodeCell;
			if (handler == null)
				return;
			foreach (TreeListColumn column in columns)
			{
				CustomDrawNodeCellEventArgs e = new CustomDrawNodeCellEventArgs(node, column);
				handler(this, e);
				if (node.BackColor.IsEmpty && !e.Appearance.BackColor.IsEmpty)
					node.BackColor = e.Appearance.BackColor;
				if (node.ForeColor.IsEmpty && !e.Appearance.ForeColor.IsEmpty)
					node.ForeColor = e.Appearance.ForeColor;
			}
		}

		private object dataSource;

		private readonly Dictionary<TreeNode, object> virtualRecords = new Dictionary<TreeNode, object>();

		/// <summary>
		/// Edits the focused node's text in place when the list is editable and no ShowingEditor
		/// handler cancels; the text typed goes through ValidatingEditor into the node.
		/// </summary>
		public void ShowEditor()
		{
			TreeListNode node = FocusedNode;
			if (node == null || !OptionsBehavior.Editable)
				return;
			CancelEventArgs e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			if (e.Cancel)
				return;
			LabelEdit = true;
			node.Text = Convert.ToString(node.GetValue(0));
			node.BeginEdit();
		}

		internal string GetDisplayText(TreeListNode node, object value)
		{
			GetNodeDisplayValueEventArgs e = new GetNodeDisplayValueEventArgs(node, columns.Count > 0 ? columns[0] : null, value);
			GetNodeDisplayValue?.Invoke(this, e);
			return e.Value == null ? string.Empty : e.Value.ToString();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			LabelEdit = false;
			TreeListNode node = e.Node as TreeListNode;
			if (node == null)
				return;
			e.CancelEdit = true;
			object value = e.Label ?? node.GetValue(0);
			if (e.Label != null)
			{
				BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.Label);
				ValidatingEditor?.Invoke(this, args);
				value = args.Valid ? args.Value : node.GetValue(0);
			}
			node.SetValue(0, value);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			TreeListNode node = e.Node as TreeListNode;
			if (node == null)
				return;
			BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
			BeforeExpand?.Invoke(this, args);
			e.Cancel = !args.CanExpand;
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			TreeListNode node = e.Node as TreeListNode;
			if (node != null)
				AfterCollapse?.Invoke(this, new NodeEventArgs(node));
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			// Only the user's checking is reported, not the node's CheckState set by code.
			TreeListNode node = e.Node as TreeListNode;
			if (node != null && e.Action != TreeViewAction.Unknown)
				AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right)
				return;
			TreeListHitInfo hitInfo = CalcHitInfo(e.Location);
			if (hitInfo.Node != null)
				FocusedNode = hitInfo.Node;
			PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(hitInfo.Node != null ? TreeListMenuType.Node : TreeListMenuType.User, hitInfo, e.Location));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (ToolTipController != null)
				ToolTipController.ProcessMouseMove(this, e.Location);
		}

		/// <summary>
		/// A node of a virtual tree: gives its child nodes and the values of its cells.
		/// </summary>
		public interface IVirtualTreeListData
		{
			void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

			void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

			void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
		}

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;

		public TreeListColumnCollection Columns
		{
			get { return columns; }
		}

		public new TreeListNodes Nodes
		{
			get
			{
				if (nodes == null)
					nodes = new TreeListNodes(this, null, base.Nodes);
				return nodes;
			}
		}

		public TreeListNode FocusedNode
		{
			get { return SelectedNode as TreeListNode; }
			set { SelectedNode = value; }
		}

		/// <summary>
		/// The first visible column (the one the tree shows).
		/// </summary>
		public TreeListColumn FocusedColumn
		{
			get
			{
				foreach (TreeListColumn column in columns)
				{
					if (column.Visible)
						return column;
				}
				return columns.Count > 0 ? columns[0] : null;
			}
		}

		public TreeListMultiSelection Selection
		{
			get
			{
				List<TreeListNode> selected = new List<TreeListNode>();
				if (FocusedNode != null)
					selected.Add(FocusedNode);
				return new TreeListMultiSelection(selected);
			}
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			return AppendNode(nodeData, parentNode, null);
		}

		/// <summary>
		/// Adds a node under parentNode (or at the root) with the given column values (an array).
		/// </summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			TreeListNodes owner = parentNode != null ? parentNode.Nodes : Nodes;
			TreeListNode node = CreateNode(nextId++, owner, tag);
			node.Tag = tag;
			object[] values = nodeData as object[];
			if (values != null)
			{
				for (int i = 0; i < values.Length; i++)
					node.SetValue(i, values[i]);
			}
			else if (nodeData != null)
				node.SetValue(0, nodeData);
			owner.AddNode(node);
			return node;
		}

		public void ClearNodes()
		{
			virtualRecords.Clear();
			base.Nodes.Clear();
		}

		/// <summary>
		/// Shows the node's first column value again.
		/// </summary>
		public void RefreshNode(TreeListNode node)
		{
			if (node != null)
				node.SetValue(0, node.GetValue(0));
		}

		protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
		{
			CreateCustomNodeEventHandler handler = CreateCustomNode;
			if (handler != null)
			{
				CreateCustomNodeEventArgs e = new CreateCustomNodeEventArgs(nodeID, owner, tag);
				handler(this, e);
				if (e.Node != null)
					return e.Node;
			}
			return new TreeListNode(nodeID, owner);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			TreeListNode focused = FocusedNode;
			if (focused == lastFocused)
				return;
			TreeListNode old = lastFocused;
			lastFocused = focused;
			FocusedNodeChangedEventHandler handler = FocusedNodeChanged;
			if (handler != null)
				handler(this, new FocusedNodeChangedEventArgs(old, focused));
			AfterFocusNode?.Invoke(this, new NodeEventArgs(focused));
		}
	}
}
