using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.UI.Tree;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Microsoft.Win32;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The Security Manager tool window: a tool bar (Create with its menu of new objects,
	/// Delete), the tree of the connection's security (hierarchyControl) and the detail area: the
	/// editor of the selected object (CreateSecurityEditor), the summary grid of a selected
	/// collection (CreateCollectionViewer) or nothing. An edit is applied (SaveChanges) before
	/// the selection changes and when the window closes. Settings of the window are kept in the
	/// registry (Load/SaveRegistryAdditionalInfo).
	/// </summary>
	public class DbSecurityManagerControl : ConnectableToolWindowControl
	{
		/// <summary>
		/// The registry key of the window's settings, below HKEY_CURRENT_USER.
		/// </summary>
		public const string RegistryPath = @"Software\SytaTor\SecurityManager";

		private readonly Guid providerId;
		private readonly Dictionary<string, IDbSecurityEditor> editors = new Dictionary<string, IDbSecurityEditor>();
		private readonly Dictionary<string, IDbObjectCollectionViewer> viewers = new Dictionary<string, IDbObjectCollectionViewer>();
		private readonly BarManager barManager;
		private readonly Bar toolBar;
		private readonly Panel buttonsPanel;
		private readonly SplitContainer splitContainer;
		private readonly Panel detailPanel;
		private readonly Panel labelsPanel;
		private DbSecurityManagerModes mode = DbSecurityManagerModes.None;
		private bool selecting;

		private readonly Devart.Windows.Forms.XtraBars.DBarButtonItem btnRefresh;

		protected HierarchyControl hierarchyControl;
		protected DropDownButton btnCreate;
		protected SimpleButton btnDelete;
		protected PopupMenu pmNewObject;
		protected LabelControl lbEditor;
		protected LabelControl lbTarget;

		public DbSecurityManagerControl(IIocContainer container, Guid providerId)
		{
			IocContainer = container;
			this.providerId = providerId;
			SpacerWidth = 4;

			barManager = new BarManager();
			toolBar = new Bar(barManager, "SecurityManagerToolBar");
			btnRefresh = new Devart.Windows.Forms.XtraBars.DBarButtonItem { Caption = "Refresh", Name = "btnRefresh", Id = 1 };
			btnRefresh.ItemClick += delegate { RefreshClicked(); };
			barManager.Items.Add(btnRefresh);
			toolBar.LinksPersistInfo.Add(new LinkPersistInfo(btnRefresh));
			pmNewObject = new PopupMenu(barManager) { Name = "pmNewObject" };
			btnCreate = new DropDownButton { Name = "btnCreate", Text = "Create", DropDownControl = pmNewObject, Left = 2, Top = 2, Height = 24, Width = 90 };
			btnCreate.Click += delegate { CreateClicked(); };
			btnDelete = new SimpleButton { Name = "btnDelete", Text = "Delete", Top = 2, Height = 24, Width = 70 };
			btnDelete.Left = btnCreate.Right + SpacerWidth;
			btnDelete.Click += delegate { DeleteClicked(); };
			buttonsPanel = new Panel { Name = "buttonsPanel", Dock = DockStyle.Top, Height = 28 };
			buttonsPanel.Controls.Add(btnCreate);
			buttonsPanel.Controls.Add(btnDelete);

			hierarchyControl = new HierarchyControl { Name = "hierarchyControl" };
			hierarchyControl.SelectionChanged += HierarchyControl_SelectionChanged;
			hierarchyControl.BeforeSelect += HierarchyControl_BeforeSelect;

			lbEditor = new LabelControl { Name = "lbEditor", AutoSize = true, Left = 4, Top = 4 };
			lbTarget = new LabelControl { Name = "lbTarget", AutoSize = true, Top = 4 };
			lbTarget.DoubleClick += delegate { OnLabelTargetDoubleClick(); };
			labelsPanel = new Panel { Name = "labelsPanel", Dock = DockStyle.Top, Height = 22 };
			labelsPanel.Controls.Add(lbEditor);
			labelsPanel.Controls.Add(lbTarget);
			detailPanel = new Panel { Name = "detailPanel", Dock = DockStyle.Fill };

			splitContainer = new SplitContainer { Name = "splitContainer", Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
			splitContainer.SplitterDistance = 220;
			splitContainer.Panel1.Controls.Add(hierarchyControl);
			splitContainer.Panel2.Controls.Add(detailPanel);
			splitContainer.Panel2.Controls.Add(labelsPanel);

			Controls.Add(splitContainer);
			Controls.Add(buttonsPanel);
			barManager.Form = this;
			Controls.Add(barManager.DockControls[BarDockStyle.Top]);
			toolBar.DockStyle = BarDockStyle.Top;
			Size = new Size(800, 500);
			LoadRegistry();
		}

		public IIocContainer IocContainer { get; private set; }

		/// <summary>
		/// The help keyword of the window.
		/// </summary>
		public string HelpKeyword { get; set; }

		protected BarManager BarManager => barManager;

		/// <summary>
		/// The window's tool bar.
		/// </summary>
		protected Bar ToolBar => toolBar;

		/// <summary>
		/// The space between the tool bar buttons.
		/// </summary>
		protected int SpacerWidth { get; private set; }

		/// <summary>
		/// What the detail area shows.
		/// </summary>
		public DbSecurityManagerModes Mode => mode;

		/// <summary>
		/// The editor shown, or null.
		/// </summary>
		public DbSecurityEditorControl CurrentEditorControl { get; private set; }

		/// <summary>
		/// The summary grid shown, or null.
		/// </summary>
		public IDbObjectCollectionViewer CurrentCollectionViewer { get; private set; }

		/// <summary>
		/// The tree of the connection's security.
		/// </summary>
		public HierarchyControl Tree => hierarchyControl;

		/// <summary>
		/// The database shown.
		/// </summary>
		public virtual string DatabaseName => ConnectionSupport != null ? ConnectionSupport.Database : null;

		/// <summary>
		/// Whether a selected collection shows its summary grid.
		/// </summary>
		protected virtual bool ShowViewerForCollection => false;

		/// <summary>
		/// Which objects the tree shows.
		/// </summary>
		protected virtual SchemaType SchemaType { get; set; }

		/// <summary>
		/// The principal of the connection's own user, or null.
		/// </summary>
		protected virtual DbPrincipal ConnectionCurrentUser => null;

		protected ISecurityManager SecurityManager => IocContainer.IsRegistered<ISecurityManager>() ? IocContainer.Resolve<ISecurityManager>() : null;

		/// <summary>
		/// The editor control for objects of the type.
		/// </summary>
		protected virtual IDbSecurityEditor CreateSecurityEditor(string type)
		{
			return null;
		}

		/// <summary>
		/// The summary grid for collections of the item type.
		/// </summary>
		protected virtual IDbObjectCollectionViewer CreateCollectionViewer(string type)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Whether the object of a node gets an editor.
		/// </summary>
		protected virtual bool CanShowEditor(object o)
		{
			return o is DbObject;
		}

		protected virtual void LoadRegistryAdditionalInfo(RegistryKey regKey)
		{
		}

		protected virtual void SaveRegistryAdditionalInfo(RegistryKey regKey)
		{
		}

		/// <summary>
		/// Enables the commands that apply.
		/// </summary>
		protected virtual void UpdateControls()
		{
			btnCreate.Enabled = ConnectionSupport != null;
			DbObject selected = GetSelectedObject();
			btnDelete.Enabled = selected != null && !selected.IsSystem && !(selected is SqlDatabaseSecurity);
		}

		/// <summary>
		/// Shows in the labels over the detail area what it shows.
		/// </summary>
		protected virtual void UpdateDetailLabelTextInternal(bool cntrl)
		{
			lbEditor.Text = string.Empty;
			lbTarget.Text = string.Empty;
			lbTarget.Left = lbEditor.Right + SpacerWidth;
		}

		/// <summary>
		/// The Create button without a chosen item opens its menu.
		/// </summary>
		protected virtual void CreateClicked()
		{
			btnCreate.ShowDropDown();
		}

		/// <summary>
		/// Makes a new object of the type and shows it in its editor; it is created in the
		/// database when the edit is saved.
		/// </summary>
		protected void AddNewObject(string objectType)
		{
			try
			{
				SaveChanges(SaveReason.SelectionChanged);
			}
			catch (OperationCanceledException)
			{
				return;
			}
			AddNewObjectInternal(objectType);
		}

		protected virtual void AddNewObjectInternal(string objectType)
		{
		}

		protected void AddNewObjectInternal(DbObject newObject)
		{
			ShowEditor(newObject);
		}

		/// <summary>
		/// The security object of the connection.
		/// </summary>
		protected object GetSecurityObject()
		{
			return SecurityManager.GetSecurityObject(ConnectionSupport);
		}

		/// <summary>
		/// Widens the objects shown when an object of a schema has to be shown; true when it did.
		/// </summary>
		protected virtual bool CheckAndSetSchemaType(bool withSchema)
		{
			return false;
		}

		/// <summary>
		/// The name of the object in the messages about its changes.
		/// </summary>
		protected virtual string GetSaveChangesObjectName(IDbObject obj)
		{
			return string.IsNullOrEmpty(obj.Owner) ? obj.Name : obj.Owner + "." + obj.Name;
		}

		protected virtual void OnLabelTargetDoubleClick()
		{
		}

		/// <summary>
		/// Sets up an editor control before it is first shown.
		/// </summary>
		protected virtual void PrepareEditorControl(Control control)
		{
			control.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Exports the edited objects (the derived window decides how).
		/// </summary>
		protected virtual void SaveObject()
		{
		}

		protected override void SetConnectionSupport(IDataConnectionSupport dataConnectionSupport, bool canDisconnect)
		{
			base.SetConnectionSupport(dataConnectionSupport, canDisconnect);
			ClearDetails();
			hierarchyControl.SetConnection(dataConnectionSupport, SecurityManager);
			if (dataConnectionSupport != null)
			{
				if (!dataConnectionSupport.IsOpen)
				{
					dataConnectionSupport.Open();
				}
				hierarchyControl.RefreshSecurity(SchemaType);
				SetMode(DbSecurityManagerModes.NoSelection);
			}
			else
			{
				SetMode(DbSecurityManagerModes.None);
			}
			UpdateControls();
		}

		/// <summary>
		/// The pending edit is applied over its connection before the window takes another; the
		/// security of the connection left is not read again. A failed save keeps the connection.
		/// </summary>
		protected override bool CanChangeConnection()
		{
			try
			{
				SaveChanges(SaveReason.Closing);
				return true;
			}
			catch (OperationCanceledException)
			{
				return false;
			}
		}

		/// <summary>
		/// Applies the edit shown, if any, over the connection and reads the security again. A
		/// failure is reported and cancels what asked for the save (OperationCanceledException).
		/// </summary>
		protected void SaveChanges(SaveReason reason)
		{
			DbSecurityEditorControl editorControl = CurrentEditorControl;
			if (editorControl == null || !editorControl.DbObjectEditor.IsModified && !IsNewObject(editorControl))
			{
				return;
			}
			DbSecurityEditor editor = editorControl.DbObjectEditor;
			string path;
			try
			{
				editor.SaveChanges();
				path = editor.LocalObject.GetPath();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
				throw new OperationCanceledException(ex.Message, ex);
			}
			// The edit is applied: the editor no longer holds it.
			ClearDetails();
			if (reason == SaveReason.Closing)
			{
				return;
			}
			selecting = true;
			try
			{
				hierarchyControl.RefreshSecurity(SchemaType);
				INode node = hierarchyControl.FindNode(path, true);
				if (node != null && reason != SaveReason.SelectionChanged)
				{
					hierarchyControl.SelectNode(node, false);
					ShowDetails(node);
				}
				else
				{
					SetMode(DbSecurityManagerModes.NoSelection);
				}
			}
			finally
			{
				selecting = false;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.Shift | Keys.F12))
			{
				SaveObject();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					SaveChanges(SaveReason.Closing);
				}
				catch (OperationCanceledException)
				{
				}
				SaveRegistry();
				barManager.Dispose();
			}
			base.Dispose(disposing);
		}

		private static bool IsNewObject(DbSecurityEditorControl editorControl)
		{
			return editorControl.DbObjectEditor.LocalObject != null && editorControl.DbObjectEditor.LocalObject.IsNotCreated;
		}

		private DbObject GetSelectedObject()
		{
			IList<INode> nodes = hierarchyControl.SelectedNodes;
			return nodes.Count == 1 ? nodes[0].NodeObject as DbObject : null;
		}

		private void HierarchyControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (selecting)
			{
				return;
			}
			try
			{
				SaveChanges(SaveReason.SelectionChanged);
			}
			catch (OperationCanceledException)
			{
				e.Cancel = true;
			}
		}

		private void HierarchyControl_SelectionChanged(object sender, EventArgs e)
		{
			IList<INode> nodes = hierarchyControl.SelectedNodes;
			ShowDetails(nodes.Count > 0 ? nodes[0] : null);
		}

		private void ShowDetails(INode node)
		{
			object nodeObject = node == null ? null : node.NodeObject;
			IDbObjectCollection collection = nodeObject as IDbObjectCollection;
			if (collection != null && ShowViewerForCollection)
			{
				IDbObjectCollectionViewer viewer;
				if (!viewers.TryGetValue(collection.ItemType, out viewer))
				{
					viewer = CreateCollectionViewer(collection.ItemType);
					viewers.Add(collection.ItemType, viewer);
				}
				viewer.ShowCollection(collection);
				CurrentEditorControl = null;
				CurrentCollectionViewer = viewer;
				ShowDetailControl((Control)viewer);
				SetMode(DbSecurityManagerModes.Summary);
			}
			else if (nodeObject is DbObject && CanShowEditor(nodeObject))
			{
				ShowEditor((DbObject)nodeObject);
			}
			else
			{
				ClearDetails();
				SetMode(node == null ? DbSecurityManagerModes.NoSelection : DbSecurityManagerModes.MultipleSelection);
			}
			UpdateControls();
		}

		private void ShowEditor(DbObject dbObject)
		{
			IDbSecurityEditor editor;
			if (!editors.TryGetValue(dbObject.ObjectType, out editor))
			{
				editor = CreateSecurityEditor(dbObject.ObjectType);
				if (editor == null)
				{
					ClearDetails();
					SetMode(DbSecurityManagerModes.NoSelection);
					return;
				}
				PrepareEditorControl((Control)editor);
				editors.Add(dbObject.ObjectType, editor);
			}
			editor.DbObjectEditor.Hierarchy = hierarchyControl.Hierarchy;
			CurrentCollectionViewer = null;
			CurrentEditorControl = (DbSecurityEditorControl)editor;
			ShowDetailControl((Control)editor);
			editor.EditObject(dbObject);
			SetMode(DbSecurityManagerModes.Editor);
		}

		private void ShowDetailControl(Control control)
		{
			if (detailPanel.Controls.Count == 1 && detailPanel.Controls[0] == control)
			{
				return;
			}
			detailPanel.Controls.Clear();
			control.Dock = DockStyle.Fill;
			detailPanel.Controls.Add(control);
		}

		private void ClearDetails()
		{
			detailPanel.Controls.Clear();
			CurrentEditorControl = null;
			CurrentCollectionViewer = null;
		}

		private void SetMode(DbSecurityManagerModes value)
		{
			mode = value;
			UpdateDetailLabelTextInternal(false);
			// The target follows the text before it.
			if (lbTarget.Left < lbEditor.Right + SpacerWidth)
			{
				lbTarget.Left = lbEditor.Right + SpacerWidth;
			}
		}

		/// <summary>
		/// Applies the pending edit, then reads the connection's security again.
		/// </summary>
		private void RefreshClicked()
		{
			if (ConnectionSupport == null)
			{
				return;
			}
			try
			{
				SaveChanges(SaveReason.Unknown);
			}
			catch (OperationCanceledException)
			{
				return;
			}
			ClearDetails();
			hierarchyControl.RefreshSecurity(SchemaType);
			SetMode(DbSecurityManagerModes.NoSelection);
			UpdateControls();
		}

		private void DeleteClicked()
		{
			DbObject dbObject = GetSelectedObject();
			if (dbObject == null || ConnectionSupport == null)
			{
				return;
			}
			IMessagesService messages = ServiceManager.Messages;
			if (messages != null && !messages.AskQuestion(this, "Drop " + GetSaveChangesObjectName(dbObject) + "?"))
			{
				return;
			}
			try
			{
				IComparisonService comparisonService = IocContainer.IsRegistered<IComparisonService>() ? IocContainer.Resolve<IComparisonService>() : null;
				string script;
				if (comparisonService != null)
				{
					IComparisonServiceParameters parameters = IocContainer.Resolve<IComparisonServiceParameters>();
					parameters.Source = new List<IDbObject>();
					parameters.Target = new List<IDbObject> { dbObject };
					script = comparisonService.GetAlterScript(parameters);
				}
				else
				{
					script = SqlSecurityScriptBuilder.GetScript(new IDbObject[0], new IDbObject[] { dbObject }, false);
				}
				ExecuteScript(script);
				ClearDetails();
				hierarchyControl.RefreshSecurity(SchemaType);
				SetMode(DbSecurityManagerModes.NoSelection);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
			UpdateControls();
		}

		private void ExecuteScript(string script)
		{
			IDataConnectionSupport connectionSupport = ConnectionSupport;
			Data.IDbConnectionExtension connection = connectionSupport.LockConnection(new LockConnectionContext().SetDatabase(connectionSupport));
			try
			{
				foreach (string batch in SqlSecurityScriptBuilder.SplitBatches(script))
				{
					using (System.Data.IDbCommand command = connection.CreateCommand())
					{
						command.CommandText = batch;
						command.ExecuteNonQuery();
					}
				}
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
		}

		private void LoadRegistry()
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
				{
					if (key != null)
					{
						LoadRegistryAdditionalInfo(key);
					}
				}
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		private void SaveRegistry()
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
				{
					if (key != null)
					{
						SaveRegistryAdditionalInfo(key);
					}
				}
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
			}
		}
	}
}
