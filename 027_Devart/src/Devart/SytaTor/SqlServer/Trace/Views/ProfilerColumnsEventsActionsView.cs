/*
 * Drives a wizard page that opens the server connection if needed, then loads the events, actions,
 * filters and columns pages one after another through the trace model's presenters. OnEnter
 * decides which stages are pending and starts loading events. Each later OnReady call finishes the
 * stage in progress and starts the next pending one. A pair of flags per stage carries this
 * progress between calls. The busy flag and the model's step-forward switch stay set until the
 * last stage ends, and waiting state is forwarded to the wrapped view.
 */
using GDzv;
using System;
using System.Windows.Forms;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
using Devart.Shell;

namespace Devart.SytaTor.SqlServer.Trace.Views
{
	internal class ProfilerColumnsEventsActionsView : IWizardActionPage, IWaitable
	{
		private TraceModel wizardPresenter;

		private IWizardActionPage view;

		private IWizardActionPage eventsColumns;

		private IWizardActionPage actionsColumns;

		private IWizardActionPage filtersColumns;

		private IWizardActionPage allColumns;

		/// <summary>
		/// The has... fields mark a stage that has been started and must be finished on the next
		/// OnReady call; the create... fields mark a stage still waiting to be started.
		/// </summary>
		private bool hasEvents;

		private bool hasActions;

		private bool hasFilters;

		private bool hasAllColumns;

		private bool createActionsView;

		private bool createFiltersView;

		private bool createAllColumnsView;

		/// <summary>
		/// True from the start of a connection attempt or load sequence until it finishes or fails.
		/// </summary>
		private bool isConnectionOpen;

		public ProfilerColumnsEventsActionsView(IWizardActionPage view, TraceModel wizardPresenter)
		{
			Argument.VerifyNotNull(view, "view");
			this.view = view;
			this.wizardPresenter = wizardPresenter;
		}

		TraceModel IWizardActionPage.TraceModel
		{
			set
			{
				Argument.VerifyNotNull(value, "value");
				this.wizardPresenter = value;
			}
		}

		public bool IsWaiting
		{
			get
			{
				return this.view.IsWaiting;
			}
		}

		public bool IsConnectionOpen()
		{
			return this.isConnectionOpen;
		}

		private void SetIsConnectionOpen(bool value)
		{
			this.isConnectionOpen = value;
		}

		public void BeginWait()
		{
			this.view.BeginWait();
		}

		public void EndWait()
		{
			this.view.EndWait();
		}

		/// <summary>
		/// An already open connection skips straight to OnEnter. Otherwise the next step is
		/// disabled while OpenAsync runs, and any exception is caught and handed to OpenConnection
		/// instead of escaping this async void method.
		/// </summary>
		public async void SwitchToAllProfilerObjects()
		{
			if (this.wizardPresenter.Connection.IsOpen)
			{
				((IWizardActionPage)this).OnEnter();
				return;
			}
			this.wizardPresenter.SetCanMoveToNextStep(false);
			this.SetIsConnectionOpen(true);
			Exception error = null;
			try
			{
				await this.wizardPresenter.Connection.OpenAsync();
			}
			catch (Exception ex)
			{
				error = ex;
			}
			this.OpenConnection(error);
		}

		/// <summary>
		/// Stops if the model or the view control has been disposed, since BeginInvoke on a
		/// disposed control would fail; otherwise the follow-up is queued to the control's thread.
		/// </summary>
		private void OpenConnection(Exception error)
		{
			if (this.wizardPresenter.IsDisposed)
			{
				return;
			}
			this.view.EndWait();
			ContainerControl containerControl = (ContainerControl)this.view;
			if (containerControl.IsDisposed)
			{
				return;
			}
			if (error == null)
			{
				containerControl.BeginInvoke(new Action(() =>
				{
					// After a successful open, loading goes on only if the profile settings are
					// valid; otherwise the busy flag is cleared and an error is reported for the
					// current view.
					if (this.wizardPresenter.ProfileSettings.IsValid())
					{
						((IWizardActionPage)this).OnEnter();
						return;
					}
					this.SetIsConnectionOpen(false);
					this.wizardPresenter.CommandError(this.wizardPresenter.CurrentView, error);
				}));
				return;
			}
			containerControl.BeginInvoke(new Action(() =>
			{
				// On failure, finishing is disabled, the current view stops waiting, moving to the
				// next step is allowed again, and the exception is reported.
				this.wizardPresenter.SetCanFinish(false);
				IWizardActionPage currentView = this.wizardPresenter.CurrentView;
				currentView.EndWait();
				this.wizardPresenter.SetCanMoveToNextStep(true);
				this.SetIsConnectionOpen(false);
				this.wizardPresenter.CommandError(currentView, error);
			}));
		}

