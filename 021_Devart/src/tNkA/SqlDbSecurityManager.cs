/*
 * Provides the SQL provider's security manager tool window: a tree of logins, users, roles,
 * application roles and schemas, with editors and collection viewers picked from the type string
 * the base control passes in. The main create button repeats whichever create menu item was chosen
 * last, held in currentCreateButton. UpdateCreateButtons decides which menu items are visible
 * whenever a connection is assigned or changes state, based on server properties such as the Azure
 * and Fabric flags. A show-all-objects toggle maps onto SchemaType, is stored in the registry, and
 * when flipped saves pending edits before reloading the tree and restoring the selection.
 * SaveObject exports the open principal editor's changed objects either as a create/drop DDL
 * script or as XML in a new document window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.Snapshot;
using Devart.SytaTor.UI.Tree;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Windows.Forms.XtraBars;

namespace tNkA
{
	/// <summary>
	/// Declares the control as a tool window named SecurityManager, with its display strings
	/// resolved through the DbStringsRes resource type.
	/// </summary>
	[ToolWindow(Id = "7F1883C8-BB38-429D-BF8A-14694BDE3794", Name = "SecurityManager", Resource = typeof(DbStringsRes), ImageId = 918,
		Feature = "SecurityManager"
		)]
	internal class SqlDbSecurityManager : DbSecurityManagerControl
	{
		/// <summary>
		/// Backs the SchemaType override. ShowAllObjects reads and writes it, and RefreshSecurity
		/// and UpdateCreateButtons pass it to the hierarchy reload.
		/// </summary>
		private SchemaType schemaType;

		/// <summary>
		/// Cached name of the connection's database, or null while no connection is set.
		/// UpdateCreateButtons compares it with the live connection to detect a database switch on
		/// Azure.
		/// </summary>
		private string databaseName;

		private DBarButtonItem createUserButton;

		private DBarButtonItem createDatabaseRoleButton;

		private DBarButtonItem createApplicationRoleButton;

		private DBarButtonItem createLoginButton;

		private DBarButtonItem createSchemaButton;

		/// <summary>
		/// The create menu item whose action the main create button repeats. It is set only by
		/// UpdateCreateButton and is null until that method first runs; while it is null,
		/// CreateClicked falls back to the base behaviour.
		/// </summary>
		private DBarButtonItem currentCreateButton;

		private IContainer components = null;

		/// <summary>
		/// Created at field initialisation, so it already exists when InitializeComponents adds it
		/// to the bar manager and the toolbar.
		/// </summary>
		private DBarCheckItem btShowAllObjects = new DBarCheckItem();

		public SqlDbSecurityManager()
			: base(ServiceManager.GetContainer(Constants.SqlProviderId), Constants.SqlProviderId)
		{
			// Order matters here. InitializeComponents creates the five create menu items, which
			// the image and caption assignments below dereference. InitializeUIComponents then
			// overwrites the designer's literal toggle text with resource strings.
			InitializeComponents();
			InitializeUIComponents();
			base.HelpKeyword = HelpKeywords.SecurityManager;
			btShowAllObjects.ImageIndex = ServiceManager.Images.GetImageIndex(807);
			createUserButton.ImageIndex = ServiceManager.Images.GetImageIndex(1400);
			createUserButton.Caption = SR.CreateNewUser;
			createDatabaseRoleButton.ImageIndex = ServiceManager.Images.GetImageIndex(1403);
			createDatabaseRoleButton.Caption = SR.CreateNewRole;
			createApplicationRoleButton.ImageIndex = ServiceManager.Images.GetImageIndex(1417);
			createApplicationRoleButton.Caption = MsSqlSR.CreateNewAppRole;
			createSchemaButton.ImageIndex = ServiceManager.Images.GetImageIndex(1040);
			createSchemaButton.Caption = MsSqlSR.CreateNewSchema;
			createLoginButton.ImageIndex = ServiceManager.Images.GetImageIndex(1415);
			createLoginButton.Caption = MsSqlSR.CreateNewLogin;
			// Temporarily gives the create button the application-role caption, measures it, and
			// sets the width from that measurement plus a spacer. It then moves the delete button
			// just past the create button and restores the original text.
			string createText = base.btnCreate.Text;
			base.btnCreate.Text = MsSqlSR.CreateNewAppRole;
			base.btnCreate.Width = base.btnCreate.CalcBestSize().Width + base.SpacerWidth;
			base.btnDelete.Left = base.btnCreate.Right + base.SpacerWidth;
			base.btnCreate.Text = createText;
			// Syncs the toggle and schema button state once all the buttons exist, even before any
			// connection is attached.
			UpdateControls();
		}

		/// <summary>
		/// Returns the cached name set by SetConnectionSupport or UpdateCreateButtons, not a live
		/// read from the connection.
		/// </summary>
		public override string DatabaseName
		{
			get
			{
				return databaseName;
			}
		}

		protected override bool ShowViewerForCollection
		{
			get { return true; }
		}

		protected override SchemaType SchemaType
		{
			get
			{
				return schemaType;
			}
			set
			{
				// Assigning the same value does nothing, and no reload happens here. Callers such
				// as ToggleShowAllObjects must refresh the tree themselves.
				if (schemaType != value)
				{
					schemaType = value;
				}
			}
		}

		protected override DbPrincipal ConnectionCurrentUser
		{
			get
			{
				// This provider reports no current-user principal to the base control.
				return null;
			}
		}

		/// <summary>
		/// True exactly when SchemaType is AllSchemas. Setting it to false selects
		/// SchemaType.Default rather than any earlier value.
		/// </summary>
		private bool ShowAllObjects
		{
			get { return SchemaType == SchemaType.AllSchemas; }
			set { SchemaType = value ? SchemaType.AllSchemas : SchemaType.Default; }
		}

		/// <summary>
		/// Returns null when the SQL security manager module is not registered. Otherwise it maps
		/// the type string to an editor built from the SQL provider container and its
		/// ISecurityManager. Schema gets the general SqlSecurityEditorControl, and an unknown type
		/// string throws InvalidOperationException.
		/// </summary>
		protected override IDbSecurityEditor CreateSecurityEditor(string type)
		{
			if (!ServiceManager.Modules.IsModuleRegistered(Constants.SqlSecurityManagerModule))
				return null;
			IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
			ISecurityManager manager = container.Resolve<ISecurityManager>();
			switch (type)
			{
				case "Login":
					return new SqlLoginSecurityEditorControl(container, manager);
				case "User":
					return new SqlUserSecurityEditorControl(container, manager);
				case "SqlDatabaseSecurity":
					return new SqlDatabaseSecurityEditorControl(container, manager);
				case "DatabaseRole":
					return new SqlRoleSecurityEditorControl(container, manager);
				case "ApplicationRole":
					return new SqlAppRoleSecurityEditorControl(container, manager);
				case "Schema":
					return new SqlSecurityEditorControl(container, manager);
				default:
					throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Unlike CreateSecurityEditor, a missing module throws NotSupportedException instead of
		/// returning null. Both role kinds share SqlRoleCollectionViewer, and SqlDatabaseSecurity
		/// has no viewer, so it also throws.
		/// </summary>
		protected override IDbObjectCollectionViewer CreateCollectionViewer(string type)
		{
			if (ServiceManager.Modules.IsModuleRegistered(Constants.SqlSecurityManagerModule))
			{
				switch (type)
				{
					case "Login":
						return new SqlLoginCollectionViewer();
					case "User":
						return new SqlUserCollectionViewer();
					case "ApplicationRole":
					case "DatabaseRole":
						return new SqlRoleCollectionViewer();
					case "Schema":
						return new SqlSchemaCollectionViewer();
					default:
						throw new NotSupportedException();
				}
			}
			throw new NotSupportedException();
		}

		protected override bool CanShowEditor(object o)
		{
			bool result = base.CanShowEditor(o);
			// Because && binds tighter than ||, this reads as: not result, or (an extractor is
			// registered and o is a DbDependency). Dependency nodes therefore get no editor when
			// an IDependencyExtractor exists.
			if (!result || base.IocContainer.IsRegistered<IDependencyExtractor>() && o is DbDependency)
			{
				return false;
			}
			// A login group keeps its editor only if the server reports support for server
			// privileges. Other groups and other objects keep the base result.
			DbPrincipalGroup group = o as DbPrincipalGroup;
			if (group != null)
			{
				if (group.ItemType == "Login" && !group.ServerInformation.IsPropertySupported("SupportsServerPrivileges"))
				{
					result = false;
				}
			}
			return result;
		}

		protected override void LoadRegistryAdditionalInfo(Microsoft.Win32.RegistryKey regKey)
		{
			base.LoadRegistryAdditionalInfo(regKey);
			// A missing value defaults to "true", so first use shows all schemas.
			// SaveRegistryAdditionalInfo stores the bool's string form, which bool.Parse accepts;
			// any other string throws.
			this.ShowAllObjects = bool.Parse((string)regKey.GetValue("ShowAllObjects", "true"));
		}

		protected override void SaveRegistryAdditionalInfo(Microsoft.Win32.RegistryKey regKey)
		{
			base.SaveRegistryAdditionalInfo(regKey);
			regKey.SetValue("ShowAllObjects", this.ShowAllObjects);
		}

		protected override void UpdateControls()
		{
			base.UpdateControls();
			// These null checks let the override run safely before InitializeComponents has
			// created the buttons.
			if (btShowAllObjects != null)
			{
				btShowAllObjects.Down = ShowAllObjects;
				// The toggle is enabled only when there is a connection and a loaded hierarchy
				// that is not currently refreshing.
				btShowAllObjects.Enabled = ((ConnectableToolWindowControl)this).ConnectionSupport != null && hierarchyControl.Hierarchy != null && !(hierarchyControl.Hierarchy).IsRefreshing;
			}
			if (createSchemaButton != null)
			{
				// Schema creation is enabled only when a connection exists and its server version
				// number is at least 9000000. If the schema item was the default, the main button
				// falls back to creating users.
				createSchemaButton.Enabled = ((ConnectableToolWindowControl)this).ConnectionSupport != null && ((ConnectableToolWindowControl)this).ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000L;
				if (!createSchemaButton.Enabled && currentCreateButton == createSchemaButton)
				{
					UpdateCreateButton("User");
				}
			}
		}

		/// <summary>
		/// Fills the two header labels: lbEditor holds the heading and lbTarget holds the object.
		/// Editor mode reads the object from the open editor, Summary mode reads the first selected
		/// collection, and every other mode reads the tree selection.
		/// </summary>
		protected override void UpdateDetailLabelTextInternal(bool cntrl)
		{
			base.UpdateDetailLabelTextInternal(cntrl);
			if (base.Mode == DbSecurityManagerModes.Editor)
			{
				IDbObject dbObject = ((base.CurrentEditorControl != null) ? base.CurrentEditorControl.DbObjectEditor.GetDbObject() : null);
				if (dbObject != null)
				{
					base.lbEditor.Text = GetModeName(dbObject.ObjectType, base.Mode);
					base.lbTarget.Text = dbObject.Name;
				}
				else
				{
					base.lbTarget.Text = string.Empty;
				}
			}
			else if (base.Mode == DbSecurityManagerModes.Summary)
			{
				// Summary mode requires at least one selected node whose NodeObject is an
				// IDbObjectCollection; otherwise the index or the cast throws.
				IDbObjectCollection collection = (IDbObjectCollection)((HierarchyControl)hierarchyControl).SelectedNodes[0].NodeObject;
				base.lbEditor.Text = (base.lbEditor.Text = GetModeName(collection.ItemType, base.Mode));
				base.lbTarget.Text = string.Empty;
			}
			else
			{
				IList<INode> nodes = ((HierarchyControl)hierarchyControl).SelectedNodes;
				IDbObject dbObject = ((nodes.Count > 0) ? (nodes[0].NodeObject as IDbObject) : null);
				if (dbObject == null)
				{
					base.lbTarget.Text = string.Empty;
				}
				else
				{
					// With one node selected, the labels show an editor-style heading and the
					// name; for one selected user that is UserDetails followed by the user's name.
					// With several nodes, the heading becomes DetailsFor and the target gets
					// GetModeName for the current mode, such as SelectedUsers.
					if (nodes.Count == 1)
					{
						base.lbEditor.Text = GetModeName(dbObject.ObjectType, DbSecurityManagerModes.Editor);
						base.lbTarget.Text = dbObject.Name;
						// The target label is moved to sit right after the heading, except for the
						// database security node.
						if (dbObject.ObjectType != "SqlDatabaseSecurity")
						{
							base.lbTarget.Left = base.lbEditor.Right;
						}
					}
					else
					{
						base.lbEditor.Text = MsSqlSR.DetailsFor;
						base.lbTarget.Text = GetModeName(dbObject.ObjectType, base.Mode);
					}
				}
			}
		}

		protected override void CreateClicked()
		{
			// PerformClick re-runs the chosen item's handler, which calls AddNewObject again for
			// that type. Before any item has been chosen, the base handles the click.
			if (currentCreateButton != null)
			{
				currentCreateButton.PerformClick();
				return;
			}
			base.CreateClicked();
		}

		protected override void AddNewObjectInternal(string objectType)
		{
			// Builds the object through SqlSecurity. The second argument is GetDefaultLogin's
			// result, which is a database name, and the base overload then adds the object.
			SqlSecurity security = (SqlSecurity)base.GetSecurityObject();
			DbObject newObject = security.CreateDbObject(objectType, GetDefaultLogin());
			base.AddNewObjectInternal(newObject);
		}

		/// <summary>
		/// Switches to all schemas only when withSchema is set and the view is not already all
		/// schemas. It returns true only when it actually changed the setting.
		/// </summary>
		protected override bool CheckAndSetSchemaType(bool withSchema)
		{
			if (SchemaType != SchemaType.AllSchemas && withSchema)
			{
				SchemaType = SchemaType.AllSchemas;
				return true;
			}
			return false;
		}

		protected override string GetSaveChangesObjectName(IDbObject obj)
		{
			// Logins appear under their plain Name in save prompts; every other type uses the base
			// naming.
			return (obj.ObjectType == "Login") ? obj.Name : base.GetSaveChangesObjectName(obj);
		}

		protected override void OnLabelTargetDoubleClick()
		{
			// Acts only when exactly one node is selected. The wait indicator is stopped in
			// finally even if SetTopNode throws.
			INode node = ((((HierarchyControl)hierarchyControl).SelectedNodes != null) && (((HierarchyControl)hierarchyControl).SelectedNodes.Count == 1)) ? ((HierarchyControl)hierarchyControl).SelectedNodes[0] : null;
			if (node != null)
			{
				ServiceManager.Wait.Start();
				try
				{
					((HierarchyControl)hierarchyControl).SetTopNode(node);
				}
				finally
				{
					ServiceManager.Wait.Stop();
				}
			}
		}

		protected override void PrepareEditorControl(Control control)
		{
			base.PrepareEditorControl(control);
			SqlDatabaseSecurityEditorControl databaseEditor = control as SqlDatabaseSecurityEditorControl;
			if (databaseEditor != null)
			{
				// Lets a collection chosen inside the database editor select the matching tree
				// node through OnNodeCollectionSelected.
				databaseEditor.NodeCollectionSelected += OnNodeCollectionSelected;
			}
		}

		protected override void SetConnectionSupport(IDataConnectionSupport dataConnectionSupport, bool canDisconnect)
		{
			// Unhooks the handler from the previous connection before hooking the new one, so the
			// old connection's state changes no longer update the buttons.
			if (((ConnectableToolWindowControl)this).ConnectionSupport != null)
			{
				((ConnectableToolWindowControl)this).ConnectionSupport.StateChanged -= ConnectionSupport_StateChanged;
			}
			if (dataConnectionSupport != null)
			{
				dataConnectionSupport.StateChanged += ConnectionSupport_StateChanged;
				databaseName = dataConnectionSupport.Database;
				// The new connection's schema type overrides whatever state the toggle had before.
				ShowAllObjects = dataConnectionSupport.SchemaType == SchemaType.AllSchemas;
			}
			else
			{
				databaseName = null;
			}
			// The base is called first because UpdateCreateButtons reads ConnectionSupport and
			// needs the new connection in place.
			base.SetConnectionSupport(dataConnectionSupport, canDisconnect);
			UpdateCreateButtons();
		}

		private void ConnectionSupport_StateChanged(object sender, EventArgs e)
		{
			UpdateCreateButtons();
		}

		private void UpdateCreateButtons()
		{
			// While disconnected or closed, nothing changes, so button visibility keeps its last
			// state.
			if (((ConnectableToolWindowControl)this).ConnectionSupport != null && ((ConnectableToolWindowControl)this).ConnectionSupport.IsOpen)
			{
				// On Azure, a database switch on the same connection is detected by comparing
				// names; the tree is then cleared and reloaded, and a cancelled reload is ignored.
				// Application roles are hidden, users are shown, logins are shown only in master,
				// and the default action becomes User.
				if (((ConnectableToolWindowControl)this).ConnectionSupport.ServerInformation.GetProperty<bool>("IsSqlAzure"))
				{
					if (!string.Equals(((ConnectableToolWindowControl)this).ConnectionSupport.Database, databaseName, StringComparison.Ordinal))
					{
						databaseName = ((ConnectableToolWindowControl)this).ConnectionSupport.Database;
						((HierarchyControl)hierarchyControl).ClearHierarchies();
						try
						{
							hierarchyControl.RefreshSecurity(SchemaType);
						}
						catch (OperationCanceledException)
						{
						}
					}
					createApplicationRoleButton.Visibility = BarItemVisibility.Never;
					createUserButton.Visibility = BarItemVisibility.Always;
					createLoginButton.Visibility = string.Equals(((ConnectableToolWindowControl)this).ConnectionSupport.Database, "master", StringComparison.Ordinal) ? BarItemVisibility.Always : BarItemVisibility.Never;
					UpdateCreateButton("User");
				}
				else if (((ConnectableToolWindowControl)this).ConnectionSupport.ServerInformation.GetProperty<bool>("IsSqlDatabaseInMicrosoftFabric") || ((ConnectableToolWindowControl)this).ConnectionSupport.ServerInformation.GetProperty<bool>("IsFabricWarehouse"))
				{
					createLoginButton.Visibility = BarItemVisibility.Never;
					createUserButton.Visibility = BarItemVisibility.Never;
					createApplicationRoleButton.Visibility = ((ConnectableToolWindowControl)this).ConnectionSupport.ServerInformation.GetProperty<bool>("IsFabric") ? BarItemVisibility.Never : BarItemVisibility.Always;
					UpdateCreateButton("DatabaseRole");
				}
				else
				{
					// Other servers show all three items and leave the current default create
					// action unchanged.
					createLoginButton.Visibility = BarItemVisibility.Always;
					createUserButton.Visibility = BarItemVisibility.Always;
					createApplicationRoleButton.Visibility = BarItemVisibility.Always;
				}
			}
		}

		/// <summary>
		/// The check item's Down value is read as the requested state. Pending edits are saved
		/// first; if the user cancels, Down is set back and nothing reloads.
		/// </summary>
		private void ToggleShowAllObjects()
		{
			bool showAll = btShowAllObjects.Down;
			try
			{
				base.SaveChanges(SaveReason.Unknown);
			}
			catch (OperationCanceledException)
			{
				btShowAllObjects.Down = !showAll;
				return;
			}
			// Tree changes are batched between BeginUpdate and EndUpdate. Any other failure goes
			// to the shell's exception handler, and the wait indicator stops in finally.
			ServiceManager.Wait.Start();
			try
			{
				this.ShowAllObjects = showAll;
				btShowAllObjects.Refresh();
				((CustomTreeView)hierarchyControl).BeginUpdate();
				RefreshSecurity();
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
			finally
			{
				((CustomTreeView)hierarchyControl).EndUpdate();
				ServiceManager.Wait.Stop();
			}
		}

		/// <summary>
		/// Records the path of every selected node before reopening the connection and reloading
		/// with the current SchemaType. It then expands the first object and tries to reselect each
		/// saved path. If no path can be found in the reloaded tree, the first object is selected
		/// instead.
		/// </summary>
		private void RefreshSecurity()
		{
			List<string> paths = new List<string>();
			foreach (INode selectedNode in ((HierarchyControl)hierarchyControl).SelectedNodes)
			{
				paths.Add(((HierarchyControl)hierarchyControl).GetNodePath(selectedNode));
			}
			((ConnectableToolWindowControl)this).ConnectionSupport.Open();
			hierarchyControl.RefreshSecurity(SchemaType);
			ISecurityDataConnectionHierarchy hierarchy = hierarchyControl.Hierarchy;
			IHierarchyWindow window = (hierarchy).HierarchyWindow;
			INode firstNode = hierarchy.FindFirstObject();
			if (firstNode != null)
			{
				window.ExpandNode(firstNode);
			}
			bool selected = false;
			if (paths.Count > 0)
			{
				foreach (string path in paths)
				{
					INode expandedNode = (hierarchy).ExpandPath(path, false, true, true);
					if (expandedNode != null)
					{
						window.SelectNode(expandedNode, false);
						selected = true;
					}
				}
			}
			if (!selected && firstNode != null)
			{
				window.SelectNode(firstNode, false);
			}
		}

		/// <summary>
		/// Editor and Summary modes look up a heading for each type; an unmatched type breaks out
		/// to the final switch, which returns empty for it. For example, Summary with
		/// SqlDatabaseSecurity yields an empty string. None, NoSelection and Loading return empty,
		/// and any other mode gets the Selected plural names.
		/// </summary>
		private string GetModeName(string type, DbSecurityManagerModes mode)
		{
			switch (mode)
			{
				case DbSecurityManagerModes.Editor:
					switch (type)
					{
						case "SqlDatabaseSecurity":
							return global::Devart.SytaTor.ProviderSR.SecurityManagerDetailsFor;
						case "User":
							return DbStringsRes.UserDetails;
						case "DatabaseRole":
							return MsSqlSR.RoleDetails;
						case "ApplicationRole":
							return MsSqlSR.AppRoleDetails;
						case "Login":
							return MsSqlSR.LoginDetails;
						case "Schema":
							return MsSqlSR.SchemaDetails;
					}
					break;
				case DbSecurityManagerModes.Summary:
					switch (type)
					{
						case "User":
							return MsSqlSR.SummaryForUsers;
						case "DatabaseRole":
							return MsSqlSR.SummaryForRoles;
						case "ApplicationRole":
							return MsSqlSR.SummaryForAppRoles;
						case "Login":
							return MsSqlSR.SummaryForLogins;
						case "Schema":
							return MsSqlSR.SummaryForSchemas;
					}
					break;
				case DbSecurityManagerModes.None:
				case DbSecurityManagerModes.NoSelection:
				case DbSecurityManagerModes.Loading:
					return string.Empty;
			}
			switch (type)
			{
				case "User":
					return MsSqlSR.SelectedUsers;
				case "DatabaseRole":
					return MsSqlSR.SelectedRoles;
				case "ApplicationRole":
					return MsSqlSR.SelectedAppRoles;
				case "Login":
					return MsSqlSR.SelectedLogins;
				case "Schema":
					return MsSqlSR.SelectedSchemas;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Makes the matching menu item the main button's default and copies its caption and image.
		/// Any unrecognised type, like "User" itself, selects the user item.
		/// </summary>
		private void UpdateCreateButton(string itemType)
		{
			switch (itemType)
			{
				case "ApplicationRole":
					currentCreateButton = createApplicationRoleButton;
					base.btnCreate.Text = createApplicationRoleButton.Caption;
					base.btnCreate.ImageIndex = createApplicationRoleButton.ImageIndex;
					break;
				case "DatabaseRole":
					currentCreateButton = createDatabaseRoleButton;
					base.btnCreate.Text = createDatabaseRoleButton.Caption;
					base.btnCreate.ImageIndex = createDatabaseRoleButton.ImageIndex;
					break;
				case "Login":
					currentCreateButton = createLoginButton;
					base.btnCreate.Text = createLoginButton.Caption;
					base.btnCreate.ImageIndex = createLoginButton.ImageIndex;
					break;
				case "Schema":
					currentCreateButton = createSchemaButton;
					base.btnCreate.Text = createSchemaButton.Caption;
					base.btnCreate.ImageIndex = createSchemaButton.ImageIndex;
					break;
				default:
					currentCreateButton = createUserButton;
					base.btnCreate.Text = createUserButton.Caption;
					base.btnCreate.ImageIndex = createUserButton.ImageIndex;
					break;
			}
		}

		/// <summary>
		/// Walks up through the parents until it finds a node holding SqlDatabaseSecurity, and
		/// returns null once it passes the root.
		/// </summary>
		private INode GetSqlDatabaseSecurityNode(INode node)
		{
			if (node != null && node.NodeObject is SqlDatabaseSecurity)
			{
				return node;
			}
			if (node.ParentNode != null)
			{
				return GetSqlDatabaseSecurityNode(node.ParentNode);
			}
			return null;
		}

		/// <summary>
		/// Defaults to the hierarchy connection's database. When exactly one selected node sits
		/// under a database security node, that node object's Name is used instead; no selection or
		/// several selected nodes keep the connection database.
		/// </summary>
		private string GetDefaultLogin()
		{
			IList<INode> nodes = ((HierarchyControl)hierarchyControl).SelectedNodes;
			string database = ((IDataConnectionHierarchy)hierarchyControl.Hierarchy).ConnectionSupport.Database;
			if (nodes.Count == 1)
			{
				INode node = GetSqlDatabaseSecurityNode(nodes[0]);
				DbObject dbObject;
				if (node != null && (dbObject = (node.NodeObject as DbObject)) != null)
				{
					database = dbObject.Name;
				}
			}
			return database;
		}

		private void OnToggleShowAllObjects(object sender, ItemClickEventArgs e)
		{
			ToggleShowAllObjects();
		}

		/// <summary>
		/// Each create handler first makes its item the default, so the main create button repeats
		/// it, and then asks the base to add an object of that type.
		/// </summary>
		private void CreateLogin_Click(object sender, ItemClickEventArgs e)
		{
			UpdateCreateButton("Login");
			base.AddNewObject("Login");
		}

		private void CreateUser_Click(object sender, ItemClickEventArgs e)
		{
			UpdateCreateButton("User");
			base.AddNewObject("User");
		}

		private void CreateDatabaseRole_Click(object sender, ItemClickEventArgs e)
		{
			UpdateCreateButton("DatabaseRole");
			base.AddNewObject("DatabaseRole");
		}

		private void CreateApplicationRole_Click(object sender, ItemClickEventArgs e)
		{
			UpdateCreateButton("ApplicationRole");
			base.AddNewObject("ApplicationRole");
		}

		private void CreateSchema_Click(object sender, ItemClickEventArgs e)
		{
			UpdateCreateButton("Schema");
			base.AddNewObject("Schema");
		}

		/// <summary>
		/// Raised by the database editor; selects in the tree the node the event carries.
		/// </summary>
		private void OnNodeCollectionSelected(object sender, NodeEventArgs e)
		{
			((HierarchyControl)hierarchyControl).SelectNode(e.Node, true);
		}

		#region base.SaveObject

		/// <summary>
		/// Acts only when the current editor is a SqlDbPrincipalSecurityEditor; a null change list
		/// means there is nothing to store. The user picks DDL, XML or Cancel, and a result of 2,
		/// the third choice, returns without output.
		/// </summary>
		protected override void SaveObject()
		{
			SqlDbPrincipalSecurityEditor editor = ((base.CurrentEditorControl == null) ? null : (base.CurrentEditorControl.DbObjectEditor as SqlDbPrincipalSecurityEditor));
			if (editor != null)
			{
				IList<object> objects = editor.GetChangedObjects();
				if (objects == null)
				{
					return;
				}
				int result = ServiceManager.Messages.ShowMessage(this, "What you want to store?", Application.SafeTopLevelCaptionFormat, new string[3] { "DDL script", "Xml for autotest", "Cancel" }, 2, 2, MessageIcon.Question);
				if (result == 2)
				{
					return;
				}
				if (result == 0)
				{
					IComparisonService cs = ServiceManager.GetService<IComparisonService>();
					if (cs == null)
					{
						return;
					}
					// Changed entries may be single IDbObjects or lists of them; both are
					// flattened into one target list, and Union drops duplicates. Comparing an
					// empty source against that list yields the create script, and swapping the
					// sides yields the drop script.
					IList<IDbObject> source = new List<IDbObject>(0);
					IList<IDbObject> target = objects.OfType<IDbObject>().Union(objects.OfType<IList<IDbObject>>().SelectMany((IList<IDbObject> l) => l)).ToList();
					IIocContainer container = ServiceManager.GetContainer(((ConnectableToolWindowControl)this).ConnectionSupport.Provider);
					IComparisonServiceParameters csParameters = container.Resolve<IComparisonServiceParameters>();
					csParameters.Source = source;
					csParameters.Target = target;
					string createScript = cs.GetAlterScript(csParameters);
					csParameters.Source = target;
					csParameters.Target = source;
					string dropScript = cs.GetAlterScript(csParameters);
					// Places the create script, then a newline, then the drop script.
					string script = string.Format("{1}{0}{2}", Environment.NewLine, createScript, dropScript);
					string moniker = DocumentUtils.GenerateMoniker("CreateUsers", ".sql");
					IDatabaseProvider provider = container.Resolve<IDatabaseProvider>();
					DocumentData sqlData = new DocumentData
					{
						View = "Code",
						Encoding = Encoding.UTF8
					};
					// Opens the script in a new UTF-8 code view, created by the SQL document
					// factory of the connection's provider.
					ISqlDocument sqlDocument = (ISqlDocument)ServiceManager.Documents.CreateDocument(moniker, sqlData, provider.SqlDocumentFactoryId);
					ServiceManager.Windows.CreateDocumentWindow(sqlDocument);
					sqlDocument.Sql = script;
					return;
				}
				// With CheckCharacters off, the writer does not reject characters that are invalid
				// in XML. Indent puts each element on its own line.
				XmlWriterSettings settings = new XmlWriterSettings
				{
					OmitXmlDeclaration = false,
					Indent = true,
					NewLineHandling = NewLineHandling.None,
					NewLineOnAttributes = false,
					CheckCharacters = false
				};
				settings.Indent = true;
				StringBuilder sb = new StringBuilder();
				using (XmlWriter writer = XmlWriter.Create(sb, settings))
				{
					// The serializer factory is resolved from the comparison service's own
					// container, which is reached through this control's container.
					ISerializersFactory factory = base.IocContainer.Resolve<IComparisonService>().Container.Resolve<ISerializersFactory>();
					writer.WriteStartDocument();
					writer.WriteStartElement("Objects");
					// Single objects become Object elements with a type attribute, an Owner and
					// the snapshot serializer's output. List entries are written one by one
					// through WriteDbObject, and any other kind of entry is skipped.
					for (int i = 0; i < objects.Count; i++)
					{
						IDbObject dbObject = objects[i] as IDbObject;
						if (dbObject == null)
						{
							IList<IDbObject> list = objects[i] as IList<IDbObject>;
							if (list != null)
							{
								list.ForEach(delegate(IDbObject o)
								{
									WriteDbObject(o, writer);
								});
							}
							continue;
						}
						writer.WriteStartElement("Object");
						writer.WriteAttributeString("type", dbObject.ObjectType);
						writer.WriteElementString("Owner", dbObject.Owner);
						ISnapshotSerializer serializer = factory.GetSerializer(dbObject.ObjectType);
						serializer.Serialize(writer, null, dbObject);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
				// The using block has already disposed the writer, so sb holds the complete
				// flushed XML before it goes into the new document.
				string xmlMoniker = DocumentUtils.GenerateMoniker("ModifiedSecurityManager", ".xml");
				DocumentData xmlData = new DocumentData
				{
					View = "Code",
					Encoding = Encoding.UTF8
				};
				IDocument xmlDocument = ServiceManager.Documents.CreateDocument(xmlMoniker, xmlData, ShellConstants.XmlDocumentFactoryId);
				ServiceManager.Windows.CreateDocumentWindow(xmlDocument);
				((ITextDocument)xmlDocument).Text = sb.ToString();
			}
		}

		/// <summary>
		/// Writes an element named after the object type with its Owner, then lets the object write
		/// its own content through IXmlSerializable.
		/// </summary>
		private static void WriteDbObject(IDbObject o, XmlWriter writer)
		{
			IXmlSerializable serializable = o as IXmlSerializable;
			writer.WriteStartElement(o.ObjectType);
			writer.WriteElementString("Owner", o.Owner);
			serializable.WriteXml(writer);
			writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// Also unhooks the connection's state handler, so a connection that is still alive stops
		/// calling into this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (((ConnectableToolWindowControl)this).ConnectionSupport != null) ((ConnectableToolWindowControl)this).ConnectionSupport.StateChanged -= ConnectionSupport_StateChanged;
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponents()
		{
			createUserButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			createDatabaseRoleButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			createApplicationRoleButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			createLoginButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			createSchemaButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			((System.ComponentModel.ISupportInitialize)(base.BarManager)).BeginInit();
			SuspendLayout();
			// 
			// CreateLoginButton
			// 
			this.createLoginButton.Id = 10;
			// Each create item's ItemClick goes to its matching handler, which sets it as the
			// default and adds an object.
			this.createLoginButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateLogin_Click);
			this.createLoginButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// CreateUserButton
			// 
			this.createUserButton.Id = 11;
			this.createUserButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateUser_Click);
			this.createUserButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// CreateDatabaseRoleButton
			// 
			this.createDatabaseRoleButton.Id = 12;
			this.createDatabaseRoleButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateDatabaseRole_Click);
			this.createDatabaseRoleButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// CreateApplicationRoleButton
			// 
			this.createApplicationRoleButton.Id = 13;
			this.createApplicationRoleButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateApplicationRole_Click);
			// 
			// CreateSchemaButton
			// 
			this.createSchemaButton.Id = 14;
			this.createSchemaButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CreateSchema_Click);
			// 
			// pmNewObject
			// 
			((DevExpress.XtraBars.PopupMenuBase)(this.pmNewObject)).LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.createLoginButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.createUserButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.createDatabaseRoleButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.createApplicationRoleButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.createSchemaButton)
        });
			// 
			// btnCreate
			// 
			base.btnCreate.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Default;
			// 
			// DbSecurityManager
			// 
			base.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btShowAllObjects,
            this.createLoginButton,
            this.createUserButton,
            this.createDatabaseRoleButton,
            this.createApplicationRoleButton,
            this.createSchemaButton});
			// 
			// btShowAllObjects
			// 
			this.btShowAllObjects.Caption = "Show all objects";
			this.btShowAllObjects.Enabled = true;
			this.btShowAllObjects.Hint = "Show all objects";
			this.btShowAllObjects.Id = 0;
			this.btShowAllObjects.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleShowAllObjects);
			this.btShowAllObjects.Name = "btShowAllObjects";
			// 
			// _toolBar
			// 
			base.ToolBar.LinksPersistInfo.Insert(1, new DevExpress.XtraBars.LinkPersistInfo(this.btShowAllObjects, false));
			// 
			// SqlDbSecurityManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SqlSecurityManager";
			((System.ComponentModel.ISupportInitialize)(base.BarManager)).EndInit();
			ResumeLayout(false);
		}

		#endregion

		#region Init

		private void InitializeUIComponents()
		{
			// Replaces the literal caption and hint set in InitializeComponents with resource
			// strings, which is why the constructor calls this method second.
			btShowAllObjects.Caption = SqlSecurityManagerRes.SqlSecurityManager_btShowAllObjects_Caption;
			btShowAllObjects.Hint = SqlSecurityManagerRes.SqlSecurityManager_btShowAllObjects_Hint;
		}

		#endregion
	}
}
