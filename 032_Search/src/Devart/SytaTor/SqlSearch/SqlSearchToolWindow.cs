/*
 * A WinForms search panel that finds database objects through the IDbObjectFindProvider resolved
 * from the container of the provider ID given at construction. The connection is taken lazily from
 * the provider's default and drives FillLists, which fills the database check list through
 * DatabaseSelectionModel and the type check list for the chosen mode. SearchAsync takes the text,
 * mode, databases and types, runs the provider's Find on a background task and collects what its
 * callback reports. It then hands the results, sorted, to SearchModel on the window's thread.
 * ShowResults binds the model's items to the DevExpress grid, and a double-click on a row
 * navigates through the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DatabaseInfo;
using DatabaseSelection;
using Devart.Shell;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Search.Contracts;
using Search.Models;
using Search.ViewModels;
using SearchResults;

namespace Devart.SytaTor.SqlSearch
{
	/// <summary>
	/// The SQL Search window of a provider: the text to find, the mode (object names,
	/// definitions, data), the databases and the object types; Search runs the provider's
	/// IDbObjectFindProvider and shows the objects found (name with its type's image, type group,
	/// schema, database), grouped by type; a double-click opens the object. A provider's window
	/// may show a logo (pbLogo, logoBox) in Initialize.
	/// </summary>
	public class SqlSearchToolWindow : UserControl, ISearchPanel
	{
		/// <summary>
		/// Selects both the service container and the default connection the window uses.
		/// </summary>
		private readonly Guid providerId;
		private readonly IIocContainer container;
		/// <summary>
		/// Shared with model. SearchAsync writes the mode into it and uses SearchProcessing as the
		/// flag that stops a second search while one is running.
		/// </summary>
		private readonly SearchContext context = new SearchContext(ObjectSearchMode.Objects);
		private readonly SearchModel model;
		/// <summary>
		/// The connection's database names, in the order the provider returns them.
		/// ShowDatabaseSelection and OnDatabaseChecked both keep this order.
		/// </summary>
		private readonly DatabaseList databaseList = new DatabaseList();
		private readonly DatabaseSelectionModel databaseSelection;
		private readonly TextBox searchText = new TextBox();
		private readonly ComboBox modeCombo = new ComboBox();
		private readonly CheckedListBox databasesList = new CheckedListBox();
		private readonly CheckedListBox typesList = new CheckedListBox();
		private readonly Button searchButton = new Button();
		private readonly Label statusLabel = new Label();
		private readonly GridControl grid = new GridControl();
		private readonly GridView gridView;
		/// <summary>
		/// Null until it is set or first read through Connection, which then fills it from the
		/// default connection.
		/// </summary>
		private IDataConnectionSupport connection;
		/// <summary>
		/// A new source is made for each search, and its token goes to the provider's Find.
		/// </summary>
		private CancellationTokenSource cancellation;
		/// <summary>
		/// Guards OnLoad so that Initialize runs on the first load only.
		/// </summary>
		private bool initialized;

		/// <summary>
		/// The logo of the window's product; hidden unless a provider's window shows it.
		/// </summary>
		protected LabelControl pbLogo = new LabelControl();

		/// <summary>
		/// The logo image; hidden unless a provider's window shows it.
		/// </summary>
		protected PictureBox logoBox = new PictureBox();

		/// <summary>
		/// container must be set before anything reads FindProvider. The grid view is created over
		/// grid and made its main view before InitializeComponent configures both.
		/// </summary>
		public SqlSearchToolWindow(Guid providerId)
		{
			this.providerId = providerId;
			container = ServiceManager.GetContainer(providerId);
			model = new SearchModel(context, this);
			databaseSelection = new DatabaseSelectionModel(databaseList, new SelectionRegistry(), new ConnectionDatabaseInfo(this));
			gridView = new GridView(grid);
			grid.MainView = gridView;
			InitializeComponent();
		}

		/// <summary>
		/// The connection searched; the default connection of the provider until one is set.
		/// </summary>
		public IDataConnectionSupport Connection
		{
			get
			{
				// A failed lookup leaves the field null, so the default is looked up again on the
				// next read. With no IDataConnectionService or no default connection, the result
				// is null.
				if (connection == null)
				{
					IDataConnectionService connections = ServiceManager.GetService<IDataConnectionService>();
					IDataConnection defaultConnection = connections != null ? connections.GetDefaultConnection(providerId) : null;
					connection = defaultConnection != null ? defaultConnection.ConnectionSupport : null;
				}
				return connection;
			}
			set
			{
				connection = value;
				// Changing the connection rebuilds both the database list and the type list for
				// it.
				FillLists();
			}
		}

		/// <summary>
		/// The text to find.
		/// </summary>
		public string SearchText
		{
			get { return searchText.Text; }
			set { searchText.Text = value; }
		}

		/// <summary>
		/// The window's mode: Objects, Attributes, Attributes_AbsoluteMatch or DataSearch.
		/// </summary>
		public ObjectSearchMode SearchMode
		{
			get { return (ObjectSearchMode)modeCombo.SelectedItem; }
			set
			{
				modeCombo.SelectedItem = value;
				// The offered types depend on the mode, so setting the mode refills them.
				FillTypes();
			}
		}

		public GridView ResultsView
		{
			get { return gridView; }
		}

		public string StatusText
		{
			get { return statusLabel.Text; }
		}

		protected IDbObjectFindProvider FindProvider
		{
			// Resolved anew on every read. Each caller sets its ConnectionSupport right before
			// using it.
			get { return container.Resolve<IDbObjectFindProvider>(); }
		}

		/// <summary>
		/// Sets the window up once it shows: the databases and types of the connection.
		/// </summary>
		protected virtual void Initialize()
		{
			FillLists();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!initialized)
			{
				initialized = true;
				Initialize();
			}
		}

		/// <summary>
		/// Lists the databases of the connection (its own selected) and the types of the mode.
		/// </summary>
		public void FillLists()
		{
			IDataConnectionSupport current = Connection;
			// Both lists are emptied first, so without a connection the window shows no databases.
			databasesList.Items.Clear();
			databaseList.Databases().Clear();
			if (current != null)
			{
				IDbObjectFindProvider provider = FindProvider;
				provider.ConnectionSupport = current;
				foreach (string database in provider.GetAvailableDatabases())
				{
					databaseList.Databases().Add(database);
				}
				// The provider's databases become the candidates. The saved selection is restored
				// with the connection's own database passed along, then shown as checks.
				databaseSelection.RestoreSelection(databaseList.Databases().ToList(), current.Database);
				ShowDatabaseSelection();
			}
			// Runs even without a connection, in which case FillTypes just leaves the type list
			// empty.
			FillTypes();
		}

		/// <summary>
		/// Selects the named databases only.
		/// </summary>
		public void SelectDatabases(IEnumerable<string> databases)
		{
			// The check list is rebuilt afterwards from the model's resulting selection.
			databaseSelection.SelectDatabases(databases);
			ShowDatabaseSelection();
		}

		/// <summary>
		/// Searches the selected databases for the text in the background; the rows are shown on
		/// the window's thread when it ends, which completes the task.
		/// </summary>
		public Task SearchAsync()
		{
			IDataConnectionSupport current = Connection;
			// With no connection, or while a search is running, nothing starts and an already
			// completed task is returned, so callers that await it do not wait.
			if (current == null || context.SearchProcessing)
			{
				return Task.FromResult<object>(null);
			}
			IDbObjectFindProvider provider = FindProvider;
			provider.ConnectionSupport = current;
			context.ObjectSearchMode = SearchMode;
			// The model is reset before the run. It is tied to the connection when an
			// IExplorerService is registered and simply cleared otherwise.
			if (container.IsRegistered<IExplorerService>())
			{
				model.SetConnection(current, true);
			}
			else
			{
				model.Clear();
			}
			// The parameters are read now, on the window's thread, so edits made during the search
			// do not change it.
			var parameters = new DbObjectFindParameters(searchText.Text, context.ObjectSearchMode, databaseSelection.SelectedDatabases().ToList(), typesList.CheckedItems.Cast<string>().ToList());
			cancellation = new CancellationTokenSource();
			// SearchProcessing and the disabled button mark the run until finish resets them.
			context.SearchProcessing = true;
			searchButton.Enabled = false;
			statusLabel.Text = CommonServicesSR.SqlSearchSearching;
			var found = new List<IFindObjectResult>();
			var completion = new TaskCompletionSource<object>();
			// Find runs on a thread-pool task and reports each result through the callback. The
			// lock keeps concurrent callbacks from corrupting the shared list.
			Task.Run(() => provider.Find(parameters, result =>
			{
				lock (found)
				{
					found.Add(result);
				}
			}, cancellation.Token)).ContinueWith(task =>
			{
				// finish runs whether Find succeeded or threw. An error goes to
				// ServiceManager.HandleException, but the results gathered before it are still
				// shown and the task still completes normally.
				Action finish = delegate
				{
					try
					{
						if (task.Exception != null)
						{
							ServiceManager.HandleException(this, task.Exception.InnerException);
						}
						context.SearchProcessing = false;
						searchButton.Enabled = true;
						// Results are ordered case-insensitively by Owner, then schema, then name.
						// For example, db2.dbo.b, DB1.sales.a and db1.dbo.c come out as db1.dbo.c,
						// DB1.sales.a, db2.dbo.b.
						foreach (IFindObjectResult result in found.OrderBy(r => r.Owner, StringComparer.OrdinalIgnoreCase).ThenBy(r => r.Schema, StringComparer.OrdinalIgnoreCase).ThenBy(r => r.Name, StringComparer.OrdinalIgnoreCase))
						{
							model.AddResult(result);
						}
						model.NotifyIfEmpty();
						ShowResults();
						completion.SetResult(null);
					}
					catch (Exception ex)
					{
						// An exception inside finish faults the returned task instead of being
						// thrown on the window's thread.
						completion.SetException(ex);
					}
				};
				// finish is posted to the window's thread while its handle exists. If there is no
				// handle yet, or the window is disposed, finish runs on the continuation's thread
				// instead.
				if (IsHandleCreated && !IsDisposed)
				{
					BeginInvoke(finish);
				}
				else
				{
					finish();
				}
			});
			return completion.Task;
		}

		void ISearchPanel.SetViewModel(SearchResultsViewModel viewModel)
		{
		}

		void ISearchPanel.OnFilterActiveChanged()
		{
			// Rebinding refreshes column visibility, grouping and the status text for the new
			// filter state.
			ShowResults();
		}

		void ISearchPanel.SetRefreshEnabled(bool refreshEnable)
		{
			// The button is enabled when refreshing is allowed or when no search is running. It
			// stays disabled only when both are false.
			searchButton.Enabled = refreshEnable || !context.SearchProcessing;
		}

		private void ShowResults()
		{
			// Columns are regenerated from the items on every call, and those the model does not
			// display are then hidden.
			grid.DataSource = model.Items;
			gridView.PopulateColumns();
			foreach (GridColumn column in gridView.Columns)
			{
				column.Visible = model.IsDisplayedColumn(column.FieldName);
			}
			// Grouping needs the DisplayObjectType column. When that column is missing or the
			// model does not group, the rows stay flat.
			GridColumn typeColumn = gridView.Columns["DisplayObjectType"];
			if (typeColumn != null && model.IsGrouping())
			{
				typeColumn.Group();
			}
			// Shows either the model's empty-content text or the item count formatted into
			// SqlSearchFound.
			statusLabel.Text = model.IsEmptyContent() ? model.GetEmptyContent() : string.Format(CommonServicesSR.SqlSearchFound, model.Items.Count);
		}

		private void ShowDatabaseSelection()
		{
			databasesList.Items.Clear();
			// The selection is read once into a list. Each database is checked when that list
			// contains it, which is a case-sensitive match.
			ICollection<string> selected = databaseSelection.SelectedDatabases().ToList();
			foreach (string database in databaseList.Databases())
			{
				databasesList.Items.Add(database, selected.Contains(database));
			}
		}

		private void FillTypes()
		{
			// Cleared first, so with no connection or no selected mode the type list stays empty.
			typesList.Items.Clear();
			if (Connection == null || modeCombo.SelectedItem == null)
			{
				return;
			}
			IDbObjectFindProvider provider = FindProvider;
			provider.ConnectionSupport = Connection;
			// Every type the provider offers for the mode starts checked, so a fresh search covers
			// all types.
			foreach (string type in provider.GetSearchObjectTypes(ObjectSearchModes.GetProviderMode(SearchMode)))
			{
				typesList.Items.Add(type, true);
			}
		}

		/// <summary>
		/// ItemCheck fires before the box changes, so the new state comes from e.NewValue. The set
		/// ignores case, and the new selection keeps databaseList order: with A, B and C listed and
		/// A selected, checking C selects A, C.
		/// </summary>
		private void OnDatabaseChecked(object sender, ItemCheckEventArgs e)
		{
			var selected = new HashSet<string>(databaseSelection.SelectedDatabases(), StringComparer.OrdinalIgnoreCase);
			string database = (string)databasesList.Items[e.Index];
			if (e.NewValue == CheckState.Checked)
			{
				selected.Add(database);
			}
			else
			{
				selected.Remove(database);
			}
			databaseSelection.SelectDatabases(databaseList.Databases().Where(selected.Contains).ToList());
		}

		/// <summary>
		/// Enter in the text box and the search button both await SearchAsync, and the Enter key
		/// press is suppressed. The mode index is set to 0 before SelectedIndexChanged is hooked,
		/// so building the window does not call FillTypes. The grid is added before the docked top
		/// panel and status label, so their docks are laid out first and the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			var top = new TableLayoutPanel { Dock = DockStyle.Top, Height = 150, ColumnCount = 4 };
			top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
			top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
			top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
			top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			var textPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			searchText.Width = 260;
			searchText.KeyDown += async (sender, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.SuppressKeyPress = true;
					await SearchAsync();
				}
			};
			modeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			modeCombo.Width = 260;
			modeCombo.Items.AddRange(new object[] { ObjectSearchMode.Objects, ObjectSearchMode.Attributes, ObjectSearchMode.Attributes_AbsoluteMatch, ObjectSearchMode.DataSearch });
			modeCombo.Format += (sender, e) => e.Value = GetModeText((ObjectSearchMode)e.ListItem);
			modeCombo.SelectedIndex = 0;
			modeCombo.SelectedIndexChanged += delegate { FillTypes(); };
			searchButton.Text = SqlSearchSR.SearchButton;
			searchButton.Click += async delegate { await SearchAsync(); };
			textPanel.Controls.AddRange(new Control[] { searchText, modeCombo, searchButton });
			databasesList.Dock = DockStyle.Fill;
			databasesList.CheckOnClick = true;
			databasesList.ItemCheck += OnDatabaseChecked;
			typesList.Dock = DockStyle.Fill;
			typesList.CheckOnClick = true;
			var logoPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			pbLogo.Visible = false;
			logoBox.Visible = false;
			logoBox.SizeMode = PictureBoxSizeMode.Zoom;
			logoPanel.Controls.AddRange(new Control[] { pbLogo, logoBox });
			top.Controls.Add(textPanel, 0, 0);
			top.Controls.Add(databasesList, 1, 0);
			top.Controls.Add(typesList, 2, 0);
			top.Controls.Add(logoPanel, 3, 0);
			statusLabel.Dock = DockStyle.Bottom;
			statusLabel.Text = CommonServicesSR.SqlSearchTextBeforeSearch;
			grid.Dock = DockStyle.Fill;
			gridView.OptionsBehavior.Editable = false;
			gridView.DoubleClick += delegate
			{
				// Only a double-click on a row opens it, not one on a column header or below the rows.
				if (gridView.CalcHitInfo(grid.PointToClient(Control.MousePosition)).InRow)
				{
					model.SelectedItem = gridView.GetFocusedRow() as SearchItem;
					model.NavigateToExplorer(null);
				}
			};
			Controls.Add(grid);
			Controls.Add(top);
			Controls.Add(statusLabel);
			Name = "SqlSearchToolWindow";
			Text = CommonServicesSR.SqlSearchCaption;
			ResumeLayout(false);
		}

		/// <summary>
		/// Any mode other than the three named ones, Objects included, gets the Objects text.
		/// </summary>
		private static string GetModeText(ObjectSearchMode mode)
		{
			switch (mode)
			{
				case ObjectSearchMode.Attributes:
					return SqlSearchSR.ModeAttributes;
				case ObjectSearchMode.Attributes_AbsoluteMatch:
					return SqlSearchSR.ModeAttributesAbsoluteMatch;
				case ObjectSearchMode.DataSearch:
					return SqlSearchSR.ModeDataSearch;
				default:
					return SqlSearchSR.ModeObjects;
			}
		}

		/// <summary>
		/// The databases of the window's connection.
		/// </summary>
		private sealed class ConnectionDatabaseInfo : IDatabaseInfo
		{
			private readonly SqlSearchToolWindow window;

			public ConnectionDatabaseInfo(SqlSearchToolWindow window)
			{
				this.window = window;
			}

			/// <summary>
			/// Without a connection there is no current database, so this returns null.
			/// </summary>
			public string CurrentDatabase()
			{
				return window.Connection != null ? window.Connection.Database : null;
			}

			/// <summary>
			/// Without a connection, no database counts as a system database.
			/// </summary>
			public bool IsSystemDatabase(string databaseName)
			{
				return window.Connection != null && window.FindProvider.IsSystemDatabase(databaseName);
			}
		}
	}
}