		/// <summary>
		/// CanExecuteWizard selects the test for pending stages: ExecuteWizardView counts the
		/// presenters' collections, and CreateView asks their Has... methods. Both then follow the
		/// same steps.
		/// </summary>
		void IWizardActionPage.OnEnter()
		{
			if (this.wizardPresenter.CanExecuteWizard())
			{
				this.ExecuteWizardView();
				return;
			}
			this.CreateView();
		}

		private void CreateView()
		{
			if (this.wizardPresenter.EventsPresenter.HasEvents())
			{
				// Stepping forward stays disabled until the final OnReady stage turns it back on.
				// This page becomes an observer of each presenter that has content, and that stage
				// is marked pending; events always load first.
				this.BeginWaitForView(this.view);
				this.wizardPresenter.SetCanMoveStepsForward(false);
				this.SetIsConnectionOpen(true);
				this.eventsColumns = this.wizardPresenter.EventsPresenter.View;
				this.wizardPresenter.EventsPresenter.AddObserver(this);
				if (this.wizardPresenter.ActionsPresenter.HasActionsColumns())
				{
					this.createActionsView = true;
					this.actionsColumns = this.wizardPresenter.ActionsPresenter.View;
					this.wizardPresenter.ActionsPresenter.AddObserver(this);
				}
				if (this.wizardPresenter.FiltersPresenter.HasFilters())
				{
					this.createFiltersView = true;
					this.filtersColumns = this.wizardPresenter.FiltersPresenter.View;
					this.wizardPresenter.FiltersPresenter.AddObserver(this);
				}
				if (this.wizardPresenter.ColumnsPresenter.HasDataColumns())
				{
					this.createAllColumnsView = true;
					this.allColumns = this.wizardPresenter.ColumnsPresenter.View;
					this.wizardPresenter.ColumnsPresenter.AddObserver(this);
				}
				this.hasEvents = true;
				this.BeginWaitForView(this.eventsColumns);
				this.wizardPresenter.EventsPresenter.Load();
				return;
			}
			// With no events, nothing is loaded: the current view is made ready, or re-entered if
			// it is another page, and the page is entered at once.
			IWizardActionPage view = this.wizardPresenter.CurrentView;
			if (view != null)
			{
				if (view == this.view)
				{
					this.view.OnReady();
				}
				else
				{
					view.EndWait();
					view.OnEnter();
				}
			}
			this.SetIsConnectionOpen(false);
			this.wizardPresenter.OnEnterPage();
		}

		private void ExecuteWizardView()
		{
			if (this.wizardPresenter.EventsPresenter.Events.Count > 0)
			{
				this.BeginWaitForView(this.view);
				this.wizardPresenter.SetCanMoveStepsForward(false);
				this.SetIsConnectionOpen(true);
				this.eventsColumns = this.wizardPresenter.EventsPresenter.View;
				this.wizardPresenter.EventsPresenter.AddObserver(this);
				if (this.wizardPresenter.ActionsPresenter.Actions.Count > 0)
				{
					this.createActionsView = true;
					this.actionsColumns = this.wizardPresenter.ActionsPresenter.View;
					this.wizardPresenter.ActionsPresenter.AddObserver(this);
				}
				if (this.wizardPresenter.FiltersPresenter.Filters.Count > 0)
				{
					this.createFiltersView = true;
					this.filtersColumns = this.wizardPresenter.FiltersPresenter.View;
					this.wizardPresenter.FiltersPresenter.AddObserver(this);
				}
				if (this.wizardPresenter.ColumnsPresenter.CustomColumns.Count > 0 || this.wizardPresenter.ColumnsPresenter.TraceColumns.Count > 0)
				{
					this.createAllColumnsView = true;
					this.allColumns = this.wizardPresenter.ColumnsPresenter.View;
					this.wizardPresenter.ColumnsPresenter.AddObserver(this);
				}
				this.hasEvents = true;
				this.BeginWaitForView(this.eventsColumns);
				this.wizardPresenter.EventsPresenter.Load();
				return;
			}
			IWizardActionPage view = this.wizardPresenter.CurrentView;
			if (view != null)
			{
				if (view == this.view)
				{
					this.view.OnReady();
				}
				else
				{
					view.EndWait();
					view.OnEnter();
				}
			}
			this.SetIsConnectionOpen(false);
			this.wizardPresenter.OnEnterPage();
		}

