/*
 * Shows a tree of databases and test classes beside a grid of tests, and turns user actions into
 * events for a presenter while redrawing itself from a TestManagerModel. The constructor builds
 * the controls, sets images and the connection list, then passes itself and a new model to
 * TestManagerPresenter.Initialize. Model PropertyChanged notifications go through
 * DataSource_PropertyChanged into InitTreeView, InitGridControl and UpdateControls, while change
 * events on the Databases collection add or remove root nodes directly. Toolbar buttons, context
 * menus and keyboard shortcuts all lead to the same ItemClick handlers, which raise the public
 * events only when something has subscribed. Several handlers do nothing while the control is
 * disabled, and it is disabled while the model reports IsRefreshing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DatabaseServices;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Resources;
using Devart.SytaTor.UI;
using Devart.SytaTor.Utils;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.PropertyBrowser;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.ViewInfo;
using Devart.Shell.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using EventArgs=System.EventArgs;
using NodeEventArgs=DevExpress.XtraTreeList.NodeEventArgs;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Views
{
    [ToolWindow(Resource = typeof (TestSupportSR), ImageId = 10401, Name = "TestManagerCaption", Id = "C2103FD7-550F-462B-88F1-A030C9D8C6CC", Feature = "UnitTests")]
    [ToolWindowLayout(Style = ToolWindowStyle.DocumentWindowFloat)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public partial class TestManagerView : ToolWindowControl, ITestView<TestManagerModel>, IPropertyBrowserItemsSource
	{
		public TestManagerView()
		{
			// InitializeComponent has to run first, because LocalizeComponent and the image
			// assignments below work on controls that exist only after it.
			InitializeComponent();
			LocalizeComponent();
			HelpKeyword = DbHelpKeywords.TestListManagerWindow;

		    // The bar manager and the tree share one image list, so every ImageIndex looked up
		    // below points into the same list.
		    IImageRepository images = ServiceManager.Images;
		    manager.Images = images.ImageList;

			tlClasses.ColumnsImageList = images.ImageList;
			tlClasses.SelectImageList = images.ImageList;

			
			btRunCheckedTests.ImageIndex = images.GetImageIndex(10410);
			btRefresh.ImageIndex = images.GetImageIndex(43);
			btAddTest.ImageIndex = images.GetImageIndex(10402);
			btDeleteTest.ImageIndex = images.GetImageIndex(10405);
			btDeleteTestClass.ImageIndex = images.GetImageIndex(10406);
			btRunClass.ImageIndex = images.GetImageIndex(10404);
			btRunDatabase.ImageIndex = images.GetImageIndex(10404);
			btRunSelected.ImageIndex = images.GetImageIndex(10403);
			btUninstallFramework.ImageIndex = images.GetImageIndex(10405);
			btOpenTest.ImageIndex = images.GetImageIndex(10411);
			
			// Provider is set before InitializeConnections, so the combo is filled for the SQL
			// provider id from Constants and not for the designer's value.
			riConnectionList.Provider = Constants.SqlProviderId;
			riConnectionList.InitializeConnections();

			// The view keeps no field for the presenter, and DataSource stays null until something
			// assigns it.
			TestManagerPresenter presenter = new TestManagerPresenter();
			presenter.Initialize(this, new TestManagerModel());

		    // This subscription is made in code rather than in the designer, and its handler
		    // replaces the tree's built-in menu with the view's own menus.
		    tlClasses.PopupMenuShowing += tlClasses_PopupMenuShowing;
		}
		

		
		/// <summary>
		/// Stays null until assigned; UpdateControls and the other handlers read DataSource without
		/// a null check.
		/// </summary>
		private TestManagerModel dataSource;

		public TestManagerModel DataSource
		{
			get { return dataSource; }
			// Detaches PropertyChanged from the previous model first, then attaches it to value
			// when value is a different instance.
			set
			{
				if (dataSource != null)
				{
					dataSource.PropertyChanged -= DataSource_PropertyChanged;
				}
				if (!ReferenceEquals(dataSource, value))
				{
					dataSource = value;
					dataSource.PropertyChanged += DataSource_PropertyChanged;
				}
			}
		}

		#region View Members

        /// <summary>
        /// The cast holds because tlClasses_CreateCustomNode creates every tree node as a
        /// TestTreeNode; the result is null when no node has focus.
        /// </summary>
        TestTreeNode CurrentNode
        {
            get
            {
                return (TestTreeNode)tlClasses.FocusedNode;
            }
        }

		/// <summary>
		/// Uses the "as" cast, so the result is null when no row is focused or the row is not a
		/// TestViewModel.
		/// </summary>
		TestViewModel CurrentRow
		{
			get
			{
				return gvMainView.GetRow(gvMainView.FocusedRowHandle) as TestViewModel;
			}
		}
	    /// <summary>
	    /// Gives the property browser only the focused grid row, so it shows one test at a time.
	    /// </summary>
	    public object SelectedObjects
	    {
	        get
	        {
	            return CurrentRow;
	        }
	    }


	    #endregion

		#region Event Handlers

		/// <summary>
		/// When IsRefreshing becomes true the view is disabled and the tree is left alone; when it
		/// turns false the view is enabled again and the tree is rebuilt. That rebuild is why a
		/// Databases change is skipped while disabled. UpdateControls runs after every
		/// notification, so HasChecked updates it twice.
		/// </summary>
		void DataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "GridModel":
					InitGridControl();
					break;
				case "Databases":
					if (!Enabled)
						break;
					InitTreeView();
					break;
				case "HasChecked":
					UpdateControls();
					break;
				case "IsRefreshing":
					Enabled = !DataSource.IsRefreshing;
					if (Enabled)
					{
						InitTreeView();
					}
					break;
			}
			UpdateControls();
		}

	    /// <summary>
	    /// The model is passed as the node tag, which tlClasses_CreateCustomNode casts back to
	    /// TreeNodeModel to build the TestTreeNode; UpdateFromModel then copies the model's state
	    /// onto the new node.
	    /// </summary>
	    private void AddNode(TreeNodeModel dataSource)
	    {
	        var root = ((TestTreeNode)tlClasses.AppendNode(new[] { dataSource.Name }, null, dataSource));
            root.UpdateFromModel();
	    }

		private void InitTreeView()
		{
            // Each call attaches the handler again; the only detach in this view is in
            // btRefresh_ItemClick.
            DataSource.Databases.CollectionChanged += Databases_CollectionChanged;

			tlClasses.Nodes.Clear();
			tlClasses.BeginUpdate();
			try
			{
				foreach (var database in DataSource.Databases)
				{
					AddNode(database);
				}

				// The grid is rebound inside the same update, so the tree and the grid show the
				// same model state.
				InitGridControl();
			}
			finally
			{
				tlClasses.EndUpdate();
				// Gives keyboard focus back to the control that had it before the rebuild.
				if (ActiveControl != null)
				{
					ActiveControl.Focus();
				}
			}
		}

		void InitGridControl()
		{
			// The grid is bound before the null check, so a null GridModel clears the grid before
			// the early return.
			gridControl.DataSource = DataSource.GridModel;
			if (DataSource.GridModel==null)
			{
				return;
			}
				

			// Restores the selection from each row's IsSelected flag, mapping list index i to a
			// grid row handle, so the selection survives rebinding.
			for (int i = 0; i < DataSource.GridModel.Count; i++)
			{
				if (DataSource.GridModel[i].IsSelected)
				{
					gvMainView.SelectRow(gvMainView.GetRowHandle(i));	
				}
				else
				{
					gvMainView.UnselectRow(gvMainView.GetRowHandle(i));	
				}
				
			}
		}

		void UpdateControls()
		{
			// Delete Test needs the grid to have focus and at least one row selected, which is why
			// the grid's GotFocus and LostFocus both call this method; Delete Test Class needs a
			// focused node that is not a database.
			btDeleteTest.Enabled = gridControl.Focused && gvMainView.SelectedRowsCount > 0;
			btRunCheckedTests.Enabled = DataSource.HasChecked;
            btDeleteTestClass.Enabled = CurrentNode != null && !CurrentNode.IsDatabase();

		}

		/// <summary>
		/// Database nodes get the menu with Run All, Add and Uninstall; class nodes get the menu
		/// with Add, Run, Delete and Rename.
		/// </summary>
		private void ShowMenu(bool isDb, Point point)
		{
			if (isDb)
			{
				testDatabaseMenu.ShowPopup(manager, point);	
			}
			else
			{
				testClassMenu.ShowPopup(manager, point);	
			}
			
		}

		/// <summary>
		/// Keeps root nodes in step with Databases without a full rebuild. Add appends a node for
		/// NewItems[0], and Remove deletes the root at OldStartingIndex, which assumes the root
		/// order mirrors the collection. Reset clears the tree, and Replace and Move leave it
		/// unchanged.
		/// </summary>
		void Databases_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
			    case NotifyCollectionChangedAction.Add:
			    {
			        AddNode((TreeNodeModel)e.NewItems[0]);
			        break;
			    }
			    case NotifyCollectionChangedAction.Remove:
					tlClasses.Nodes.RemoveAt(e.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Reset:
					tlClasses.Nodes.Clear();
					break;
			}
		}

		void gridControl_FocusChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		void btRunCheckedTests_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (RunChecked != null)
			{
				RunChecked(this, EventArgs.Empty);
			}
		}

		void btRunSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (RunSelected != null)
			{
				RunSelected(this, EventArgs.Empty);
			}
		}

		void btRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (RefreshClicked != null)
			{
                // The handler is detached before a refresh so that InitTreeView can attach it
                // again without doubling it. The F5 path in tlClasses_KeyDown also goes through here.
                DataSource.Databases.CollectionChanged -= Databases_CollectionChanged;
				RefreshClicked(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// When no node is focused the event carries a null model, so subscribers must accept null.
		/// </summary>
		private void btAddTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (AddTest != null)
			{
				AddTest(this, new Devart.Shell.EventArgs<TreeNodeModel>(CurrentNode?.GetModel()));
			}
		}

		private void btDeleteTestClass_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (DeleteClass != null)
			{
				// CurrentNode is dereferenced without a check; both paths that reach here require
				// a focused node that is not a database. DeleteClass is raised only when the user
				// confirms.
				var message = string.Format(TestSupportSR.ConfirmDropTestClass, CurrentNode.GetModel().Name);
				if(ServiceManager.Messages.AskQuestion(this, message))
				{
					DeleteClass(this, new Devart.Shell.EventArgs<TreeNodeModel>(CurrentNode.GetModel()));
				}
			}
		}

		private void btDeleteTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (DeleteTests != null)
			{
                // The message shows the number of selected rows, and ToArray copies the mapped
                // rows so the event argument stays fixed if the selection changes later.
                var message = string.Format(TestSupportSR.ConfirmDropTests, gvMainView.SelectedRowsCount);
				if(ServiceManager.Messages.AskQuestion(this, message))
				{
					DeleteTests(this, new Devart.Shell.EventArgs<IEnumerable<TestViewModel>>(gvMainView.GetSelectedRows().Select(x => (TestViewModel) gvMainView.GetRow(x)).ToArray()));
				}
			}
		}

		/// <summary>
		/// Handles KeyDown for both the tree and the grid. Delete removes tests from the grid or a
		/// non-database class from the tree; F2 works only when the tree has focus; F5 refreshes
		/// from either control. The KeyData checks need the bare key, while Ctrl+R checks KeyCode
		/// and Control, so Ctrl+Shift+R also matches.
		/// </summary>
		void tlClasses_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete)
			{
				if (sender == gridControl)
				{
					btDeleteTest_ItemClick(sender, null);
				}
				else if (sender == tlClasses)
				{
				    if (CurrentNode != null && !CurrentNode.IsDatabase())
				    {
				        btDeleteTestClass_ItemClick(sender, null);
				    }
				}
			}
			else if (e.KeyData == Keys.F2)
			{
				if (tlClasses.Focused)
				{
					btRenameClass_ItemClick(sender, null);
				}
			}
			else if (e.KeyData == Keys.F5)
			{
				btRefresh_ItemClick(sender, null);
			}
			else if (e.KeyCode == Keys.R && e.Control)
			{
				btRunCheckedTests_ItemClick(sender, null);
			}
			else if(e.KeyCode == Keys.Apps)
			{
				// The grid is not a TreeList, so the Apps key opens a menu only from the tree, and
				// only when exactly one node is selected.
				var tree = sender as DevExpress.XtraTreeList.TreeList;
				if (tree != null && tree.Selection != null && tree.Selection.Count == 1)
				{
					var node = tree.Selection[0] as TestTreeNode;
					if (node != null)
					{
						// Places the menu at the bottom-left corner of the focused cell, converted
						// to screen coordinates.
						var columnRectangle = tree.ViewInfo.RowsInfo[tree.FocusedNode].Cells[tree.FocusedColumn.AbsoluteIndex].Bounds;
						var pt = new Point(columnRectangle.Left, columnRectangle.Bottom);
						ShowMenu(node.IsDatabase(), tree.PointToScreen(pt ));
					}

				}
				
			}
		}

		void btSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			gvMainView.SelectAll();
		}

		void btOpenTest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Negative row handles mean no data row is focused, so nothing is opened.
			if (OpenTest != null && gvMainView.FocusedRowHandle >= 0)
				OpenTest(this, new Devart.Shell.EventArgs<TestViewModel>((TestViewModel)gvMainView.GetRow(gvMainView.FocusedRowHandle)));
		}

        void btRunClass_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (RunClass != null)
            {
                RunClass(this, new Devart.Shell.EventArgs<TreeNodeModel>(CurrentNode.GetModel()));
            }
        }

        void btRunDatabase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (RunDatabase != null)
            {
                RunDatabase(this, new Devart.Shell.EventArgs<TreeNodeModel>(CurrentNode.GetModel()));
            }
        }

		/// <summary>
		/// Renaming uses the tree's in-place editor; tlClasses_ShowingEditor blocks it for database
		/// nodes and tlClasses_ValidatingEditor commits it.
		/// </summary>
		void btRenameClass_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			tlClasses.ShowEditor();
		}

		void tlClasses_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// If a subscriber sets Cancel, the editor value goes back to the model's current name,
			// so the node keeps its old text.
			RenameEventArgs args = new RenameEventArgs() {Model = CurrentNode.GetModel(), NewName = e.Value.ToString()};
			if (RenameClass != null)
			{
				RenameClass(this, args);
				if (args.Cancel)
				{
					e.Value = args.Model.Name;
				}
			}
		}

		void btUninstallFramework_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (UninstallFramework != null)
			{
				UninstallFramework(this, new Devart.Shell.EventArgs<TreeNodeModel>(CurrentNode.GetModel()));
			}
		}

        private void tlClasses_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The built-in menu is suppressed in every case; a custom menu opens only when the
            // right-click lands on a node cell.
            e.Allow = false;
            if (e.MenuType == TreeListMenuType.Node)
            {
                var node = (e.HitInfo?.Node as TestTreeNode);
                if (node != null && e.HitInfo.HitInfoType == HitInfoType.Cell)
                {
                    ShowMenu(node.IsDatabase(), tlClasses.PointToScreen(e.Point));
                }
            }
        }

		void gvMainView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (Enabled)
			{
				UpdateControls();
				// Skipped while disabled; otherwise the selected handles are mapped to
				// TestViewModel rows and passed as an array.
				SelectionChanged?.Invoke(this, new Devart.Shell.EventArgs<IEnumerable<TestViewModel>>(gvMainView.GetSelectedRows().Select(x => (TestViewModel)gvMainView.GetRow(x)).ToArray()));
			}
		}

		void gvMainView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
		    if (!Enabled)
		        return;

			if (e.Column == checkColumn)
			{
			    TestViewModel row = (TestViewModel) gvMainView.GetRow(e.RowHandle);
                // IsChecked is read back from the row, which already holds the new value because
                // riCheckEdit_CheckedChanged posts the editor.
                TestCheckedChanged?.Invoke(this, new TestCheckedEventArgs { Model = row, NewCheckState = row.IsChecked });
			}
		}

		void gridControl_DoubleClick(object sender, EventArgs e)
		{
			if (OpenTest != null)
			{
				var pt = gridControl.PointToClient(Control.MousePosition);
				GridHitInfo hi = gvMainView.CalcHitInfo(pt);
				if (hi.Column != checkColumn)
				{
					if(hi.InRow || hi.InRowCell)
						OpenTest(this, new Devart.Shell.EventArgs<TestViewModel>(gvMainView.GetRow(hi.RowHandle) as TestViewModel));
				}
			}
		}

		void menu_BeforePopup(object sender, CancelEventArgs e)
		{
			
			// These two items are enabled or disabled each time just before the grid menu opens,
			// not in UpdateControls.
			btOpenTest.Enabled  = gvMainView.FocusedRowHandle >= 0;
			btRunSelected.Enabled = gvMainView.SelectedRowsCount > 0;
			
			// The menu is cancelled when the grid has no data, whether the source is null or has a
			// Count of 0; the cast assumes the bound GridModel implements IList.
			e.Cancel = gridControl.DataSource == null || ((IList)gridControl.DataSource).Count == 0;
		}

		void cbConnectionList_EditValueChanged(object sender, EventArgs e)
		{
			if (ConnectionChanged != null)
			{
				ConnectionChanged(this, new Devart.Shell.EventArgs<IDataConnectionSupport>(cbConnectionList.EditValue as IDataConnectionSupport));
			}
		}

		void riCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			// Posting at once writes the check into the row, so CellValueChanged fires on the
			// click rather than when the cell is left.
			gvMainView.PostEditor();

		}

		void cbConnectionList_ShowingEditor(object sender, DevExpress.XtraBars.ItemCancelEventArgs e)
		{
			// The list is reloaded each time the editor opens, so connections added since the last
			// opening appear.
			riConnectionList.InitializeConnections();
		}

		void tlClasses_AfterCheckNode(object sender, NodeEventArgs e)
		{
		    if (!Enabled)
		        return;
			
        
            TestTreeNode node = (TestTreeNode)e.Node;
		    // Only Checked maps to true; Unchecked and Indeterminate both give false. A database
		    // node goes to DatabaseCheckedChanged when it has subscribers, otherwise the arguments
		    // go to ClassCheckedChanged.
		    var args = new TestNodeCheckedEventArgs() {Model = node.GetModel(), NewCheckState = e.Node.CheckState == CheckState.Checked};
			if (node.IsDatabase() && DatabaseCheckedChanged != null)
			{
                DatabaseCheckedChanged(this, args);
			}
			else
			{
                ClassCheckedChanged?.Invoke(this, args);
			}
		}
		
		void tlClasses_CreateCustomNode(object sender, CreateCustomNodeEventArgs e)
		{
			// Every node in the tree is created here, which is why the TestTreeNode casts
			// elsewhere hold and the tag always holds a TreeNodeModel.
			e.Node = new TestTreeNode(e.NodeID, e.Owner, (TreeNodeModel)e.Tag);
		}

		void tlClasses_BeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			// DatabaseExpanded is raised for any node being expanded, but not while the view is
			// disabled; AfterCollapse has no such check.
			if (!Enabled)
				return;

			if (DatabaseExpanded != null)
			{
				DatabaseExpanded(this, new Devart.Shell.EventArgs<TreeNodeModel>(((TestTreeNode) e.Node).GetModel()));
			}
		}

		void tlClasses_AfterCollapse(object sender, NodeEventArgs e)
		{
			if (DatabaseCollapsed != null)
			{
				DatabaseCollapsed(this, new Devart.Shell.EventArgs<TreeNodeModel>(((TestTreeNode) e.Node).GetModel()));
			}
		}

        void tlClasses_AfterFocusNode(object sender, NodeEventArgs e)
        {
            TestTreeNode testTreeNode = (TestTreeNode)e.Node;
            // When focus is cleared the node is null and the event carries a null model.
            CurrentNodeChanged?.Invoke(this, new Devart.Shell.EventArgs<TreeNodeModel>(testTreeNode?.GetModel()));
            UpdateControls();
        }

		void tlClasses_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Database nodes cannot be renamed; CurrentNode is assumed non-null when the editor is
			// about to show.
			e.Cancel = CurrentNode.IsDatabase();
		}

		void tlClasses_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
		{
			TestTreeNode node = (TestTreeNode) e.Node;
			// For example, node text "Class1" with 5 tests of which 2 are checked shows "Class1
			// (2/5)"; a node with 0 tests shows only its text.
			e.Value = e.Value?.ToString() + (node.TestsCount > 0 ? string.Format(" ({0}/{1})", node.CheckedCount, node.TestsCount) : string.Empty);
		}
		#endregion
		/// <summary>
		/// A tooltip appears only over tree nodes whose model reports IsVersionCompatible as false.
		/// </summary>
		void toolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == tlClasses)
			{
				var node = tlClasses.CalcHitInfo(e.ControlMousePosition).Node as TestTreeNode;
				if (node != null && !node.GetModel().IsVersionCompatible)
				{
					e.Info = new DevExpress.Utils.ToolTipControlInfo(null, TestSupportSR.NotSupportedVersionToolTip);
				}
			}
		}

		/// <summary>
		/// Replaces the designer's literal captions with resource strings.
		/// </summary>
		private void LocalizeComponent()
		{
			btRunCheckedTests.Caption = TestSupportRes.TestManagerView_btRunCheckedTests_Caption;
			btRefresh.Caption = TestSupportRes.TestManagerView_btRefresh_Caption;
			btAddTest.Caption = TestSupportRes.TestManagerView_btAddTest_Caption;
			btDeleteTest.Caption = TestSupportRes.TestManagerView_btDeleteTest_Caption;
			riCheckEdit.Caption = TestSupportRes.TestManagerView_riCheckEdit_Caption;
			nameColumn.Caption = TestSupportRes.TestManagerView_nameColumn_Caption;
			btDeleteTestClass.Caption = TestSupportRes.TestManagerView_btDeleteTestClass_Caption;
			btSelectAll.Caption = TestSupportRes.TestManagerView_btSelectAll_Caption;
			btOpenTest.Caption = TestSupportRes.TestManagerView_btOpenTest_Caption;
			btRunClass.Caption = TestSupportRes.TestManagerView_btRunClass_Caption;
			btRunDatabase.Caption = TestSupportRes.TestManagerView_btRunDatabase_Caption;
			btRenameClass.Caption = TestSupportRes.TestManagerView_btRenameClass_Caption;
			btUninstallFramework.Caption = TestSupportRes.TestManagerView_btUninstallFramework_Caption;
			btRunSelected.Caption = TestSupportRes.TestManagerView_btRunSelected_Caption;
			toolBar.Text = TestSupportRes.TestManagerView_toolBar_Text;
			classNameColumn.Caption = TestSupportRes.TestManagerView_classNameColumn_Caption;
		}

		/// <summary>
		/// Each event is raised by one of the handlers above, always after a null check on its
		/// subscribers.
		/// </summary>
		public event EventHandler RunChecked;
		public event EventHandler RunSelected;
		public event EventHandler RefreshClicked;
		public event EventHandler<RenameEventArgs> RenameClass;
        public event EventHandler<TestCheckedEventArgs> TestCheckedChanged;
        public event EventHandler<TestNodeCheckedEventArgs> DatabaseCheckedChanged;
        public event EventHandler<TestNodeCheckedEventArgs> ClassCheckedChanged;
		public event EventHandler<Devart.Shell.EventArgs<TestViewModel>> OpenTest;
		public event EventHandler<Devart.Shell.EventArgs<IDataConnectionSupport>> ConnectionChanged;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> DatabaseExpanded;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> DatabaseCollapsed;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> CurrentNodeChanged;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> AddTest;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> RunClass;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> RunDatabase;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> DeleteClass;
		public event EventHandler<Devart.Shell.EventArgs<TreeNodeModel>> UninstallFramework;
		public event EventHandler<Devart.Shell.EventArgs<IEnumerable<TestViewModel>>> DeleteTests;
		public event EventHandler<Devart.Shell.EventArgs<IEnumerable<TestViewModel>>> SelectionChanged;

    }

}
