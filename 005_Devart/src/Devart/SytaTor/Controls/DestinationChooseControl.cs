/*
 * Lets the user pick the kind of storage for one side of a comparison and edit its settings. Every
 * setting is kept in one dictionary keyed by DestinationProperty, which the page reads and writes
 * through GetProperty and SetProperty. Changing Type swaps the detail panel to that kind's editor;
 * the snapshot, folder, repository and backup editors are created on first use and reused
 * afterwards. User edits reach the dictionary through SetValue and OnConnectionChanged, while
 * SetProperty pushes values into the editors. The updating flag keeps those writes from echoing
 * back, and every stored change raises DestinationChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses one side of a comparison: the kind of storage (a database, a snapshot, a scripts
	/// folder, a backup, a source control repository) and its settings, which the page reads as
	/// the destination's properties. A database is given by its connection string (and database),
	/// a snapshot by its file, a scripts folder by its folder (SchemaName).
	/// </summary>
	public class DestinationChooseControl : UserControl, IDestination, IBindablePropertyProvider<DestinationProperty>
	{
		/// <summary>
		/// This fixes the order of kinds in the type box; a kind not in this array never appears,
		/// whatever SupportedTypes holds.
		/// </summary>
		private static readonly StorageTypes[] Kinds = { StorageTypes.Database, StorageTypes.Snapshot, StorageTypes.ScriptsFolder, StorageTypes.Backup, StorageTypes.Repository };

		/// <summary>
		/// Connection and DataConnectionSupport are never stored under their own keys; both are
		/// folded into ConnectionInfo.
		/// </summary>
		private readonly Dictionary<DestinationProperty, object> properties = new Dictionary<DestinationProperty, object>();
		private readonly ComboBox typeEdit;
		private readonly Panel detailPanel;
		private readonly TextBox connectionEdit;
		private readonly TextBox databaseEdit;
		private SnapshotDestinationControl snapshotControl;
		private ScriptsFolderDestinationControl folderControl;
		private SourceControlDestinationControl repositoryControl;
		private IBackupDestinationControl backupControl;
		/// <summary>
		/// Both start as Database, so until SupportedTypes is set the box is empty and the Database
		/// editors are shown.
		/// </summary>
		private StorageTypes supportedTypes = StorageTypes.Database;
		private StorageTypes type = StorageTypes.Database;
		/// <summary>
		/// This is true while the control writes into its own editors, so their change events
		/// neither write back into the dictionary nor change Type.
		/// </summary>
		private bool updating;
		/// <summary>
		/// This holds the database name last filled in from a connection string and lets
		/// OnConnectionChanged tell an auto-filled box from one the user typed into.
		/// </summary>
		private string filledDatabase;

		public DestinationChooseControl(IIocContainer container)
		{
			Container = container;
			typeEdit = new ComboBox { Name = "cbType", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			typeEdit.SelectedIndexChanged += delegate
			{
				// The handler is skipped while SupportedTypes or Type is filling the box, so
				// refilling the items does not switch the kind.
				if (!updating && typeEdit.SelectedItem != null)
				{
					Type = (StorageTypes)typeEdit.SelectedItem;
				}
			};
			detailPanel = new Panel { Name = "pnDetails", Dock = DockStyle.Fill };
			connectionEdit = new TextBox { Name = "edConnection", Dock = DockStyle.Top };
			databaseEdit = new TextBox { Name = "edDatabase", Dock = DockStyle.Top };
			connectionEdit.TextChanged += delegate { OnConnectionChanged(); };
			databaseEdit.TextChanged += delegate { SetValue(DestinationProperty.Database, databaseEdit.Text); };
			// detailPanel is added before typeEdit because the control added last docks first, so
			// the top-docked type box takes the top and the panel fills the rest.
			Controls.Add(detailPanel);
			Controls.Add(typeEdit);
			// These are defaults for settings that have no editor here, so GetProperty returns a
			// value for them before anything is set. BackupFiles starts as an empty list, which
			// IsValid counts as not valid.
			properties[DestinationProperty.CommentsEncoding] = "utf-8";
			properties[DestinationProperty.ServerVersion] = string.Empty;
			properties[DestinationProperty.Collation] = string.Empty;
			properties[DestinationProperty.UseLockedMetadataSource] = false;
			properties[DestinationProperty.BackupFiles] = new List<string>();
			// This builds the Database editors, since type starts as Database.
			ShowDetails();
		}

		/// <summary>
		/// The new modifier hides the component's Container property. This is the IOC container
		/// passed in, which is also handed to the editors made here.
		/// </summary>
		public new IIocContainer Container { get; private set; }

		/// <summary>
		/// Raised when the kind or a setting of the destination changes.
		/// </summary>
		public event EventHandler DestinationChanged;

		/// <summary>
		/// Raised when a setting is set (SetProperty).
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

		/// <summary>
		/// The kinds of storage offered.
		/// </summary>
		public StorageTypes SupportedTypes
		{
			get { return supportedTypes; }
			set
			{
				// Refilling the list never changes Type, even when the current kind is no longer
				// offered.
				supportedTypes = value;
				updating = true;
				try
				{
					typeEdit.Items.Clear();
					foreach (StorageTypes kind in Kinds)
					{
						// A kind is offered only when all of its flag bits are set in value.
						if ((value & kind) == kind)
						{
							typeEdit.Items.Add(kind);
						}
					}
					typeEdit.SelectedItem = type;
				}
				finally
				{
					updating = false;
				}
			}
		}

		/// <summary>
		/// The kind of storage chosen.
		/// </summary>
		public StorageTypes Type
		{
			get { return type; }
			set
			{
				// Setting the same kind again does nothing: the details are not rebuilt and
				// DestinationChanged is not raised.
				if (type == value)
				{
					return;
				}
				type = value;
				updating = true;
				try
				{
					// The updating flag keeps the box's SelectedIndexChanged handler from setting
					// Type a second time.
					typeEdit.SelectedItem = value;
				}
				finally
				{
					updating = false;
				}
				// The panel is rebuilt before listeners are told, so they already see the new
				// kind's editors.
				ShowDetails();
				OnDestinationChanged();
			}
		}

		/// <summary>
		/// True when the chosen kind has what it needs: a connection, an existing snapshot file or
		/// a folder.
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Only the current kind's settings are checked; keys left over from an earlier
				// kind stay in the dictionary but do not count.
				switch (type)
				{
					case StorageTypes.Database:
						return GetProperty(DestinationProperty.ConnectionInfo) != null;
					case StorageTypes.Snapshot:
						// A missing or non-string path is checked as an empty string, for which
						// File.Exists returns false.
						return File.Exists(GetProperty(DestinationProperty.SnapshotPath) as string ?? string.Empty);
					case StorageTypes.ScriptsFolder:
						// A scripts folder keeps its path under SchemaName, and only a non-empty
						// path is required, not an existing folder.
						return !string.IsNullOrEmpty(GetProperty(DestinationProperty.SchemaName) as string);
					case StorageTypes.Backup:
						ICollection<string> files = GetProperty(DestinationProperty.BackupFiles) as ICollection<string>;
						return files != null && files.Count > 0;
					case StorageTypes.Repository:
						return GetProperty(DestinationProperty.RepositoryInfo) != null;
					default:
						return false;
				}
			}
		}

		public bool IsPropertySupported(DestinationProperty property)
		{
			// This reports which keys belong to the current kind; GetProperty and SetProperty
			// still accept any key.
			switch (type)
			{
				case StorageTypes.Database:
					return property == DestinationProperty.ConnectionInfo || property == DestinationProperty.Connection || property == DestinationProperty.DataConnectionSupport || property == DestinationProperty.Database;
				case StorageTypes.Snapshot:
					return property == DestinationProperty.SnapshotPath;
				case StorageTypes.ScriptsFolder:
					return property == DestinationProperty.SchemaName || property == DestinationProperty.CommentsEncoding || property == DestinationProperty.ServerVersion
						|| property == DestinationProperty.Collation || property == DestinationProperty.UseLockedMetadataSource;
				case StorageTypes.Backup:
					return property == DestinationProperty.BackupFiles || property == DestinationProperty.BackupSet || property == DestinationProperty.DataSource || property == DestinationProperty.BackupVersion;
				case StorageTypes.Repository:
					return property == DestinationProperty.RepositoryInfo || property == DestinationProperty.RevisionId || property == DestinationProperty.ServerVersion || property == DestinationProperty.Collation;
				default:
					return false;
			}
		}

		public object GetProperty(DestinationProperty property)
		{
			// Connection and DataConnectionSupport both read the stored ConnectionInfo, so all
			// three return the same object.
			if (property == DestinationProperty.Connection || property == DestinationProperty.DataConnectionSupport)
			{
				property = DestinationProperty.ConnectionInfo;
			}
			object value;
			// A key that was never set returns null.
			return properties.TryGetValue(property, out value) ? value : null;
		}

		/// <summary>
		/// Sets a setting and shows it.
		/// </summary>
		public void SetProperty(DestinationProperty property, object value)
		{
			if (property == DestinationProperty.Connection || property == DestinationProperty.DataConnectionSupport)
			{
				property = DestinationProperty.ConnectionInfo;
			}
			// The value is stored first, then shown in the matching editor; editors that have not
			// been created yet are skipped.
			properties[property] = value;
			// The updating flag stops the editors' change handlers from writing the shown value
			// back through SetValue or OnConnectionChanged.
			updating = true;
			try
			{
				switch (property)
				{
					case DestinationProperty.ConnectionInfo:
						IDataConnectionSupport connectionSupport = value as IDataConnectionSupport;
						// A null value or one that is not an IDataConnectionSupport clears the
						// connection box, while the dictionary keeps the value as given.
						connectionEdit.Text = connectionSupport != null ? connectionSupport.ConnectionString : string.Empty;
						break;
					case DestinationProperty.Database:
						databaseEdit.Text = value as string ?? string.Empty;
						break;
					case DestinationProperty.SchemaName:
						if (folderControl != null)
						{
							folderControl.FolderPath = value as string;
						}
						break;
					case DestinationProperty.RepositoryInfo:
						if (repositoryControl != null)
						{
							repositoryControl.RepositoryInfo = value as VersionControl.IRepositoryInfo;
						}
						break;
					case DestinationProperty.RevisionId:
						if (repositoryControl != null)
						{
							repositoryControl.RevisionId = value as string;
						}
						break;
					case DestinationProperty.BackupFiles:
						if (backupControl != null)
						{
							backupControl.BackupFiles = value as ICollection<string>;
						}
						break;
					case DestinationProperty.BackupSet:
						if (backupControl != null)
						{
							backupControl.BackupSet = value;
						}
						break;
					case DestinationProperty.SnapshotPath:
						if (snapshotControl != null)
						{
							snapshotControl.SnapshotPath = value as string;
						}
						break;
				}
			}
			finally
			{
				updating = false;
			}
			// The event carries the folded key, so setting Connection is reported as
			// ConnectionInfo.
			BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(property));
			OnDestinationChanged();
		}

		/// <summary>
		/// Makes the control that chooses a snapshot file.
		/// </summary>
		protected virtual SnapshotDestinationControl CreateSnapshotDestinationControl()
		{
			// This is called only once, the first time Snapshot is chosen, and a subclass can
			// override it to supply another snapshot editor.
			return new SnapshotDestinationControl(Container);
		}

		/// <summary>
		/// The provider's control of a kind of storage (registered in the container); null when
		/// it has none.
		/// </summary>
		private T Resolve<T>() where T : class
		{
			// Returns null when there is no container or the type is not registered; otherwise the
			// container is passed to the resolved control.
			return Container != null && Container.IsRegistered<T>() ? Container.Resolve<T>(Container) : null;
		}

		private void SetValue(DestinationProperty property, object value)
		{
			// Edits are ignored while the control itself is filling its editors.
			if (updating)
			{
				return;
			}
			properties[property] = value;
			OnDestinationChanged();
		}

		/// <summary>
		/// A connection string typed in makes the connection of the provider's container; the
		/// database box follows its Initial Catalog until the user types into the box.
		/// </summary>
		private void OnConnectionChanged()
		{
			if (updating)
			{
				return;
			}
			IDataConnectionSupport connectionSupport = TypedConnection(connectionEdit.Text);
			// The connection is stored even when null, so an unreadable string clears an earlier
			// connection and makes the Database kind invalid.
			properties[DestinationProperty.ConnectionInfo] = connectionSupport;
			if (connectionSupport != null && (string.IsNullOrEmpty(databaseEdit.Text) || databaseEdit.Text == filledDatabase))
			{
				// The box is overwritten only while it is empty or still shows the last
				// auto-filled name; updating keeps its TextChanged from calling SetValue, so the
				// name is stored directly below. Example: if the box shows the filled name A, a
				// connection whose Database is B replaces it with B; if the user changed A to C, C
				// stays.
				updating = true;
				databaseEdit.Text = filledDatabase = connectionSupport.Database ?? string.Empty;
				updating = false;
				properties[DestinationProperty.Database] = databaseEdit.Text;
			}
			OnDestinationChanged();
		}

		/// <summary>
		/// The connection that a typed connection string makes; null while the text is empty or does
		/// not yet read as a connection string (it is being typed), so the page stays incomplete.
		/// </summary>
		internal static IDataConnectionSupport TypedConnection(string text)
		{
			try
			{
				// Only ArgumentException is read as a string that is not yet a connection string;
				// any other exception passes to the caller.
				return string.IsNullOrEmpty(text) ? null : new DataConnection(new DataConnectionModel(Constants.SqlProviderId, text)).ConnectionSupport;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		private void ShowDetails()
		{
			detailPanel.SuspendLayout();
			// The editors are only removed from the panel, not disposed, so the ones already made
			// keep their state when their kind is chosen again.
			detailPanel.Controls.Clear();
			switch (type)
			{
				case StorageTypes.Database:
					// The database box is added before the connection box so that, with top
					// docking, the connection box is shown above it.
					detailPanel.Controls.Add(databaseEdit);
					detailPanel.Controls.Add(connectionEdit);
					break;
				case StorageTypes.Snapshot:
					if (snapshotControl == null)
					{
						snapshotControl = CreateSnapshotDestinationControl();
						snapshotControl.Dock = DockStyle.Top;
						snapshotControl.Changed += delegate
						{
							SetValue(DestinationProperty.SnapshotPath, snapshotControl.SnapshotPath);
						};
					}
					detailPanel.Controls.Add(snapshotControl);
					break;
				case StorageTypes.ScriptsFolder:
					if (folderControl == null)
					{
						// An editor registered by the provider is used first; otherwise the
						// default one is made with the container.
						folderControl = Resolve<ScriptsFolderDestinationControl>() ?? new ScriptsFolderDestinationControl(Container);
						folderControl.Dock = DockStyle.Top;
						folderControl.Changed += delegate { SetValue(DestinationProperty.SchemaName, folderControl.FolderPath); };
					}
					detailPanel.Controls.Add(folderControl);
					break;
				case StorageTypes.Repository:
					if (repositoryControl == null)
					{
						repositoryControl = Resolve<SourceControlDestinationControl>() ?? new SourceControlDestinationControl(Container);
						repositoryControl.Dock = DockStyle.Top;
						repositoryControl.Changed += delegate
						{
							// RepositoryInfo is stored directly and RevisionId through SetValue,
							// so one change raises a single DestinationChanged for both.
							properties[DestinationProperty.RepositoryInfo] = repositoryControl.RepositoryInfo;
							SetValue(DestinationProperty.RevisionId, repositoryControl.RevisionId);
						};
					}
					detailPanel.Controls.Add(repositoryControl);
					break;
				case StorageTypes.Backup:
					if (backupControl == null)
					{
						// The backup editor comes only from the container. When none is
						// registered, the Backup kind shows an empty panel and the lookup is
						// repeated each time Backup is chosen.
						backupControl = Resolve<IBackupDestinationControl>();
						if (backupControl != null)
						{
							((Control)backupControl).Dock = DockStyle.Fill;
							backupControl.Changed += delegate
							{
								properties[DestinationProperty.BackupSet] = backupControl.BackupSet;
								SetValue(DestinationProperty.BackupFiles, backupControl.BackupFiles);
							};
						}
					}
					if (backupControl != null)
					{
						detailPanel.Controls.Add((Control)backupControl);
					}
					break;
			}
			detailPanel.ResumeLayout();
		}

		protected virtual void OnDestinationChanged()
		{
			// This is raised for every stored change, including the automatic fill of the database
			// name.
			DestinationChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
