namespace GDzv
{
    using Devart.ComponentModel;
    using Devart.SytaTor;
    using Devart.SytaTor.SqlServer.Trace;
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
        private Esd0 backgroundWorker;
        private bool traceIsRun;
        private AsLZ engine;
        private bool isLoaded;
        private Yso9 env;
        private Js3T sessionTemplate;
        private js9c properties;
        private XsHD events;
        private RsrX actions;
        private pshT filters;
        private BsMK columns;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceModel"/> class.
        /// </summary>
        /// <param name="engine">The <paramref name="engine"/>.</param>
        /// <param name="sessionTemplate">A profiler template.</param>
        public TraceModel(AsLZ engine, Js3T sessionTemplate)
        {
            this.Engine = engine;
            this.SessionTemplate = sessionTemplate;
            this.Environment = new Yso9();
            this.Properties = new js9c(this);
            this.Events = new XsHD(this);
            this.Actions = new RsrX(this);
            this.Filters = new pshT(this);
            this.Columns = new BsMK(this);
        }

        /// <summary>
        /// Gets a value indicating whether the model is busy.
        /// </summary>
        public bool IsBusy
        {
            get { return this.backgroundWorker != null && this.backgroundWorker.rsdM(); }
        }

        /// <summary>
        /// Gets a value indicating whether the connection is busy.
        /// </summary>
        public bool IsConnectionBusy
        {
            get { return this.Connection != null && this.Connection.IsBusy; }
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
        /// Gets the <see cref="AsLZ"/> object of this model.
        /// </summary>
        public AsLZ Engine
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
        /// Gets an <see cref="IDataEnvironment"/> object of this model.
        /// </summary>
        public Yso9 Environment
        {
            get { return this.env; }
            private set { this.env = value; }
        }

        /// <summary>
        /// Gets the <see cref="Devart.SytaTor.IDataConnectionSupport"/> object of this model.
        /// </summary>
        public Devart.SytaTor.IDataConnectionSupport Connection
        {
            get { return this.Properties.bsYT(); }
        }

        /// <summary>
        /// Gets a value indicating whether the properties use a template.
        /// </summary>
        public bool UseTemplate
        {
            get { return this.Properties.UseTemplate && this.Properties.tsYw() != null; }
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
        public Js3T SessionTemplate
        {
            get { return this.sessionTemplate; }
            private set { this.sessionTemplate = value; }
        }

        /// <summary>
        /// Gets a<see cref="Properties"/> object of this model.
        /// </summary>
        public js9c Properties
        {
            get { return this.properties; }
            private set { this.properties = value; }
        }

        /// <summary>
        /// Gets a <see cref="Events"/> object of this model.
        /// </summary>
        public XsHD Events
        {
            get { return this.events; }
            private set { this.events = value; }
        }

        /// <summary>
        /// Gets a <see cref="Actions"/> object of this model.
        /// </summary>
        public RsrX Actions
        {
            get { return this.actions; }
            private set { this.actions = value; }
        }

        /// <summary>
        /// Gets a <see cref="Filters"/> object of this model.
        /// </summary>
        public pshT Filters
        {
            get { return this.filters; }
            private set { this.filters = value; }
        }

        /// <summary>
        /// Gets a <see cref="Columns"/> object of this model.
        /// </summary>
        public BsMK Columns
        {
            get { return this.columns; }
            private set { this.columns = value; }
        }

        /// <summary>
        /// Gets a current page.
        /// </summary>
        public asow GetCurrentPage()
        {
            // Returns the first control of the current wizard page as asow. The result is null
            // when the page is not a WizardPage, has no controls, or its first control is not
            // asow.
            var page = this.Engine.CurrentPage as WizardPage;
            if (page != null && page.Controls.Count != 0)
            {
                return page.Controls[0] as asow;
            }
            return null;
        }

        /// <summary>
        /// Clears the model.
        /// </summary>
        public void Reset()
        {
            this.Events.isHU();
            this.Actions.Bsrj();
            this.Filters.ysh6().Clear();
            this.Columns.usHC();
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
            if (this.Events.hsHp())
            {
                // A template with ServerVersion 1 gets no StringBuilder, so events it lacks are
                // skipped without a warning. Any other version collects a line for each missing
                // event and shows a single warning.
                var unknownEventList = template.ServerVersion == 1 ? null : new StringBuilder();
                foreach (var ev in template.Session.Events)
                {
                    var eventDeclaration = this.Events.AsHW(ev);
                    if (eventDeclaration == null)
                    {
                        unknownEventList?.AppendLine("The " + new DsQG(ev).vsQD() + " event not found.");
                    }
                    else
                    {
                        eventDeclaration.Checked = true;
                    }

                    // Predicates are still passed on when the event is not found, and in that case
                    // KshN gets a null event declaration.
                    if (ev.Predicates != null && ev.Predicates.Count > 0)
                    {
                        this.Filters.KshN(ev.Predicates, eventDeclaration);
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
                    var eventDeclaration = new csHP(new DsQG(ev), this.Environment)
                    {
                        Checked = true
                    };
                    eventDeclarationList.Add(eventDeclaration);

                    if (ev.Predicates != null && ev.Predicates.Count > 0)
                    {
                        this.Filters.KshN(ev.Predicates, eventDeclaration);
                    }
                }
            }

            // Every filter, including the ones added from earlier events, is run through BshG
            // after all events are processed. Its out values are discarded.
            foreach (var predicate in this.Filters.ysh6())
            {
                this.Filters.BshG(predicate, out var c, out var v);
            }

            if (this.Actions.Esr7())
            {
                var unknownActionList = template.ServerVersion == 1 ? null : new StringBuilder();
                foreach (var actionDeclaration in template.Session.Actions)
                {
                    var action = this.Actions.Ksr1(actionDeclaration);
                    if (action == null)
                    {
                        unknownActionList?.AppendLine("The " + new UsCi(actionDeclaration).jsCS() + " action not found.");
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
                    actionList.Add(new nsM0(new UsCi(actionDeclaration), this.Environment) { Checked = true });
                }
            }

            this.Columns.SsMA(template.Columns);
        }

        /// <summary>
        /// Fills the data view from a session template.
        /// </summary>
        public void FillFromSessionTemplate(Js3T model)
        {
            Argument.VerifyNotNull(model, "model");
            Argument.VerifyNotNull(model.xs3k(), "model.Session");

            // The session is loaded first so that the events and actions exist before the
            // trace-file, stop-time and rollover settings are copied.
            this.FillFromSession(model.xs3k());
            this.Properties.UseTraceFile = model.Is3y();
            // An empty file name in the template leaves the current TraceFileName unchanged.
            if (!string.IsNullOrEmpty(model.ks3W()))
            {
                this.Properties.TraceFileName = model.ks3W();
            }

            this.Properties.StopTraceEnabled = model.StopTraceEnabled;
            // StopTraceAt is copied only when stopping is enabled, so a disabled stop keeps the
            // previous time.
            if (model.StopTraceEnabled)
            {
                this.Properties.StopTraceAt = model.StopTraceAt;
            }

            if (model.SessionSettings != null)
            {
                this.Properties.MaxFileSize = model.SessionSettings.MaxFileSize;
                this.Properties.RolloverFileEnabled = model.SessionSettings.RolloverFileEnabled;
                this.Properties.MaxRolloverFiles = model.SessionSettings.MaxRolloverFiles;
            }

            // The view shows only checked events when the session defines at least one event.
            this.Events.ShowOnlyCheckedEvents = model.xs3k().Events.Count() > 0;

            foreach (var type in model.us3s())
            {
                this.Columns.DsHH().Add(new QsMi(type.Key, this.Environment));
            }
        }

        /// <summary>
        /// Returns a<see cref="SessionSettings"/> object representing the current profiler session settings.
        /// </summary>
        /// <returns> A<see cref="SessionSettings"/> object representing the current profiler session settings.</returns>
        public tsoi GetSessionSettings()
        {
            return new tsoi()
            {
                MaxFileSize = this.Properties.MaxFileSize,
                RolloverFileEnabled = this.Properties.RolloverFileEnabled,
                MaxRolloverFiles = this.Properties.MaxRolloverFiles
            };
        }

        /// <summary>
        /// Returns a data profiler view representing the current profiler session settings.
        /// </summary>
        public TsCL BuildSession()
        {
            // Every checked event has its predicate cleared first, so an event that ends up with
            // no filter group never keeps a predicate from an earlier build.
            var eventDeclarations = this.Events.Events.Where(e => e.Checked).ToArray();
            foreach (var eventDeclaration in eventDeclarations)
            {
                ((DsQG)eventDeclaration).EsQa(null);
            }

            // Filters are grouped by the event they belong to; the global filters share the
            // csHP.ushh key and form a group of their own.
            var filterGroups = this.Filters.ysh6().GroupBy(f => f.Event).ToArray();
            if (filterGroups.Length != 0)
            {
                var globalGroup = filterGroups.FirstOrDefault(g => csHP.ushh == g.Key);
                // With no global group, each event gets only its own filters, and checked events
                // without filters keep a null predicate.
                if (globalGroup == null)
                {
                    foreach (var filterGroup in filterGroups)
                    {
                        var lastItem = new YsBg();
                        AppendFilters(lastItem, filterGroup);
                        ((DsQG)filterGroup.Key).EsQa(lastItem);
                    }
                }
                else if (filterGroups.Length == 1)
                {
                    foreach (var eventDeclaration in eventDeclarations.Select(e => (DsQG)e))
                    {
                        var lastItem = new YsBg();
                        AppendFilters(lastItem, globalGroup);
                        eventDeclaration.EsQa(lastItem);
                    }
                }
                else
                {
                    // Whether the global group leads with a boolean operator decides the order. If
                    // it does, the event's own filters come first and the global operator then
                    // joins the two parts. If it does not, the global filters come first.
                    var hasOperator = globalGroup != null && globalGroup.Count() > 0 && globalGroup.First().Operator != null;
                    foreach (var eventFilterGroup in filterGroups)
                    {
                        if (csHP.ushh != eventFilterGroup.Key)
                        {
                            var lastItem = new YsBg();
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

                            ((DsQG)eventFilterGroup.Key).EsQa(lastItem);
                        }
                    }

                    if (hasOperator)
                    {
                        // The leading operator of the global group is cleared only after every
                        // event-specific predicate has used it, because the checked events without
                        // filters append the global group afterwards and must not start with an
                        // operator.
                        globalGroup.First().Operator = null;
                    }

                    // Checked events that have no filters of their own still get the global
                    // filters.
                    foreach (var ev in eventDeclarations)
                    {
                        if (filterGroups.FirstOrDefault(g => g.Key == ev) == null)
                        {
                            var lastItem = new YsBg();
                            AppendFilters(lastItem, globalGroup);
                            ((DsQG)ev).EsQa(lastItem);
                        }
                    }
                }
            }

            var events = eventDeclarations.Select(e => (DsQG)e).ToArray();
            var actions = this.Actions.Actions.Where(a => a.Checked).Select(a => (UsCi)a);

            return new TsCL(events, actions);
        }

        /// <summary>
        /// Appends each filter item in group order: an optional boolean operator first, then the
        /// comparison. A filter without a comparator throws InvalidOperationException.
        /// </summary>
        private static void AppendFilters(YsBg filter, IGrouping<csHP, ss9M> group)
        {
            foreach (var item in group)
            {
                if (As9W.is9q(item.Operator))
                {
                    filter.SsBx((PredicateOperatorName)item.Operator);
                }

                if (item.Comparator == null)
                {
                    throw new InvalidOperationException("The filter must have a comparator.");
                }

                // If the cast to IsVE fails, the source is tried as gsQl, and a source that is
                // neither throws InvalidCastException. A null source falls through to the
                // null-coalescing throw.
                var columnHost = (IsVE)item.Source;
                if (columnHost == null)
                {
                    var predicateSource = (gsQl)item.Source ?? throw new InvalidCastException("The source of filter can only be XPredicateSource or XEventColumn.");

                    filter.RsBc(predicateSource, (SsVM)item.Comparator, item.Pattern);
                }
                else
                {
                    filter.DsB5(columnHost, (SsVM)item.Comparator, item.Pattern);
                }
            }
        }

        /// <summary>
        /// Precondition: the event list and the action list must both be empty, otherwise
        /// InvalidOperationException is thrown. A session can only be loaded into a model that
        /// holds no events or actions yet.
        /// </summary>
        private void FillFromSession(TsCL template)
        {
            var eventDeclarationList = this.Events.Events;
            if (eventDeclarationList.Count != 0)
            {
                throw new InvalidOperationException();
            }

            foreach (var trackedEvent in template.Events)
            {
                var eventDeclaration = new csHP(trackedEvent, this.Environment)
                {
                    Checked = true
                };
                eventDeclarationList.Add(eventDeclaration);
                if (trackedEvent.FsQO() != null)
                {
                    // A filter item collects an optional boolean operator and is finished by the
                    // next comparison. It is added to the filters only when a comparison arrives,
                    // and a fresh item is then started for the same event.
                    var filterItem = new ss9M
                    {
                        Event = eventDeclaration,
                    };
                    foreach (var predicate in trackedEvent.FsQO())
                    {
                        if (predicate is PredicateBooleanOperator op)
                        {
                            filterItem.Operator = new As9W((PredicateOperatorName)op);
                        }
                        else
                        {
                            // Any predicate that is not a boolean operator is handled as an HsBb
                            // comparison.
                            var predicateComparison = predicate as HsBb;
                            // A source that is not gsQl is wrapped as an IsVE column host.
                            var source = predicateComparison.Source as gsQl;
                            if (source == null)
                            {
                                var columnHost = predicateComparison.Source as IsVE;
                                filterItem.Source = new Ss9I(columnHost, this.Environment);
                            }
                            else
                            {
                                filterItem.Source = new Ss9I(source, this.Environment);
                            }

                            filterItem.Comparator = new Us9a(predicateComparison.Comparator, this.Environment);
                            filterItem.Pattern = predicateComparison.Value.Value;

                            this.Filters.ysh6().Add(filterItem);
                            filterItem = new ss9M
                            {
                                Event = eventDeclaration,
                            };
                        }
                    }
                }
            }

            foreach (var filter in this.Filters.ysh6())
            {
                this.Filters.BshG(filter, out var c, out var v);
            }

            var actionList = this.Actions.Actions;
            if (actionList.Count != 0)
            {
                throw new InvalidOperationException();
            }

            foreach (var actionDeclaration in template.Actions)
            {
                actionList.Add(new nsM0(actionDeclaration, this.Environment) { Checked = true });
            }
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="page">A current page.</param>
        /// <param name="exception">An <see cref="Exception"/> object.</param>
        internal void ShowError(asow page, Exception exception)
        {
            var form = page as ContainerControl;
            ServiceManager.Messages.ShowError(form?.ParentForm, exception);
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="page">A current page.</param>
        /// <param name="message">An exception message.</param>
        internal void ShowError(asow page, string message)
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

            // The WizardButtons values 8, 10 and 11 are passed as raw numbers and may be
            // combinations of flags.
            this.Engine.SetButtonsState((WizardButtons)8, enabled);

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

            this.Engine.SetButtonsState((WizardButtons)10, enable);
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
            this.Engine.SetButtonsState((WizardButtons)11, enableNavigation);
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

            // A template without hsHp() events is enough, otherwise lsHs() on the events must
            // hold. In both cases the filters must pass Ysh8().
            return (this.Properties.UseTemplate && !this.Events.hsHp()
                  || this.Events.lsHs()) && this.Filters.Ysh8();
        }

        internal void StartLoading()
        {
            // The worker is created once and reused by later loads, which keeps the XsY5() value
            // from the first call.
            if (this.backgroundWorker == null)
            {
                this.backgroundWorker = new Esd0(
                    this.Properties.XsY5(), this);
            }

            this.backgroundWorker.dsdm();
        }

        internal void CompleteLoading()
        {
            if (this.UseTemplate)
            {
                this.Properties.Js9v();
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
                this.Engine.nsLI();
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
            this.Properties.Cs9e();
            this.Events.tsHw();
            this.Actions.Nsrf();
            this.Filters.Mshy();
            this.Columns.gsM1();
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
            return this.Properties.us9F() ||
                this.Events.psHE() ||
                this.Actions.tsrc() ||
                this.Filters.ishw() ||
                this.Columns.OsM5();
        }
    }

    internal class PredicateBooleanOperator : IPredicateDeclaration
    {
        /// <summary>
        /// internal boolean operator.
        /// </summary>
        private PredicateOperatorName operatorName;
        /// <summary>
        /// Initializes a new instance of a <see cref="PredicateBooleanOperator"/> class.
        /// </summary>
        /// <param name="op">An enumerator value that defines the name of a boolean operator.</param>
        /// <exception cref="ArgumentException"></exception>
        internal PredicateBooleanOperator(PredicateOperatorName op)
        {
            // Only declared enum values are accepted, so a cast integer that is not defined throws
            // here instead of later in ToString.
            if (!Enum.IsDefined(typeof(PredicateOperatorName), op))
            {
                throw new ArgumentException("The predicate is not defined in enumerator.");
            }

            this.operatorName = op;
        }

        /// <summary>
        /// Converts the specified value to a <see cref="PredicateBooleanOperator"/> object.
        /// </summary>
        /// <param name="op">An enumerator value that defines the name of a boolean operator.</param>
        public static explicit operator PredicateBooleanOperator(PredicateOperatorName op)
        {
            return new PredicateBooleanOperator(op);
        }

        /// <summary>
        /// Converts the specified <see cref="PredicateBooleanOperator"/> object to a value of the <see cref="PredicateOperatorName"/> enumerator.
        /// </summary>
        /// <param name="op">A <see cref="PredicateBooleanOperator"/> object.</param>
        public static explicit operator PredicateOperatorName(PredicateBooleanOperator op)
        {
            if (op == null)
            {
                throw new ArgumentNullException(nameof(op));
            }

            return op.operatorName;
        }

        /// <summary>
        /// Indicates whether these objects are equal.
        /// </summary>
        /// <param name="left">A <see cref="PredicateBooleanOperator"/> object.</param>
        /// <param name="right">An enumerator value that defines the name of a boolean operator.</param>
        public static bool operator ==(PredicateBooleanOperator left, PredicateOperatorName right)
        {
            // A null operator never equals any enum value and is always unequal to one.
            if (ReferenceEquals(left, null))
            {
                return false;
            }

            return left.operatorName == right;
        }

        /// <summary>
        /// Indicates whether these objects are unequal.
        /// </summary>
        /// <param name="left">A <see cref="PredicateBooleanOperator"/> object.</param>
        /// <param name="right">An enumerator value that defines the name of a boolean operator.</param>
        public static bool operator !=(PredicateBooleanOperator left, PredicateOperatorName right)
        {
            if (ReferenceEquals(left, null))
            {
                return true;
            }

            return left.operatorName != right;
        }

        /// <summary>
        /// Indicates whether this object and the specified <see cref="System.Object"/> object are equal.
        /// </summary>
        /// <param name="obj">An <see cref="System.Object"/> object.</param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var op = obj as PredicateBooleanOperator;
            if (ReferenceEquals(op, null))
            {
                return false;
            }

            return op.operatorName == this.operatorName;
        }

        /// <summary>
        /// Serves as a hash function for this object.
        /// </summary>
        public override int GetHashCode()
        {
            return this.operatorName.GetHashCode();
        }

        /// <summary>
        /// Creates a <see cref="System.String"/> object that represents this object.
        /// </summary>
        public override string ToString()
        {
            var b = new StringBuilder();
            (this as IPredicateDeclaration).ToString(b);
            return b.ToString();
        }

        /// <summary>
        /// Appends the specified string or string equivalent of the internal value to the end of this instance.
        /// </summary>
        /// <param name="buffer">A string builder.</param>
        void IPredicateDeclaration.ToString(StringBuilder buffer)
        {
            switch (this.operatorName)
            {
                case PredicateOperatorName.Not:
                    buffer.Append("NOT");
                    break;
                case PredicateOperatorName.And:
                    buffer.Append("AND");
                    break;
                case PredicateOperatorName.AndNot:
                    buffer.Append("AND NOT");
                    break;
                case PredicateOperatorName.Or:
                    buffer.Append("OR");
                    break;
                case PredicateOperatorName.OrNot:
                    buffer.Append("OR NOT");
                    break;

                // An operator name with no case here throws instead of writing an empty string.
                default:
                    throw new InvalidOperationException("Unknown the name of predicate operator.");
            }
        }
    }
}
