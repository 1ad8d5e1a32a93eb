/*
 * Drives the wizard's event-selection page: reads the server's events on a BackgroundWorker into
 * one shared list of EventsListItem rows, keeps the user's ticks across reloads, and turns Next on
 * or off by whether any row is ticked. The page view must be set through SetBrowser, AddObserver
 * or TraceModel before RefreshEvents runs, since loading calls BeginWait, EndWait and OnReady on
 * it. A load records its connection, and events are read again only when the model's connection
 * changes or the last load failed or gave no rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
    sealed class EventsPresenter : INotifyPropertyChanged
    {
        readonly TraceModel presenter;
        /// <summary>
        /// Connection of the latest load, compared by reference with the model's current connection
        /// to decide whether the list is stale.
        /// </summary>
        IDataConnectionSupport connectionSupport;
        readonly BackgroundWorker worker;
        bool showOnlyCheckedEvents;
        /// <summary>
        /// Read from the session template on a connection change; when null or reporting server
        /// version 1, GetEvents collects no missing-event warnings.
        /// </summary>
        MobileProfilerTemplate eventGroup;
        bool dataObtained;
        PropertyChangedEventHandler propertyChanged;
        IWizardActionPage loadingPage;
        IList<EventsListItem> events;
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }
        #endregion

        #region Public Members
        public EventsPresenter(TraceModel presenter)
        {
            Argument.VerifyNotNull(presenter, "presenter");
            this.presenter = presenter;
            // This list instance is kept for the presenter's lifetime; reloads clear and refill it
            // rather than replace it.
            this.Events = new List<EventsListItem>();
            this.worker = new BackgroundWorker() { WorkerSupportsCancellation = true };
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            this.dataObtained = false;
        }

        public IWizardActionPage GetBrowser()
        {
            return this.loadingPage;
        }

        public void SetBrowser(IWizardActionPage browserElement)
        {
            this.loadingPage = browserElement;
        }

        public IList<EventsListItem> Events
        {
            get { return this.events; }
            private set { this.events = value; }
        }

        public bool AreChecked()
        {
            return this.Events.Any(e => e.Checked);
        }
        public bool IsCatalogPageEnabled()
        {
            // All three must hold: a load that finished without error, at least one row, and the
            // same connection object as that load.
            return this.dataObtained && this.Events.Count > 0 && (this.presenter.Connection == this.connectionSupport);
        }
        public bool ShowOnlyCheckedEvents
        {
            get
            {
                return this.showOnlyCheckedEvents;
            }
            set
            {
                if (this.showOnlyCheckedEvents != value)
                {
                    this.showOnlyCheckedEvents = value;
                    this.OnPropertyChanged("ShowOnlyCheckedEvents");
                }
                else
                {
                    this.showOnlyCheckedEvents = value;
                }
            }
        }

        /// <summary>
        /// On a connection change this also reloads eventGroup, before RefreshEvents starts the
        /// worker that reads it. With the same connection, data is needed only if the last load
        /// failed or gave no rows.
        /// </summary>
        public bool ShouldObtainData()
        {
            if (this.presenter.Connection != this.connectionSupport)
            {
                this.eventGroup = this.presenter.SessionTemplate?.GetMobileProfilerTemplate();
                return true;
            }
            return !this.IsCatalogPageEnabled();
        }

        public bool IsRefreshAvailable()
        {
            // Needs an Events page view, and either a load in progress or at least one ticked row.
            return this.presenter.Engine.HasPageView("Events") && (this.worker.IsBusy || this.AreChecked());
        }

        /// <summary>
        /// A request made while the worker is busy is dropped, not queued. Next stays disabled
        /// until the load completes; when no load is needed the view is told at once through
        /// EventsLoaded.
        /// </summary>
        public void RefreshEvents()
        {
            if (this.ShouldObtainData())
            {
                if (!this.worker.IsBusy)
                {
                    this.GetBrowser().BeginWait();
                    this.presenter.SetNextEnabled(false);
                    this.worker.RunWorkerAsync();
                }
            }
            else
            {
                this.EventsLoaded();
            }
        }

        /// <summary>
        /// Nothing happens without a session template. Template events with no matching row are
        /// skipped silently.
        /// </summary>
        public void ResetPersistableStateEvents()
        {
            if (this.presenter.SessionTemplate != null)
            {
                this.ClearCheckedEvents();
                foreach (XmlEvent xmlEvent in ((ProfilerTemplate)this.presenter.SessionTemplate?.GetMobileProfilerTemplate()).Session.Events)
                {
                    EventsListItem item = this.FindEvent(xmlEvent);
                    if (item != null)
                    {
                        item.Checked = true;
                    }
                }
                if (this.AreChecked())
                {
                    this.ShowOnlyCheckedEvents = true;
                }
                this.DetectChanges();
            }
        }

        /// <summary>
        /// Raises no notification and leaves Next alone, so callers follow it with DetectChanges.
        /// </summary>
        public void ClearCheckedEvents()
        {
            IList<EventsListItem> eventss = this.Events;
            for (int i = 0; i < eventss.Count; i++)
            {
                if (eventss[i].Checked)
                {
                    eventss[i].Checked = false;
                }
            }
        }

        public void DetectChanges()
        {
            if (this.AreChecked())
            {
                this.presenter.SetNextEnabled(true);
            }
            else
            {
                this.presenter.SetNextEnabled(false);
            }
        }

        /// <summary>
        /// Only requests cancellation; DoWork reads the flag after the fetch, so the list is
        /// already refilled when the run ends as cancelled.
        /// </summary>
        public void CancelWorker()
        {
            if (this.worker.IsBusy)
                this.worker.CancelAsync();
        }

        public bool IsWorkerBusy()
        {
            return this.worker.IsBusy;
        }

        public EventsListItem FindEvent(XmlEvent evt)
        {
            return this.Events.FirstOrDefault(v => v.CheckEvent(evt));
        }
        #endregion


        #region As the wizard's loader names it

        /// <summary>
        /// Gets or sets the Events page's view (the view told when the events are loaded).
        /// </summary>
        public IWizardActionPage TraceModel
        {
            get { return this.GetBrowser(); }
            set { this.SetBrowser(value); }
        }

        public void ReloadEvents() => this.RefreshEvents();

        /// <summary>
        /// Enables Next from the ticked events after a tick changed.
        /// </summary>
        public void RefreshStatsOnAction() => this.DetectChanges();

        public bool HasCheckedEvents() => this.AreChecked();

        /// <summary>
        /// Ticks again the events of the session the wizard was opened for.
        /// </summary>
        public void ResetToDefaults() => this.ResetPersistableStateEvents();

        /// <summary>
        /// Gets the view told when the events are loaded.
        /// </summary>
        public IWizardActionPage View => this.GetBrowser();

        /// <summary>
        /// Makes the view the one told when the events are loaded; with none, the Events page
        /// takes the part when it is made.
        /// </summary>
        public void AddObserver(IWizardActionPage observer)
        {
            this.SetBrowser(observer);
        }

        /// <summary>
        /// Whether the events must be read from the server.
        /// </summary>
        public bool HasEvents() => this.ShouldObtainData();

        public void Load() => this.RefreshEvents();

        /// <summary>
        /// Enables Next from the ticked events once they are shown.
        /// </summary>
        public void Refresh() => this.DetectChanges();

        #endregion
        #region Utils
        /// <summary>
        /// Shared end of both RefreshEvents paths. DetectChanges runs last and sets Next from the
        /// ticks, overriding the SetNextEnabled(true) of a successful load.
        /// </summary>
        void EventsLoaded()
        {
            this.GetBrowser().OnReady();
            if (!this.AreChecked())
                this.ShowOnlyCheckedEvents = false;
            this.DetectChanges();
        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run or closing wizard returns before EndWait, leaving dataObtained and
            // Next untouched.
            if (e.Cancelled || this.presenter.IsClosing)
            {
                return;
            }
            this.GetBrowser().EndWait();
            if (e.Error == null)
            {
                this.dataObtained = true;
                this.presenter.SetNextEnabled(true);
            }
            else
            {
                this.dataObtained = false;
                // dataObtained stays false, so the next RefreshEvents reads again even on the same
                // connection.
                this.presenter.ShowError(this.GetBrowser(), e.Error);
            }
            this.EventsLoaded();
        }

        void GetEvents(IDataConnectionSupport connectionSupport)
        {
            Argument.VerifyNotNull(connectionSupport, "connectionSupport");
            // Recorded before the fetch, so a failed load still counts as made on this connection;
            // dataObtained then decides the retry.
            this.connectionSupport = connectionSupport;
            ExtendedEventsHelper gatherer = new ExtendedEventsHelper(this.connectionSupport);
            if (!this.connectionSupport.IsOpen)
                this.connectionSupport.Open();
            // Ticked rows are copied before the clear, then matched against the new rows by
            // IsSameEvent. Example: a ticked row missing from the new list adds the line "The
            // <GetFullName> event not found." and all such lines are shown in one warning after
            // the loop.
            var checkedItems = (this.Events.Where(e => e.Checked)).ToArray();
            var list = this.Events;
            list.Clear();
            foreach (SessionEvent e in gatherer.GetEvents())
            {
                list.Add(new EventsListItem(e, this.presenter.Environment));
            }
            // With no template or server version 1 the builder stays null, and the
            // null-conditional calls skip every warning.
            StringBuilder builder = this.eventGroup == null || this.eventGroup.GetServerVersion() == 1 ? null : new StringBuilder();
            foreach (EventsListItem item in checkedItems)
            {
                var evt = (SessionEvent)item;
                var foundItem = list.FirstOrDefault(e => e.IsSameEvent(evt));
                if (foundItem is null)
                {
                    builder?.AppendLine("The " + evt.GetFullName() + " event not found.");
                    continue;
                }
                foundItem.Checked = true;
            }
            if (builder?.Length > 0)
            {
                ServiceManager.Messages.ShowWarning(this.presenter.Engine.Window, builder.ToString());
            }
        }
        void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.GetEvents(this.presenter.Connection);
            // Cancellation is read only after GetEvents returns, marking the result cancelled for
            // the completion handler.
            e.Cancel = ((BackgroundWorker)sender).CancellationPending;
        }
        #endregion
    }
}
