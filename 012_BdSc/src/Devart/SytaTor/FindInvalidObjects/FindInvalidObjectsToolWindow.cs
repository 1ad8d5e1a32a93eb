/*
 * Hosts the Find Invalid Objects window for one provider. FillLists fills the database and type
 * lists from the connection. AnalyzeAsync starts the provider's strategy on a worker thread with a
 * WindowProgress, which forwards progress to OnProgress and collects found objects under a lock.
 * When the worker ends, the objects go into a fresh result view model on the window's thread, the
 * grid is set up, and the buttons are refreshed. The fix buttons send the distinct objects of the
 * checked rows to the provider's IFixScriptGenerator, and a double-click opens a row's source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using DevExpress.XtraGrid;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// The Find Invalid Objects window of a provider: the databases and object types to check,
	/// Analyze (runs the provider's strategy with progress), the results grid (a row per error,
	/// grouped by database), the fix scripts for the checked rows and navigation to a row's object
	/// (double-click opens its source at the error).
	/// </summary>
	public class FindInvalidObjectsToolWindow : UserControl
	{
		private readonly Guid providerId;
		private readonly IIocContainer container;
		private readonly CheckedListBox databasesList = new CheckedListBox();
		private readonly CheckedListBox typesList = new CheckedListBox();
		private readonly Button analyzeButton = new Button();
		private readonly Button cancelButton = new Button();
		private readonly Button alterToClipboardButton = new Button();
		private readonly Button alterToDocumentButton = new Button();
		private readonly Button dropToClipboardButton = new Button();
		private readonly Button dropToDocumentButton = new Button();
		private readonly ProgressBar progressBar = new ProgressBar();
		private readonly Label statusLabel = new Label();
		private readonly GridControl grid = new GridControl();
		private readonly CheckColumnGridView gridView;
		/// <summary>
		/// Replaced at the start of each analysis, so rows from an earlier run are dropped.
		/// </summary>
		private IInvalidObjectResultViewModel results;
		private IDataConnectionSupport connection;
		/// <summary>
		/// Null before the first analysis and replaced on each run. Cancel signals the latest one.
		/// </summary>
		private CancellationTokenSource cancellation;

		public FindInvalidObjectsToolWindow(Guid providerId)
		{
			this.providerId = providerId;
			container = ServiceManager.GetContainer(providerId);
			gridView = new CheckColumnGridView(grid);
			grid.MainView = gridView;
			InitializeComponent();
			gridView.DoubleClick += OnGridDoubleClick;
		}

		/// <summary>
		/// The connection whose databases are checked; the default connection of the provider until
		/// one is set.
		/// </summary>
		public IDataConnectionSupport Connection
		{
			get
			{
				// Only a non-null connection is cached, so when there is no default connection the
				// lookup is retried on the next read.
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
				// Setting a connection refills both lists at once, which drops the user's checks.
				FillLists();
			}
		}

		/// <summary>
		/// The results of the last analysis.
		/// </summary>
		public IInvalidObjectResultViewModel Results
		{
			get { return results; }
		}

		public CheckColumnGridView GridView
		{
			get { return gridView; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FillLists();
		}

		/// <summary>
		/// Lists the databases of the connection (the connection's own checked) and the object
		/// types (all checked).
		/// </summary>
		public void FillLists()
		{
			IFindInvalidObjectConnectionProvider provider = container.Resolve<IFindInvalidObjectConnectionProvider>();
			databasesList.Items.Clear();
			typesList.Items.Clear();
			IDataConnectionSupport current = Connection;
			if (current != null)
			{
				IEnumerable<string> databases = provider.GetDatabases(current) ?? Enumerable.Empty<string>();
				foreach (string database in databases)
				{
					// Only the database whose name matches the connection's own database, ignoring
					// case, starts checked.
					databasesList.Items.Add(database, string.Equals(database, current.Database, StringComparison.OrdinalIgnoreCase));
				}
			}
			foreach (string type in provider.GetObjectTypes())
			{
				typesList.Items.Add(type, true);
			}
			UpdateButtons();
		}

		/// <summary>
		/// Checks the named databases only.
		/// </summary>
		public void SetCheckedDatabases(IEnumerable<string> databases)
		{
			// Matching ignores case, and names that are not in the list are ignored.
			var names = new HashSet<string>(databases, StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < databasesList.Items.Count; i++)
			{
				databasesList.SetItemChecked(i, names.Contains((string)databasesList.Items[i]));
			}
			UpdateButtons();
		}

		/// <summary>
		/// Runs the analysis on the checked databases and types in the background; the grid is set
		/// up (grouped by database) on the window's thread when it ends, which completes the task.
		/// </summary>
		public Task AnalyzeAsync()
		{
			IDataConnectionSupport current = Connection;
			if (current == null)
			{
				// Without a connection the call does nothing and returns a completed task.
				return Task.FromResult<object>(null);
			}
			// The checked items are read here, on the calling thread, so later changes to the
			// checks do not affect this run.
			var parameters = new FindInvalidObjectParameters(current, databasesList.CheckedItems.Cast<string>().ToList(), typesList.CheckedItems.Cast<string>().ToList());
			results = container.Resolve<IInvalidObjectResultViewModel>();
			cancellation = new CancellationTokenSource();
			var progress = new WindowProgress(this, cancellation.Token);
			var cache = new TextCache();
			IFindInvalidObjectStrategy strategy = container.Resolve<IFindInvalidObjectStrategy>();
			SetRunning(true);
			var completion = new TaskCompletionSource<object>();
			// The continuation runs whether the search finished, failed or was cancelled. The
			// objects found so far are always shown.
			Task.Run(() => strategy.Find(container, progress, parameters, cache)).ContinueWith(task =>
			{
				Action finish = delegate
				{
					try
					{
						// A cancellation is not reported. Any other failure goes to the shell's
						// exception handler.
						if (task.Exception != null && !(task.Exception.InnerException is OperationCanceledException))
						{
							ServiceManager.HandleException(this, task.Exception.InnerException);
						}
						// SetRunning re-enables Analyze, so it runs before UpdateButtons, which
						// disables it again if no database or type is checked.
						SetRunning(false);
						foreach (InvalidObjectModel found in progress.Found)
						{
							results.AddResult(found);
						}
						results.SetupGridView(gridView);
						statusLabel.Text = string.Format("{0} row(s)", results.Items.Count);
						UpdateButtons();
						completion.SetResult(null);
					}
					catch (Exception ex)
					{
						// The returned task faults when setting up the results throws, instead of
						// the error being lost on the window's thread.
						completion.SetException(ex);
					}
				};
				// BeginInvoke needs a live handle. Without one, the finish step runs on the
				// continuation's thread.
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

		/// <summary>
		/// The objects of the checked rows, each once, in row order.
		/// </summary>
		public IList<InvalidObjectModel> GetCheckedObjects()
		{
			// Distinct is needed because several rows, one per error, can share one object.
			return gridView.GetCheckedRows().OfType<ResultViewModelItem>().Select(i => i.Model).Distinct().ToList();
		}

		/// <summary>
		/// Opens the source of the row's object in a new document of its database, the caret at the
		/// row's error.
		/// </summary>
		public async Task NavigateTo(ResultViewModelItem item)
		{
			// Navigation is skipped when the provider registers no document service.
			IOpenDocumentProvider documents = container.IsRegistered<IOpenDocumentProvider>() ? container.Resolve<IOpenDocumentProvider>() : null;
			if (documents == null || item == null || Connection == null)
			{
				return;
			}
			IDocument document = await documents.OpenSqlDocumentAsync(item.Model.SourceText, Connection.DataConnectionModel, item.Model.FullNameParts["database"]);
			TextBoxBase editor = document as TextBoxBase;
			if (editor != null && !item.Error.Position.IsEmpty)
			{
				// Position is read as a zero-based line (Y) and column (X). For example, Y=2 and
				// X=4 puts the caret 4 characters into the third line. The caret moves only when
				// the document is a TextBoxBase.
				editor.Select(editor.GetFirstCharIndexFromLine(item.Error.Position.Start.Y) + item.Error.Position.Start.X, 0);
			}
		}

		private async void OnGridDoubleClick(object sender, EventArgs e)
		{
			// A focused row that is not a result item arrives as null, and NavigateTo ignores it.
			await NavigateTo(gridView.GetFocusedRow() as ResultViewModelItem);
		}

		private void OnFix(Action<IFixScriptGenerator, IDataConnectionSupport, IEnumerable<InvalidObjectModel>> action)
		{
			IList<InvalidObjectModel> objects = GetCheckedObjects();
			// With no checked rows or no connection, no script is made.
			if (objects.Count == 0 || Connection == null)
			{
				return;
			}
			action(container.Resolve<IFixScriptGenerator>(), Connection, objects);
		}

		private void SetRunning(bool running)
		{
			if (InvokeRequired)
			{
				// Invoke waits until the UI thread has applied the state, so the worker is not
				// ahead of it.
				Invoke(new Action<bool>(SetRunning), running);
				return;
			}
			analyzeButton.Enabled = !running;
			cancelButton.Enabled = running;
			// Resetting to 0 clears the previous run. Setting the maximum marks the run as
			// finished.
			progressBar.Value = running ? 0 : progressBar.Maximum;
		}

		private void UpdateButtons()
		{
			bool hasRows = results != null && results.Items.Count > 0;
			// Analyze needs at least one checked database and one checked type.
			analyzeButton.Enabled = databasesList.CheckedItems.Count > 0 && typesList.CheckedItems.Count > 0;
			alterToClipboardButton.Enabled = alterToDocumentButton.Enabled = dropToClipboardButton.Enabled = dropToDocumentButton.Enabled = hasRows;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			var options = new TableLayoutPanel { Dock = DockStyle.Top, Height = 140, ColumnCount = 4 };
			options.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			options.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			options.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			options.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			databasesList.Dock = DockStyle.Fill;
			databasesList.CheckOnClick = true;
			databasesList.ItemCheck += delegate { BeginInvokeIfCreated(UpdateButtons); };
			typesList.Dock = DockStyle.Fill;
			typesList.CheckOnClick = true;
			typesList.ItemCheck += delegate { BeginInvokeIfCreated(UpdateButtons); };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			var fixButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			analyzeButton.Text = "Analyze";
			analyzeButton.Click += async delegate { await AnalyzeAsync(); };
			cancelButton.Text = "Cancel";
			cancelButton.Enabled = false;
			cancelButton.Click += delegate { cancellation?.Cancel(); };
			alterToDocumentButton.Text = "Fix in New Document";
			alterToDocumentButton.AutoSize = true;
			alterToDocumentButton.Click += delegate { OnFix((g, c, o) => g.AlterScriptToNewDocument(c, o)); };
			alterToClipboardButton.Text = "Fix to Clipboard";
			alterToClipboardButton.AutoSize = true;
			alterToClipboardButton.Click += delegate { OnFix((g, c, o) => g.AlterScriptToClipboard(c, o)); };
			dropToDocumentButton.Text = "Drop in New Document";
			dropToDocumentButton.AutoSize = true;
			dropToDocumentButton.Click += delegate { OnFix((g, c, o) => g.DropScriptToNewDocument(c, o)); };
			dropToClipboardButton.Text = "Drop to Clipboard";
			dropToClipboardButton.AutoSize = true;
			dropToClipboardButton.Click += delegate { OnFix((g, c, o) => g.DropScriptToClipboard(c, o)); };
			buttons.Controls.AddRange(new Control[] { analyzeButton, cancelButton });
			fixButtons.Controls.AddRange(new Control[] { alterToDocumentButton, alterToClipboardButton, dropToDocumentButton, dropToClipboardButton });
			options.Controls.Add(databasesList, 0, 0);
			options.Controls.Add(typesList, 1, 0);
			options.Controls.Add(buttons, 2, 0);
			options.Controls.Add(fixButtons, 3, 0);
			progressBar.Dock = DockStyle.Top;
			statusLabel.Dock = DockStyle.Bottom;
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);
			Controls.Add(progressBar);
			Controls.Add(options);
			Controls.Add(statusLabel);
			Name = "FindInvalidObjectsToolWindow";
			Text = FindInvalidObjectsSR.FindInvalidObjectsToolWindow;
			ResumeLayout(false);
		}

		private void BeginInvokeIfCreated(Action action)
		{
			if (IsHandleCreated)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		private void OnProgress(int value, string message)
		{
			if (IsDisposed)
			{
				return;
			}
			// BeginInvoke does not wait, so the worker thread is not blocked by UI updates.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<int, string>(OnProgress), value, message);
				return;
			}
			// The value is clamped to the bar's range. For example, 150 with the default range
			// 0–100 shows 100.
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
			// A null message keeps the current status text.
			if (message != null)
			{
				statusLabel.Text = message;
			}
		}

		/// <summary>
		/// Shows the search's steps and percentage in the window and collects the objects found
		/// (each once, in the order found).
		/// </summary>
		private sealed class WindowProgress : IFindInvalidObjectProgress
		{
			private readonly FindInvalidObjectsToolWindow window;
			private readonly CancellationToken cancellationToken;
			/// <summary>
			/// The search posts to this list from its worker thread while the UI may read it, so
			/// every access takes the lock.
			/// </summary>
			private readonly List<InvalidObjectModel> found = new List<InvalidObjectModel>();
			private int currentValue;

			public WindowProgress(FindInvalidObjectsToolWindow window, CancellationToken cancellationToken)
			{
				this.window = window;
				this.cancellationToken = cancellationToken;
			}

			public IList<InvalidObjectModel> Found
			{
				get
				{
					lock (found)
					{
						// Returns a copy, so callers can enumerate it while the search keeps
						// adding.
						return found.ToList();
					}
				}
			}

			public CancellationToken CancellationToken
			{
				get { return cancellationToken; }
			}

			public int CurrentValue
			{
				get { return currentValue; }
				set
				{
					currentValue = value;
					window.OnProgress(value, null);
				}
			}

			/// <summary>
			/// Neither MaxValue nor StartValue affects the bar. Values go to OnProgress as they
			/// are, so the bar assumes a 0–100 scale.
			/// </summary>
			public int MaxValue { get; set; } = 100;

			public int StartValue { get; set; }

			public void StartProgress(string text)
			{
				window.OnProgress(0, text);
			}

			public void FinishProgress()
			{
				window.OnProgress(100, null);
			}

			public void SetMessage(string message)
			{
				window.OnProgress(currentValue, message);
			}

			public void SetMessage(Exception exception)
			{
				// Errors are only shown as status text. Unlike the console progress, they are not
				// collected.
				window.OnProgress(currentValue, exception.Message);
			}

			public void SetMessage(string step, InvalidObjectModel invalidObject)
			{
				lock (found)
				{
					if (!found.Contains(invalidObject))
					{
						found.Add(invalidObject);
					}
				}
			}
		}
	}
}
