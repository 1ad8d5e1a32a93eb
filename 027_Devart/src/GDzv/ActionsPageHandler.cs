using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.Shell;
using Devart.Shell.Controls;
using XmlAction = Devart.SytaTor.SqlServer.Trace.Template.XmlAction;
using Devart.Shell.Wizards;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// Handles page logic for the action list with reading from the secondary connection.
	/// </summary>
	internal class ActionsPageHandler
	{
		private TraceModel presenter;
		private IDataConnectionSupport connectionSupport;

		private BackgroundWorker worker;
		private IWizardActionPage actionsView;
		private IList<MyAction> actions;

		public ActionsPageHandler(TraceModel presenter)
		{
			Argument.VerifyNotNull(presenter, "presenter");

			this.presenter = presenter;

			Actions = new List<MyAction>();

			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += OnWorkerDoWork;
			worker.RunWorkerCompleted += OnWorkerCompleted;
		}

		/// <summary>
		/// Gets or sets the listview binded with actions.
		/// </summary>
		public IWizardActionPage ActionsView
		{
			get { return actionsView; }
			set { actionsView = value; }
		}

		/// <summary>
		/// Gets or ses action collection.
		/// </summary>
		public IList<MyAction> Actions
		{
			get { return actions; }
			private set { actions = value; }
		}

		/// <summary>
		/// Returns <see langword="true"/> if there are already xml events readed from connection; otherwise, <see langword="false"/>.
		/// </summary>
		public bool AreActionsLoaded()
		{
			// Loaded means non-empty and read through the connection the presenter currently
			// returns; a changed connection counts as not loaded.
			return Actions.Count > 0 && presenter.Connection == connectionSupport;
		}

		/// <summary>
		/// Updates actions list with actions from the server. 
		/// </summary>
		public void UpdateActions()
		{
			// While a load is running, a second call returns without queuing another one; the
			// running load finishes and reports readiness.
			if (NeedsReload())
			{
				if (worker.IsBusy)
					return;

				ActionsView.BeginWait();
				// Paging is held off with false until the worker completes, and the completion
				// handler passes true only on success.
				presenter.SetNextEnabled(false);
				worker.RunWorkerAsync();
				return;
			}

			presenter.SetNextEnabled(true);
			ActionsView.OnReady();
		}

		/// <summary>
		/// Returns <see langword="true"/> if there are no actions readed from connection; otherwise, <see langword="false"/>.
		/// </summary>
		public bool NeedsReload()
		{
			// The opposite of AreActionsLoaded: reload when the connection changed or nothing has
			// been read yet.
			return presenter.Connection != connectionSupport || Actions.Count == 0;
		}

		/// <summary>
		/// Returns <see langword="true"/> if presenter allows to move to the next page; otherwise, <see langword="false"/>.
		/// </summary>
		public bool CanMoveNext()
		{
			if (!presenter.Engine.HasPageView("Actions"))
				return false;

			if (worker.IsBusy)
				return false;

			// Moving on also needs the load to be finished and at least one checked action.
			return Actions.Any(a => a.Checked);
		}

		/// <summary>
		/// Stops background process
		/// </summary>
		public void CancelLoading()
		{
			if (worker.IsBusy)
				worker.CancelAsync();
		}

		/// <summary>
		/// Allows access to background thread state.
		/// </summary>
		public bool IsBusy()
		{
			return worker.IsBusy;
		}

		/// <summary>
		/// Unchecks all actions.
		/// </summary>
		public void UncheckAll()
		{
			var actions = Actions;

			for (int i = 0; i < actions.Count; i++)
			{
				if (actions[i].Checked)
					actions[i].Checked = false;
			}
		}

		/// <summary>
		/// Looks for a session action that matches passed action.
		/// </summary>
		/// <param name="action">An action to look for.</param>
		/// <returns>The session action corresponding to passed one; or <see langword="null"/>if it's absent.</returns>
		public MyAction FindAction(XmlAction action)
		{
			// Returns the first match in name order, or null when no action matches.
			return Actions.FirstOrDefault(b => b.MatchesXmlAction(action));
		}

		/// <summary>
		/// Shared code for property events analyzer to update actions list.
		/// </summary>
		internal void UpdateCheckedActions()
		{
			// Both branches clear the checks before applying a template, so choices made earlier
			// are replaced, not merged. Template actions with no matching server action are
			// skipped.
			if (presenter.UseTemplate)
			{
				// Profile events - do uncheck all and check the events corresponding to the new template.

				UncheckAll();
				foreach (var action in ((ProfilerTemplate)presenter.Properties.GetTemplate()).Session.Actions)
				{
					var myEvent = FindAction(action);
					if (myEvent != null)
						myEvent.Checked = true;
				}
			}
			else
			{
				// Trace events - uncheck all and check the events of the current template, if there is one.

				var template = presenter.Properties.GetSessionTemplate();
				// With no current template the existing checks are kept unchanged.
				if (template != null)
				{
					UncheckAll();
					foreach (var action in template.Session.Actions)
					{
						var myEvent = FindAction(action);
						if (myEvent != null)
							myEvent.Checked = true;
					}
				}
			}
		}

		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled load or a true Hsdv result returns before EndWait, so the wait state is
			// left as it is.
			if (e.Cancelled || presenter.IsClosing)
				return;

			ActionsView.EndWait();

			if (e.Error == null)
			{
				presenter.SetNextEnabled(true);
				ActionsView.OnReady();
			}
			else
			{
				// On failure Tsdb stays false, so the page cannot move on until a reload succeeds.
				presenter.ShowError(ActionsView, e.Error);
			}
		}

		/// <summary>
		/// Runs on the worker thread and rebuilds Actions in place, so the list is empty while it
		/// is being read.
		/// </summary>
		private void LoadActions(IDataConnectionSupport connectionSupport)
		{
			Argument.VerifyNotNull(connectionSupport, "connectionSupport");

			// Stored first, so a failure while reading still marks this connection as the one read
			// and a later NeedsReload depends only on the list count.
			this.connectionSupport = connectionSupport;
			// Saves current checked state.
			var checkedActions = Actions.Where(t => t.Checked).ToArray();

			Actions.Clear();

			var readActions = new ExtendedEventsHelper(connectionSupport);

			if (!connectionSupport.IsOpen)
				connectionSupport.Open();

			foreach (var action in readActions.GetActions().OrderBy(v => v.Name))
			{
				Actions.Add(new MyAction(action, presenter.Environment));
			}


			// No report is built when there is no template or when Fs3j returns 1; the null
			// builder then skips every warning through the ?. calls.
			StringBuilder sb = presenter.Properties.GetTemplate() == null || presenter.Properties.GetTemplate().GetServerVersion() == 1 ? null : new StringBuilder();
			// Restores checked state.
			foreach (MyAction action in checkedActions)
			{
				// Old and new objects differ, so matching goes through EventAction equality rather than
				// reference identity.
				var checkedAction = Actions.FirstOrDefault(v => v.MatchesAction((EventAction)action));
				if (checkedAction == null)
				{
					sb?.AppendLine("The " + ((EventAction)action).GetFullName() + " action not found.");
					continue;
				}

				checkedAction.Checked = true;
			}

			// The warning appears only when at least one earlier choice was not found among the
			// newly read actions.
			if (sb?.Length > 0)
				ServiceManager.Messages.ShowWarning(presenter.Engine.Window, sb.ToString());
		}

		private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			LoadActions(presenter.Connection);
			// Cancellation is only checked after the load has run completely, so CancelAsync does
			// not stop reading early; it only makes the completion handler skip its work.
			e.Cancel = ((BackgroundWorker)sender).CancellationPending;
		}

		/// <summary>
		/// Gets the view told when the actions are loaded.
		/// </summary>
		public IWizardActionPage View => ActionsView;

		/// <summary>
		/// Makes the view the one told when the actions are loaded; with none, the Actions page
		/// takes the part when it is made.
		/// </summary>
		public void AddObserver(IWizardActionPage observer)
		{
			ActionsView = observer;
		}

		/// <summary>
		/// Whether the actions must be read from the server.
		/// </summary>
		public bool HasActionsColumns() => NeedsReload();

		/// <summary>
		/// Loads the actions (a chosen template's actions are ticked when the model applies it).
		/// </summary>
		public void TryApplyActionsFromXmlTemplate() => UpdateActions();
	}
}
