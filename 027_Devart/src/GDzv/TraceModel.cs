namespace GDzv
{
    using Devart.ComponentModel;
    using Devart.SytaTor;
    using Devart.SytaTor.SqlServer.Trace;
    using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
    using Devart.SytaTor.SqlServer.Trace.Presenters;
    using Devart.SytaTor.SqlServer.Trace.Views;
    using Devart.SytaTor.SqlServer.Trace.Filter;
    using Devart.SytaTor.SqlServer.Trace.Template;
    using Devart.Shell;
    using Devart.Shell.Wizards;
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Represents the model of trace.
    /// </summary>
    internal class TraceModel
    {
        private ProfilerColumnsEventsActionsView backgroundWorker;
        private bool traceIsRun;
        private TraceProfilerWizard engine;
        private bool isLoaded;
        private ProfilerEnvironment env;
        private MobileProfilerProfile sessionTemplate;
        private GeneralPageModel properties;
        private EventsPresenter events;
        private ActionsPageHandler actions;
        private TraceFilterModel filters;
        private EditColumnsPresenterHelper columns;
        private bool isClosing;
        private bool connectionValid;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceModel"/> class.
        /// </summary>
        /// <param name="engine">The <paramref name="engine"/>.</param>
        /// <param name="sessionTemplate">A profiler template.</param>
        public TraceModel(TraceProfilerWizard engine, MobileProfilerProfile sessionTemplate)
        {
            this.Engine = engine;
            this.SessionTemplate = sessionTemplate;
            this.Environment = new ProfilerEnvironment();
            this.Properties = new GeneralPageModel(this);
            this.Events = new EventsPresenter(this);
            this.Actions = new ActionsPageHandler(this);
            this.Filters = new TraceFilterModel(this);
            this.Columns = new EditColumnsPresenterHelper(this);
            // A wizard opened for a session (Change Trace Properties) starts from that session, not
            // from a template.
            if (sessionTemplate != null)
            {
                this.Properties.UseTemplate = false;
                this.FillFromSessionTemplate(sessionTemplate);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the model is busy.
        /// </summary>
        public bool IsBusy
        {
            get { return this.backgroundWorker != null && this.backgroundWorker.IsConnectionOpen(); }
        }

        /// <summary>
        /// Gets a value indicating whether the connection is busy.
        /// </summary>
        public bool IsConnectionBusy
        {
            get { return this.Connection != null && this.Connection.IsBusy; }
        }

        /// <summary>
        /// Gets a value indicating whether the wizard is closing; the parts' workers then leave
        /// their results alone.
        /// </summary>
        internal bool IsClosing
        {
            get { return this.isClosing; }
        }

        /// <summary>
        /// Marks the model as closing and cancels the parts' workers.
        /// </summary>
        internal void Close()
        {
            this.isClosing = true;
            this.Events.CancelWorker();
            this.Actions.CancelLoading();
            this.Filters.Cancel();
            this.Columns.CancelLoading();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the trace is started.
        /// </summary>
        internal bool TraceIsRunning
        {
            get { return this.traceIsRun; }
            set { this.traceIsRun = value; }
        }

        /// <summary>
        /// Gets the <see cref="TraceProfilerWizard"/> object of this model.
        /// </summary>
        public TraceProfilerWizard Engine
        {
            get { return this.engine; }
            private set { this.engine = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the data of the model is loaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
            private set { this.isLoaded = value; }
        }

        /// <summary>
        /// Gets an <see cref="ProfilerEnvironment"/> object of this model.
        /// </summary>
        public ProfilerEnvironment Environment
        {
            get { return this.env; }
            private set { this.env = value; }
        }

        /// <summary>
        /// Gets the <see cref="Devart.SytaTor.IDataConnectionSupport"/> object of this model.
        /// </summary>
        public Devart.SytaTor.IDataConnectionSupport Connection
        {
            get { return this.Properties.GetConnection(); }
        }

        /// <summary>
        /// Gets a value indicating whether the properties use a template.
        /// </summary>
        public bool UseTemplate
        {
            get { return this.Properties.UseTemplate && this.Properties.GetTemplate() != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the properties have a trace file name.
        /// </summary>
        public bool HasTraceFile
        {
            get { return this.Properties.UseTraceFile && !string.IsNullOrEmpty(this.Properties.TraceFileName); }
        }

        /// <summary>
        /// Gets a<see cref="SessionTemplate"/> object of this model.
        /// </summary>
        public MobileProfilerProfile SessionTemplate
        {
            get { return this.sessionTemplate; }
            private set { this.sessionTemplate = value; }
        }

        /// <summary>
        /// Gets a<see cref="Properties"/> object of this model.
        /// </summary>
        public GeneralPageModel Properties
        {
            get { return this.properties; }
            private set { this.properties = value; }
        }

        /// <summary>
        /// Gets the model of the General page (the <see cref="Properties"/> part).
        /// </summary>
        public GeneralPageModel GetGeneralPageModel()
        {
            return this.Properties;
        }

        /// <summary>
        /// Gets a <see cref="Events"/> object of this model.
        /// </summary>
        public EventsPresenter Events
        {
            get { return this.events; }
            private set { this.events = value; }
        }

        /// <summary>
        /// Gets a <see cref="Actions"/> object of this model.
        /// </summary>
        public ActionsPageHandler Actions
        {
            get { return this.actions; }
            private set { this.actions = value; }
        }

        /// <summary>
        /// Gets a <see cref="Filters"/> object of this model.
        /// </summary>
        public TraceFilterModel Filters
        {
            get { return this.filters; }
            private set { this.filters = value; }
        }

        /// <summary>
        /// Gets a <see cref="Columns"/> object of this model.
        /// </summary>
        public EditColumnsPresenterHelper Columns
        {
            get { return this.columns; }
            private set { this.columns = value; }
        }

        #region The parts as the Views/ and Presenters/ classes name them

        /// <summary>
        /// Gets the events part (the Events page's model).
        /// </summary>
        public EventsPresenter Model => this.Events;

        public EventsPresenter EventsPresenter => this.Events;

        public ActionsPageHandler ActionsPresenter => this.Actions;

        public TraceFilterModel FiltersPresenter => this.Filters;

        public EditColumnsPresenterHelper ColumnsPresenter => this.Columns;

        /// <summary>
        /// Gets the General page's settings (trace file, stop time, rollover).
        /// </summary>
        public GeneralPageModel ProfileSettings => this.Properties;

        public GeneralPageModel SqlTraceOptions() => this.Properties;

        public GeneralPageModel GetTemplateModel() => this.Properties;

        public EventsPresenter GetEventsModel() => this.Events;

        public ActionsPageHandler GetActionsModel() => this.Actions;

        public EditColumnsPresenterHelper GetDataEditor() => this.Columns;

        /// <summary>
        /// Gets the part that loads the columns of the checked events (the Filters part).
        /// </summary>
        public TraceFilterModel GetColumnsProvider() => this.Filters;

        /// <summary>
        /// Gets the captions of the names of events, actions and columns.
        /// </summary>
        public ProfilerEnvironment GetEnvironment() => this.Environment;

        public Devart.SytaTor.IDataConnectionSupport GetConnectionSupport() => this.Connection;

        public Devart.SytaTor.IDataConnectionSupport ConnectionSupport => this.Connection;

        public Devart.SytaTor.IDataConnectionSupport DataConnectionSupport => this.Connection;

        /// <summary>
        /// Gets the page view shown now.
        /// </summary>
        public IWizardActionPage CurrentView => this.GetCurrentPage();

        /// <summary>
        /// Gets the wizard, which finds the view of a page by the page's id.
        /// </summary>
        public TraceProfilerWizard PageViews => this.Engine;

        /// <summary>
        /// Gets the wizard, which tells the pages that were shown.
        /// </summary>
        public TraceProfilerWizard GetVisitedPages() => this.Engine;

        public bool SaveDataToFile => this.Properties.UseTraceFile;

        public FileRolloverOptions FileRolloverOptions => this.GetSessionSettings();

        public bool IsDisposed => this.IsClosing;

        public bool IsClosed() => this.IsClosing;

        public bool IsTemplateChanged() => this.Properties.IsTemplateChanged();

        public bool IsTemplateSelected() => this.UseTemplate;

        /// <summary>
        /// True when the wizard was opened for a saved session (the session's settings are loaded
        /// instead of the server's lists).
        /// </summary>
        public bool CanExecuteWizard() => this.SessionTemplate != null;

        /// <summary>
        /// True when a template is chosen, so that its columns can be put back.
        /// </summary>
        public bool CanReset() => this.UseTemplate;

        public void SetCanMoveStepsForward(bool enabled) => this.SetNextEnabled(enabled);

        public void SetCanMoveToNextStep(bool enabled) => this.SetNextEnabled(enabled);

        public void SetCanFinish(bool enabled)
        {
            if (this.IsBusy)
            {
                return;
            }

            this.Engine.SetButtonsState(WizardButtons.Finish, enabled);
        }

        /// <summary>
        /// Reports an error of a part; nothing is shown without an exception.
        /// </summary>
        public void CommandError(IWizardActionPage page, Exception error)
        {
            if (error != null)
            {
                this.ShowError(page, error);
            }
        }

        /// <summary>
        /// The parts have loaded: a chosen template is applied and a pending start goes on.
        /// </summary>
        public void OnEnterPage() => this.CompleteLoading();

        #endregion

        /// <summary>
        /// Gets a current page.
        /// </summary>
        public IWizardActionPage GetCurrentPage()
        {
            // Returns the first control of the current wizard page as IWizardActionPage. The result is null
            // when the page is not a WizardPage, has no controls, or its first control is not
            // IWizardActionPage.
            var page = this.Engine.CurrentPage as WizardPage;
            if (page != null && page.Controls.Count != 0)
            {
                return page.Controls[0] as IWizardActionPage;
            }
            return null;
        }

        /// <summary>
        /// Clears the model.
        /// </summary>
        public void Reset()
        {
            this.Events.ClearCheckedEvents();
            this.Actions.UncheckAll();
            this.Filters.GetFilters().Clear();
            this.Columns.Clear();
        }

        /// <summary>
        /// Fills from a profiler template.
        /// </summary>
        public void FillFromTemplate(ProfilerTemplate template)
        {
            Argument.VerifyNotNull(template, "tempalte");
            // The current events, actions, filters and columns are cleared first, so filling from
            // a template replaces the selection instead of merging with it.
            this.Reset();
            if (this.Events.IsCatalogPageEnabled())
            {
                // A template with ServerVersion 1 gets no StringBuilder, so events it lacks are
                // skipped without a warning. Any other version collects a line for each missing
                // event and shows a single warning.
                var unknownEventList = template.ServerVersion == 1 ? null : new StringBuilder();
                foreach (var ev in template.Session.Events)
                {
                    var eventDeclaration = this.Events.FindEvent(ev);
                    if (eventDeclaration == null)
                    {
                        unknownEventList?.AppendLine("The " + new SessionEvent(ev).GetFullName() + " event not found.");
                    }
                    else
                    {
                        eventDeclaration.Checked = true;
                    }

                    // The predicates of an event that is not found are left out with it.
                    if (eventDeclaration != null && ev.Predicates != null && ev.Predicates.Count > 0)
                    {
                        this.Filters.AddPredicates(ev.Predicates, eventDeclaration);
                    }
                }

                if (unknownEventList?.Length > 0)
                {
                    ServiceManager.Messages.ShowWarning(this.Engine.Window, unknownEventList.ToString());
                }
            }
            else
            {
                var eventDeclarationList = this.Events.Events;
                foreach (var ev in template.Session.Events)
                {
                    var eventDeclaration = new EventsListItem(new SessionEvent(ev), this.Environment)
                    {
                        Checked = true
                    };
                    eventDeclarationList.Add(eventDeclaration);

                    if (ev.Predicates != null && ev.Predicates.Count > 0)
                    {
                        this.Filters.AddPredicates(ev.Predicates, eventDeclaration);
                    }
                }
            }

            // Every filter, including the ones added from earlier events, is run through BshG
            // after all events are processed. Its out values are discarded.
            foreach (var predicate in this.Filters.GetFilters())
            {
                this.Filters.ValidateFilter(predicate, out var c, out var v);
            }

            if (this.Actions.AreActionsLoaded())
            {
                var unknownActionList = template.ServerVersion == 1 ? null : new StringBuilder();
                foreach (var actionDeclaration in template.Session.Actions)
                {
                    var action = this.Actions.FindAction(actionDeclaration);
                    if (action == null)
                    {
                        unknownActionList?.AppendLine("The " + new EventAction(actionDeclaration).GetFullName() + " action not found.");
                    }
                    else
                    {
                        action.Checked = true;
                    }
                }

                if (unknownActionList?.Length > 0)
                {
                    ServiceManager.Messages.ShowWarning(this.Engine.Window, unknownActionList.ToString());
                }
            }
            else
            {
                var actionList = this.Actions.Actions;
                foreach (var actionDeclaration in template.Session.Actions)
                {
                    actionList.Add(new MyAction(new EventAction(actionDeclaration), this.Environment) { Checked = true });
                }
            }

            this.Columns.SetSelectedColumns(template.Columns);
        }

        /// <summary>
        /// Fills the data view from a session template.
        /// </summary>
        public void FillFromSessionTemplate(MobileProfilerProfile model)
        {
            Argument.VerifyNotNull(model, "model");
            Argument.VerifyNotNull(model.GetSqlProfilerDocument(), "model.Session");

            // The session is loaded first so that the events and actions exist before the
            // trace-file, stop-time and rollover settings are copied.
            this.FillFromSession(model.GetSqlProfilerDocument());
            this.Properties.UseTraceFile = model.IsSaveDataToFile();
            // An empty file name in the template leaves the current TraceFileName unchanged.
            if (!string.IsNullOrEmpty(model.GetFileName()))
            {
                this.Properties.TraceFileName = model.GetFileName();
            }

            this.Properties.StopTraceEnabled = model.StopTraceEnabled;
            // StopTraceAt is copied only when stopping is enabled, so a disabled stop keeps the
            // previous time.
            if (model.StopTraceEnabled)
            {
                this.Properties.StopTraceAt = model.StopTraceAt;
            }

            if (model.FileRolloverOptions != null)
            {
                this.Properties.MaxFileSize = model.FileRolloverOptions.MaxFileSize;
                this.Properties.RolloverFileEnabled = model.FileRolloverOptions.RolloverFileEnabled;
                this.Properties.MaxRolloverFiles = model.FileRolloverOptions.MaxRolloverFiles;
            }

            // The view shows only checked events when the session defines at least one event.
            this.Events.ShowOnlyCheckedEvents = model.GetSqlProfilerDocument().Events.Count() > 0;

            foreach (var type in model.GetTraceColumns())
            {
                this.Columns.SelectedColumns.Add(new ColumnInfo(type.Key, this.Environment));
            }
        }

        /// <summary>
        /// Returns a<see cref="SessionSettings"/> object representing the current profiler session settings.
        /// </summary>
        /// <returns> A<see cref="SessionSettings"/> object representing the current profiler session settings.</returns>
        public FileRolloverOptions GetSessionSettings()
        {
            return new FileRolloverOptions()
            {
                MaxFileSize = this.Properties.MaxFileSize,
                RolloverFileEnabled = this.Properties.RolloverFileEnabled,
                MaxRolloverFiles = this.Properties.MaxRolloverFiles
            };
        }

        /// <summary>
        /// Returns a data profiler view representing the current profiler session settings.
        /// </summary>
        public EventSession BuildSession()
        {
            // Every checked event has its predicate cleared first, so an event that ends up with
            // no filter group never keeps a predicate from an earlier build.
            var eventDeclarations = this.Events.Events.Where(e => e.Checked).ToArray();
            foreach (var eventDeclaration in eventDeclarations)
            {
                ((SessionEvent)eventDeclaration).Filter = null;
            }

            // Filters are grouped by the event they belong to; the global filters share the
            // EventsListItem.All key and form a group of their own.
            var filterGroups = this.Filters.GetFilters().GroupBy(f => f.Event).ToArray();
            if (filterGroups.Length != 0)
            {
                var globalGroup = filterGroups.FirstOrDefault(g => EventsListItem.All == g.Key);
                // With no global group, each event gets only its own filters, and checked events
                // without filters keep a null predicate.
                if (globalGroup == null)
                {
                    foreach (var filterGroup in filterGroups)
                    {
                        var lastItem = new PredicateExpression();
                        AppendFilters(lastItem, filterGroup);
                        ((SessionEvent)filterGroup.Key).Filter = lastItem;
                    }
                }
                else if (filterGroups.Length == 1)
                {
                    foreach (var eventDeclaration in eventDeclarations.Select(e => (SessionEvent)e))
                    {
                        var lastItem = new PredicateExpression();
                        AppendFilters(lastItem, globalGroup);
                        eventDeclaration.Filter = lastItem;
                    }
                }
                else
                {
                    // Whether the global group leads with a binary boolean operator (neither none
                    // nor NOT) decides the order. If it does, the event's own filters come first
                    // and the global operator then joins the two parts. If it does not, the global
                    // filters come first.
                    var globalOperator = globalGroup.First().Operator;
                    var hasOperator = FilterOperatorItem.IsSpecified(globalOperator) && (PredicateOperatorName)globalOperator != PredicateOperatorName.Not;
                    foreach (var eventFilterGroup in filterGroups)
                    {
                        if (EventsListItem.All != eventFilterGroup.Key)
                        {
                            var lastItem = new PredicateExpression();
                            if (hasOperator)
                            {
                                AppendFilters(lastItem, eventFilterGroup);
                                AppendFilters(lastItem, globalGroup);
                            }
                            else
                            {
                                AppendFilters(lastItem, globalGroup);
                                AppendFilters(lastItem, eventFilterGroup);
                            }

                            ((SessionEvent)eventFilterGroup.Key).Filter = lastItem;
                        }
                    }

                    if (hasOperator)
                    {
                        // The leading operator of the global group is cleared only after every
                        // event-specific predicate has used it, because the checked events without
                        // filters append the global group afterwards and must not start with an
                        // operator. It is put back once they have, so the rows stay as made.
                        globalGroup.First().Operator = null;
                    }

                    // Checked events that have no filters of their own still get the global
                    // filters.
                    foreach (var ev in eventDeclarations)
                    {
                        if (filterGroups.FirstOrDefault(g => g.Key == ev) == null)
                        {
                            var lastItem = new PredicateExpression();
                            AppendFilters(lastItem, globalGroup);
                            ((SessionEvent)ev).Filter = lastItem;
                        }
                    }

                    globalGroup.First().Operator = globalOperator;
                }
            }

            var events = eventDeclarations.Select(e => (SessionEvent)e).ToArray();
            var actions = this.Actions.Actions.Where(a => a.Checked).Select(a => (EventAction)a);

            return new EventSession(events, actions);
        }

        /// <summary>
        /// Appends each filter item in group order: an optional boolean operator first, then the
        /// comparison. A filter without a comparator throws InvalidOperationException.
        /// </summary>
        private static void AppendFilters(PredicateExpression filter, IGrouping<EventsListItem, FilterItem> group)
        {
            foreach (var item in group)
            {
                if (FilterOperatorItem.IsSpecified(item.Operator))
                {
                    filter.AddOperator((PredicateOperatorName)item.Operator);
                }

                if (item.Comparator == null)
                {
                    throw new InvalidOperationException("The filter must have a comparator.");
                }

                // If the cast to PredicateSource fails, the source is tried as EventColumn, and a source that is
                // neither throws InvalidCastException. A null source falls through to the
                // null-coalescing throw.
                var columnHost = (PredicateSource)item.Source;
                if (columnHost == null)
                {
                    var predicateSource = (EventColumn)item.Source ?? throw new InvalidCastException("The source of filter can only be XPredicateSource or EventColumn.");

                    filter.AddColumnPredicate(predicateSource, (PredicateComparator)item.Comparator, item.Pattern);
                }
                else
                {
                    filter.AddSourcePredicate(columnHost, (PredicateComparator)item.Comparator, item.Pattern);
                }
            }
        }

        /// <summary>
        /// Precondition: the event list and the action list must both be empty, otherwise
        /// InvalidOperationException is thrown. A session can only be loaded into a model that
        /// holds no events or actions yet.
        /// </summary>
        private void FillFromSession(EventSession template)
        {
            var eventDeclarationList = this.Events.Events;
            if (eventDeclarationList.Count != 0)
            {
                throw new InvalidOperationException();
            }

            foreach (var trackedEvent in template.Events)
            {
                var eventDeclaration = new EventsListItem(trackedEvent, this.Environment)
                {
                    Checked = true
                };
                eventDeclarationList.Add(eventDeclaration);
                if (trackedEvent.Filter != null)
                {
                    // A filter item collects an optional boolean operator and is finished by the
                    // next comparison. It is added to the filters only when a comparison arrives,
                    // and a fresh item is then started for the same event.
                    var filterItem = new FilterItem
                    {
                        Event = eventDeclaration,
                    };
                    foreach (var predicate in trackedEvent.Filter)
                    {
                        if (predicate is PredicateBooleanOperator op)
                        {
                            filterItem.Operator = new FilterOperatorItem((PredicateOperatorName)op);
                        }
                        else
                        {
                            // Any predicate that is not a boolean operator is handled as an ComparisonPredicateDeclaration
                            // comparison.
                            var predicateComparison = predicate as ComparisonPredicateDeclaration;
                            // A source that is not EventColumn is wrapped as an PredicateSource column host.
                            var source = predicateComparison.Source as EventColumn;
                            if (source == null)
                            {
                                var columnHost = predicateComparison.Source as PredicateSource;
                                filterItem.Source = new FilterSourceItem(columnHost, this.Environment);
                            }
                            else
                            {
                                filterItem.Source = new FilterSourceItem(source, this.Environment);
                            }

                            filterItem.Comparator = new FilterComparatorItem(predicateComparison.Comparator, this.Environment);
                            filterItem.Pattern = predicateComparison.Value.Value;

                            this.Filters.GetFilters().Add(filterItem);
                            filterItem = new FilterItem
                            {
                                Event = eventDeclaration,
                            };
                        }
                    }
                }
            }

            foreach (var filter in this.Filters.GetFilters())
            {
                this.Filters.ValidateFilter(filter, out var c, out var v);
            }

            var actionList = this.Actions.Actions;
            if (actionList.Count != 0)
            {
                throw new InvalidOperationException();
            }

            foreach (var actionDeclaration in template.Actions)
            {
                actionList.Add(new MyAction(actionDeclaration, this.Environment) { Checked = true });
            }
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="page">A current page.</param>
        /// <param name="exception">An <see cref="Exception"/> object.</param>
        internal void ShowError(IWizardActionPage page, Exception exception)
        {
            var form = page as ContainerControl;
            ServiceManager.Messages.ShowError(form?.ParentForm, exception);
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="page">A current page.</param>
        /// <param name="message">An exception message.</param>
        internal void ShowError(IWizardActionPage page, string message)
        {
            var form = page as ContainerControl;
            ServiceManager.Messages.ShowError(form?.ParentForm, message);
        }

        /// <summary>
        /// Sets an enabled state of back button.
        /// </summary>
        internal void SetBackEnabled(bool enabled)
        {
            // While the loader is busy the call is ignored, so the button state set during loading
            // is not overridden.
            if (this.IsBusy)
            {
                return;
            }

            this.Engine.SetButtonsState(WizardButtons.Previous, enabled);

        }

        /// <summary> 
        /// Sets an enabled state of the Next button. 
        /// </summary> 
        internal void SetNextEnabled(bool enable)
        {
            if (this.IsBusy)
            {
                return;
            }

            this.Engine.SetButtonsState(WizardButtons.Next, enable);
            this.Engine.UpdatePages();
        }

        /// <summary>
        /// Sets an enabled state of wizard.
        /// </summary>
        internal void SetNavigationEnabled(bool enableNavigation)
        {
            if (this.IsBusy)
            {
                return;
            }

            this.Engine.NavigationPanelEnabled = enableNavigation;
            this.Engine.SetButtonsState(WizardButtons.Previous | WizardButtons.Next, enableNavigation);
        }

        /// <summary>
        /// Enables or disables moving on from the current page.
        /// </summary>
        internal void SetPageValid(bool valid)
        {
            this.SetNextEnabled(valid);
        }

        /// <summary>
        /// Records whether the chosen connection can be traced (open, with Extended Events); an
        /// invalid one disables Next.
        /// </summary>
        internal void SetConnectionValid(bool valid)
        {
            this.connectionValid = valid;
            if (!valid)
            {
                this.SetNextEnabled(false);
            }
        }

        /// <summary>
        /// True when the General page's connection can be traced.
        /// </summary>
        internal bool CanMoveNext()
        {
            return this.connectionValid;
        }

        /// <summary>
        /// Enables Next when asked and the connection can be traced.
        /// </summary>
        internal void SetCanMoveNext(bool canMoveNext)
        {
            this.SetNextEnabled(canMoveNext && this.connectionValid);
        }

        /// <summary>
        /// Drops the selections made for another connection; the parts reload on the next load.
        /// </summary>
        internal void ResetSession()
        {
            this.Reset();
            this.IsLoaded = false;
        }

        /// <summary>
        /// Gets a value indicating whether the model can build description.
        /// </summary>
        internal bool CanBuildSession()
        {
            // A session cannot be built without a connection, or while the connection or the
            // loader is busy.
            if (this.Connection == null || this.IsConnectionBusy || this.IsBusy)
            {
                return false;
            }

            // A template without hsHp() events is enough, otherwise AreChecked() on the events must
            // hold. In both cases the filters must pass AreFiltersValid().
            return (this.Properties.UseTemplate && !this.Events.IsCatalogPageEnabled()
                  || this.Events.AreChecked()) && this.Filters.AreFiltersValid();
        }

        internal void StartLoading()
        {
            // The worker is created once and reused by later loads, which keeps the XsY5() value
            // from the first call.
            if (this.backgroundWorker == null)
            {
                this.backgroundWorker = new ProfilerColumnsEventsActionsView(
                    this.Properties.GetView(), this);
            }

            this.backgroundWorker.SwitchToAllProfilerObjects();
        }

        internal void CompleteLoading()
        {
            if (this.UseTemplate)
            {
                this.Properties.ApplyTemplate();
            }

            // A trace that was still running when loading finished is completed here, once the
            // connection is no longer busy.
            if (!this.IsConnectionBusy && this.TraceIsRunning)
            {
                this.FinishTrace();
            }
        }

        internal void FinishTrace()
        {
            // The running flag is cleared before CanBuildSession is checked, so nsLI runs only
            // when a session can be built.
            this.TraceIsRunning = false;
            if (this.CanBuildSession())
            {
                this.Engine.StartPreparation();
            }
        }

        /// <summary>
        /// Loads data in a data loader.
        /// </summary>
        internal void LoadData()
        {
            // IsLoaded is set before the parts load their data, so it is already true while they
            // load.
            this.IsLoaded = true;
            this.Properties.GetTemplates();
            this.Events.RefreshEvents();
            this.Actions.UpdateActions();
            this.Filters.Refresh();
            this.Columns.LoadColumns();
        }

        /// <summary>
        /// Clears the current filter.
        /// </summary>
        internal void ClearEvents()
        {
            this.Events.Events.Clear();
            // Once a loaded template is dropped, UseTemplate is switched on and the template
            // reference is released, so a later load does not reuse the stale template.
            if (this.SessionTemplate != null)
            {
                //if model loaded a template.
                this.Properties.UseTemplate = true;
                this.SessionTemplate = null;
            }
        }

        /// <summary>
        /// Returns a value indicating whether model can define a template.
        /// </summary>
        internal bool CanDefineTemplate()
        {
            return this.Properties.IsConnecting() ||
                this.Events.IsWorkerBusy() ||
                this.Actions.IsBusy() ||
                this.Filters.IsBusy() ||
                this.Columns.IsLoading();
        }
    }
}
