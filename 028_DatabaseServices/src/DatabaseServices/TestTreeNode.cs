/*
 * Keeps one tree-list node in step with its tree node model. The constructor stores the model and
 * listens to its property changes, and each change refreshes only the matching part of the node:
 * text, expansion, selection, check state, image or children. UpdateFromModel applies the whole
 * model at once and runs on every child right after it is appended. When the model exposes
 * Classes, the children are built from that collection, and later adds and removes in it are
 * applied node by node. The static constructor looks up the image indexes once, and all nodes
 * share them.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DatabaseServices
{
	internal class TestTreeNode :
    Devart.Windows.Forms.XtraTreeList.Nodes.DTreeListNode
	{
		/// <summary>
		/// Set once by the static constructor; UpdateImage chooses among these three.
		/// </summary>
		private static readonly int DatabaseImageIndex;
		private static readonly int IncompatibleDatabaseImageIndex;
		private static readonly int TestImageIndex;
		public TestTreeNode(int _id, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel model)
			: base(_id, nodes)
		{
			SetModel(model);
			GetModel().PropertyChanged += OnModelPropertyChanged;
		}
		static TestTreeNode()
		{
			Devart.Shell.IImageRepository c = Devart.Shell.ServiceManager.Images;
			DatabaseImageIndex = c.GetImageIndex(1006);
			IncompatibleDatabaseImageIndex = c.GetImageIndex(1006, 45);
			TestImageIndex = c.GetImageIndex(10407);
		}
		public void UpdateFromModel()
		{
			UpdateImage();
			if (GetModel().Classes != null)
				RebuildChildren();
			else
				HasChildren = !GetModel().IsExpanded && GetModel().IsDatabase;
			Expanded = GetModel().IsExpanded;
			Selected = GetModel().IsSelected;
			UpdateCheckState();
		}
		public Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel GetModel()
		{
			return model;
		}
		public void SetModel(Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel c)
		{
			model = c;
		}
		public bool IsDatabase()
		{
			var msg = GetModel().IsDatabase;
			return msg;
		}
		public int TestsCount
		{
			get
			{
				return GetModel().TestsCount;
			}
		}
		public int CheckedCount
		{
			get
			{
				return GetModel().CheckedCount;
			}
		}
		void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Classes":
					RebuildChildren();
					break;
				case "Name":
					// The name is shown only in the first column.
					SetValue(((DevExpress.XtraTreeList.Nodes.TreeListNode)this).TreeList.Columns[0], GetModel().Name);
					break;
				case "IsExpanded":
					Expanded = GetModel().IsExpanded;
					break;
				case "IsSelected":
					Selected = GetModel().IsSelected;
					break;
				case "HasChecked":
				case "IsChecked":
					UpdateCheckState();
					break;
				case "TestsCount":
				case "CheckedCount":
					((DevExpress.XtraTreeList.Nodes.TreeListNode)this).TreeList.RefreshNode(this);
					break;
				case "IsVersionCompatible":
					UpdateImage();
					break;
			}
		}
		/// <summary>
		/// Passes the child's name as its first-column value and the model as the third argument,
		/// then syncs the new node fully, so it also builds its own children if it has Classes.
		/// </summary>
		private void AppendChildNode(Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel c)
		{
			((TestTreeNode)((DevExpress.XtraTreeList.Nodes.TreeListNode)this).TreeList.AppendNode(new object[1] { c.Name }, this, c)).UpdateFromModel();
		}
		void RebuildChildren()
		{
			// Children are rebuilt from scratch, and each rebuild moves the CollectionChanged
			// handler from the previously followed collection to the current one.
			if (subscribedClasses != null)
				subscribedClasses.CollectionChanged -= OnClassesCollectionChanged;
			subscribedClasses = null;
			// Clearing first keeps a repeated rebuild from duplicating children.
			Nodes.Clear();
			foreach (Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel item in GetModel().Classes)
			{
				AppendChildNode(item);
			}
			subscribedClasses = GetModel().Classes;
			subscribedClasses.CollectionChanged += OnClassesCollectionChanged;
		}
		void UpdateCheckState()
		{
			if (GetModel().HasChecked && !GetModel().IsChecked)
			{
				// When some descendants are checked but the node itself is not, the box is
				// indeterminate. For example, HasChecked true with IsChecked false gives
				// Indeterminate, and IsChecked true gives checked.
				CheckState = CheckState.Indeterminate;
				return;
			}
			Checked = GetModel().IsChecked;
		}
		void UpdateName()
		{
			SetValue(((DevExpress.XtraTreeList.Nodes.TreeListNode)this).TreeList.Columns[0], GetModel().Name);
		}
		void UpdateImage()
		{
			((DevExpress.XtraTreeList.Nodes.TreeListNode)this).ImageIndex = ((DevExpress.XtraTreeList.Nodes.TreeListNode)this).SelectImageIndex = (IsDatabase() ? (GetModel().IsVersionCompatible ? DatabaseImageIndex : IncompatibleDatabaseImageIndex) : TestImageIndex);
		}
		void OnClassesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Removal uses the collection index directly, which relies on child order matching
			// Classes order; appending in collection order keeps them matched.
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
			{
				Nodes.RemoveAt(e.OldStartingIndex);
				return;
			}
			switch (e.Action)
			{
				// Add appends NewItems[0] at the end of the children, and other actions leave the
				// nodes unchanged.
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
					AppendChildNode((Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel)e.NewItems[0]);
					break;
			}
		}
		private Devart.SytaTor.TestSupport.SqlServer.UI.Models.TreeNodeModel model;
		private System.Collections.Specialized.INotifyCollectionChanged subscribedClasses;
	}
}