		void IWizardActionPage.OnLeave()
		{
		}

		/// <summary>
		/// Each call advances one stage. A started stage is finished by giving its view to the
		/// presenter as observer and making that view ready. A pending stage is started, and the
		/// method returns to wait for the next call. For example, with events and filters only, the
		/// first call finishes events and starts filters; the second finishes filters and, with
		/// nothing left, runs the final cleanup.
		/// </summary>
		void IWizardActionPage.OnReady()
		{
			if (this.wizardPresenter.IsDisposed)
			{
				return;
			}
			if (this.hasEvents)
			{
				this.hasEvents = false;
				if (this.eventsColumns == null)
				{
					// When no view was captured, the page is looked up by its template name; a
					// null result skips the EndWait and OnReady calls.
					this.eventsColumns = this.wizardPresenter.PageViews.GetTemplateView("Events");
				}
				this.wizardPresenter.EventsPresenter.AddObserver(this.eventsColumns);
				this.wizardPresenter.EventsPresenter.Refresh();
				if (this.eventsColumns != null)
				{
					this.eventsColumns.EndWait();
					this.eventsColumns.OnReady();
				}
			}
			if (this.hasActions)
			{
				this.hasActions = false;
				if (this.actionsColumns == null)
				{
					this.actionsColumns = this.wizardPresenter.PageViews.GetTemplateView("Actions");
				}
				this.wizardPresenter.ActionsPresenter.AddObserver(this.actionsColumns);
				if (this.actionsColumns != null)
				{
					this.actionsColumns.EndWait();
					this.actionsColumns.OnReady();
				}
			}
			else if (this.createActionsView)
			{
				this.createActionsView = false;
				this.hasActions = true;
				this.BeginWaitForView(this.actionsColumns);
				this.wizardPresenter.ActionsPresenter.TryApplyActionsFromXmlTemplate();
				return;
			}
			if (this.hasFilters)
			{
				this.hasFilters = false;
				if (this.filtersColumns == null)
				{
					this.filtersColumns = this.wizardPresenter.PageViews.GetTemplateView("Filters");
				}
				this.wizardPresenter.FiltersPresenter.AddObserver(this.filtersColumns);
				if (this.filtersColumns != null)
				{
					this.filtersColumns.EndWait();
					this.filtersColumns.OnReady();
				}
			}
			else if (this.createFiltersView)
			{
				this.createFiltersView = false;
				this.hasFilters = true;
				this.BeginWaitForView(this.filtersColumns);
				this.wizardPresenter.FiltersPresenter.TryApplyFiltersFromXmlTemplate();
				return;
			}
			if (this.hasAllColumns)
			{
				this.hasAllColumns = false;
				if (this.allColumns == null)
				{
					this.allColumns = this.wizardPresenter.PageViews.GetTemplateView("Columns");
				}
				this.wizardPresenter.ColumnsPresenter.AddObserver(this.allColumns);
				// The columns view must be a ColumnsView for the visible columns update to
				// succeed.
				if (this.allColumns != null)
				{
					this.allColumns.EndWait();
					this.allColumns.OnReady();
					((ColumnsView)this.allColumns).UpdateVisibleColumns();
				}
			}
			else if (this.createAllColumnsView)
			{
				this.createAllColumnsView = false;
				this.hasAllColumns = true;
				this.BeginWaitForView(this.allColumns);
				this.wizardPresenter.ColumnsPresenter.CheckColumns();
				return;
			}
			// All stages are done, so view references and pending flags are cleared for a fresh
			// start on the next entry. Then waiting ends and stepping forward is allowed again.
			this.eventsColumns = null;
			this.actionsColumns = null;
			this.filtersColumns = null;
			this.allColumns = null;
			this.createActionsView = false;
			this.createFiltersView = false;
			this.createAllColumnsView = false;
			this.view.EndWait();
			if (this.wizardPresenter.CurrentView == this.view)
			{
				this.view.OnReady();
			}
			this.SetIsConnectionOpen(false);
			this.wizardPresenter.SetCanMoveStepsForward(true);
			this.wizardPresenter.OnEnterPage();
		}

		/// <summary>
		/// Accepts null, since a stage's view may not have been captured.
		/// </summary>
		private void BeginWaitForView(IWizardActionPage view)
		{
			if (view != null)
			{
				view.BeginWait();
			}
		}
	}
}
