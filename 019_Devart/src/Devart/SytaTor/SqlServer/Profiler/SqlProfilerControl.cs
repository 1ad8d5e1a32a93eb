/*
 * The SQL Server query profiler control builds one view per profiler element type and lets
 * GetResultControl choose among them. It feeds the base profiler tree the names, image ids,
 * tooltips, descriptions and SQL text it derives from the element hierarchy. Costs come from the
 * statement view models under each query element: GetElementTag sums them per batch, and node
 * names and tooltips show each query as a percentage of that sum. AddItem routes incoming
 * elements: operator profiles go to the visible diagram, live updates replace their history entry,
 * and everything else goes to the base. The isLayoutChanged flag links UpdateLiveElement to
 * ShowCompareInfo and is true only during a single history refresh.
 */
namespace Devart.SytaTor.SqlServer.Profiler
{
    using Devart.SytaTor;
    using Devart.SytaTor.Common.SqlServer;
    using Devart.SytaTor.QueryProfiler;
    using Devart.SytaTor.SqlServer;
    using Devart.SytaTor.SqlServer.Profiler.Models;
    using Devart.SytaTor.SqlServer.Profiler.Statistics;
    using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;
    using Devart.Shell;
    using Devart.Windows.Forms.Utils;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Extends the shared profiler control and overrides its naming, imaging, comparison and
    /// view-selection hooks with SQL Server specific behaviour.
    /// </summary>
    internal class SqlProfilerControl : QueryProfiler.SqlProfilerControl
    {
        private readonly ExecutionPlanView statisticTextView;
        private readonly MsSqlProfilerPropertiesControl graficalExecutionPlanView;
        private readonly TopOperationsControl topOperationsView;
        private readonly TableIOControl tableIOView;
        private readonly s84U.PlanXmlView xmlViewer;
        private readonly PlanProfilerResultControl profilerDiagramView;
        private readonly ProfilerDiagramCompareView diagramCompareControl;
        /// <summary>
        /// A second properties control, used for the extended Statistics view and for property
        /// comparisons of several elements.
        /// </summary>
        private readonly MsSqlProfilerPropertiesControl shpwPlanXMLControl;
        /// <summary>
        /// Set only inside UpdateLiveElement, around one RefreshHistory call, so ShowCompareInfo
        /// updates existing diagrams instead of laying them out again.
        /// </summary>
        private bool isLayoutChanged;

        public SqlProfilerControl(IIocContainer container)
            : base(container)
        {
            // Both properties controls start with empty dictionaries, and each has its selection
            // change wired to refresh the SQL viewer for the newly selected element.
            shpwPlanXMLControl = new MsSqlProfilerPropertiesControl(this, new Dictionary<string, string>());
            shpwPlanXMLControl.SelectedResultChanged += ShpwPlanXMLControl_SelectedResultChanged;

            graficalExecutionPlanView = new MsSqlProfilerPropertiesControl(this, new Dictionary<string, string>());
            graficalExecutionPlanView.SelectedResultChanged += GraficalExecutionPlanView_SelectedResultChanged;

            statisticTextView = new ExecutionPlanView(this);
            xmlViewer = new s84U.PlanXmlView();
            profilerDiagramView = new PlanProfilerResultControl(this);
            diagramCompareControl = new ProfilerDiagramCompareView(this);
            topOperationsView = new TopOperationsControl(this);
            tableIOView = new TableIOControl(this);
        }

        public override string GetDescription(IQueryProfilerElement element, object data)
        {
            // Statement models, plans and null data get no description; any other data yields one
            // only when it derives from AbstractCellTreeListData.
            if (data == null || data is StatementViewModel || data is ShowPlanXML)
                return null;
            var elementData = data as AbstractCellTreeListData;
            return elementData == null ? null : elementData.Description;
        }

        public override int GetImageIndex(ProfilerElementType type, object data)
        {
            // Returns -1 for data that is not AbstractCellTreeListData; otherwise maps the data's
            // own image index through the shell image service.
            var elementData = data as AbstractCellTreeListData;
            return elementData == null
                ? -1
                : ServiceManager.Images.GetImageIndex(elementData.ImageIndex, SkinColors.All);
        }

        public override string GetHistoryElementName(ProfilerHistoryElement element)
        {
            // Prefixes the summed elapsed time, e.g. two batches of 12 ms and 30 ms give "[42ms]
            // name"; with no statistics the sum is 0, so "[0ms]" appears.
            int executionTimeInMs = GetExecutionTimeInMs(element);
            if (executionTimeInMs < 0)
                return base.GetHistoryElementName(element);
            return string.Format(@"[{0}ms] {1}", executionTimeInMs, base.GetHistoryElementName(element));
        }

        public override void AddItem(IQueryProfilerElement element)
        {
            // Operator profile elements are never added to history; they only extend a diagram
            // already on screen, and are dropped when neither diagram view can take them.
            var planXML = element as OperatorsProfilerElement;
            if (planXML != null)
            {
                // The single diagram view takes the element only when it currently shows and
                // already holds a diagram; otherwise the comparison view's diagram is tried.
                if (CurrentElementView == profilerDiagramView && profilerDiagramView.HasDiagram())
                {
                    profilerDiagramView.Add(planXML);
                }
                else
                {
                    PlanProfilerResultControl diagramView;
                    if (CurrentElementView == diagramCompareControl &&
                        diagramCompareControl.TryGetDiagram(out diagramView))
                    {
                        diagramView.Add(planXML);
                    }
                }
            }
            else
            {
                var liveElement = element as ILiveQueryProfilerElement;
                if (liveElement != null)
                {
                    // A live element without NextElement is new and goes into history; one with
                    // NextElement replaces its earlier entry in place.
                    if (liveElement.NextElement == null)
                        base.AddItem(liveElement.LiveElement);
                    else
                        UpdateLiveElement(liveElement.LiveElement, liveElement.NextElement);
                }
                else
                {
                    base.AddItem(element);
                }
            }
        }

        public override double? GetProgressOfPlanExecution()
        {
            // Once a diagram is loaded, progress comes from the diagram itself rather than the
            // base control.
            if (!profilerDiagramView.HasDiagram())
                return base.GetProgressOfPlanExecution();
            return profilerDiagramView.GetDiagram().GetProgressOfPlanExecution();
        }

        public IEnumerable<ShowPlanXML> GetSelectedExecutionPlanXmls()
        {
            // While either diagram view holds focus, the plans come from the selected tree
            // elements, taking the Plan of each ShowPlanXMLViewModel that GetElementsData returns.
            if (profilerDiagramView.ActiveControl != null || diagramCompareControl.ActiveControl != null)
            {
                IList<IQueryProfilerElement> selectedElements = GetSelectedElements(true, false);
                // No selection yields an empty sequence rather than null, so callers can enumerate
                // the result directly.
                if (selectedElements.Count == 0)
                    return Enumerable.Empty<ShowPlanXML>();

                var executionPlanXmls = new List<ShowPlanXML>(selectedElements.Count);
                foreach (ShowPlanXMLViewModel executionPlanData in GetElementsData<ShowPlanXMLViewModel>(selectedElements))
                {
                    executionPlanXmls.Add(executionPlanData.Plan);
                }

                return executionPlanXmls;
            }

            if (diagramCompareControl.ActiveControl != null)
            {
                PlanProfilerResultControl diagramView = diagramCompareControl.GetActiveDiagram();
                if (diagramView != null)
                {
                    ShowPlanXMLViewModel graphData = diagramView.GetGraphData();
                    if (graphData != null)
                    {
                        return new[] { graphData.Plan };
                    }
                }
            }

            return Enumerable.Empty<ShowPlanXML>();
        }

        protected override float Delta
        {
            // Read from the options store on every access, so a changed setting takes effect at
            // the next comparison; Convert.ToSingle turns a null setting into 0.
            get { return Convert.ToSingle(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerDifferenceDelta")); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                shpwPlanXMLControl.Dispose();
                graficalExecutionPlanView.Dispose();
                statisticTextView.Dispose();
                xmlViewer.Dispose();
                profilerDiagramView.Dispose();
                topOperationsView.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override string GetHintInfoText()
        {
            // The provider-specific info text is appended after a blank line.
            return base.GetHintInfoText() + "\r\n\r\n" + ProviderSR.InfoPanelText;
        }

        protected override IProfilerElementView GetResultControl(ProfilerElementType selectedElementType)
        {
            // Statistics uses the extended properties control when UseExtendedPropertiesView is
            // set, Query always uses the plain one, and unknown types get null.
            switch (selectedElementType)
            {
                case ProfilerElementType.ExecutionPlanText:
                    return statisticTextView;
                case ProfilerElementType.ExecutionPlanXml:
                    return xmlViewer;
                case ProfilerElementType.TopOperations:
                    return topOperationsView;
                case ProfilerElementType.GraficalExecutionPlan:
                    return profilerDiagramView;
                case ProfilerElementType.TableIO:
                    return tableIOView;
                case ProfilerElementType.Statistics:
                    return UseExtendedPropertiesView ? shpwPlanXMLControl : (IProfilerElementView)graficalExecutionPlanView;
                case ProfilerElementType.Query:
                    return graficalExecutionPlanView;
                default:
                    return null;
            }
        }

        protected override string GetElementOperation(ProfilerElementType elementType)
        {
            // Every element type reports the same Explain operation.
            return QueryProfilerSR.Explain;
        }

        protected override int GetTreeElementImageId(IQueryProfilerElement element)
        {
            // Fixed image ids per element type; any type not listed, including Query and
            // Statistics, falls back to the default id.
            switch (element.ElementType)
            {
                case ProfilerElementType.ExecutionPlanText:
                    return 2100;
                case ProfilerElementType.TopOperations:
                    return 2110;
                case ProfilerElementType.ExecutionPlanXml:
                    return 2215;
                case ProfilerElementType.GraficalExecutionPlan:
                    return 3525;
                case ProfilerElementType.TableIO:
                    return 2111;
                default:
                    return 2109;
            }
        }

        protected override int GetProfilerHistoryNodeImageId(ProfilerHistoryElement element)
        {
            // Chooses between two image ids depending on whether any descendant is a text
            // execution plan.
            return IsElementHaveStatisticReport(element) ? 2112 : 2113;
        }

        protected override object GetElementTag(IQueryProfilerElement element)
        {
            // Only an element whose first child is a Query counts as a batch; anything else has no
            // tag, and its children then show no percentage.
            if (element.Elements == null ||
                element.Elements.Count <= 0 ||
                element.Elements[0].ElementType != ProfilerElementType.Query)
            {
                return null;
            }

            // The tag is the sum of every child's statement cost, boxed as a double, e.g. costs
            // 0.2 and 0.6 give 0.8, which GetElementNodeName then uses as the 100% base.
            double totalCost = 0;
            foreach (IQueryProfilerElement queryElement in element.Elements)
            {
                totalCost += GetRowElementCost(queryElement);
            }

            return totalCost;
        }

        protected override string GetElementNodeName(IQueryProfilerElement element, object tag)
        {
            switch (element.ElementType)
            {
                case ProfilerElementType.ExecutionPlanText:
                    return QueryProfilerSR.PlanTree;
                case ProfilerElementType.ExecutionPlanXml:
                    return QueryProfilerSR.PlanXml;
                case ProfilerElementType.GraficalExecutionPlan:
                    // Data is cast directly, so a graphical plan element must carry a
                    // ShowPlanXMLViewModel; the cost is shown only when the report's cost is not
                    // NaN.
                    var executionPlanData = (ShowPlanXMLViewModel)element.Data;
                    if (!double.IsNaN(executionPlanData.GetStatisticReport().GetCost()))
                    {
                        return String.Format("{0} : {1}", QueryProfilerSR.Diagram,
                            executionPlanData.GetStatisticReport().GetCost());
                    }
                    return QueryProfilerSR.Diagram;
                case ProfilerElementType.TopOperations:
                    return QueryProfilerSR.TopOperations;
                case ProfilerElementType.TableIO:
                    // The cast likewise requires TableIO elements to carry a
                    // QueryStatisticViewModel.
                    var tableIOReport = (QueryStatisticViewModel)element.Data;
                    return String.Format("{0} : {1}", MsSqlProfilerSR.TableIO, tableIOReport.GetTableName());
                case ProfilerElementType.Query:
                    var name = base.GetElementNodeName(element, tag);
                    double totalCost;
                    // A zero or non-double tag leaves the plain name, which avoids dividing by
                    // zero; e.g. cost 0.2 of a 0.8 tag gives "[25.00% : 7ms] name" with
                    // statistics, or "[25.00%] name" without.
                    if (tag is double && (totalCost = (double)tag) > 0)
                    {
                        var qStatistics = GetQueryStatistics(element);
                        var value = GetRowElementCost(element) * 100 / totalCost;
                        if (qStatistics != null)
                        {
                            return String.Format("[{0:F}% : {2}ms] {1}", value, name,
                                qStatistics.ExecutionTimeStatistic.ElapsedTime);
                        }
                        return String.Format("[{0:F}%] {1}", value, name);
                    }
                    return name;
                default:
                    return base.GetQueryElementName(element.Name);
            }
        }

        protected override ToolTipModel GetQueryElementToolTip(IQueryProfilerElement element)
        {
            // The tag is recomputed from the parent history element, so the tooltip percentage
            // matches the node name's percentage.
            var sb = new StringBuilder(element.Name.Length);
            var parentElement = element.Parent as ProfilerHistoryElement;
            double totalCost;
            if (parentElement != null)
            {
                var tag = GetElementTag(parentElement);
                if (tag is double && (totalCost = (double)tag) > 0)
                {
                    sb.AppendFormat("{0}: {1:F}%",
                        MsSqlProfilerSR.EstCost,
                        GetRowElementCost(element)*100/totalCost);
                    sb.AppendLine();
                }
            }
            var qStatistics = GetQueryStatistics(element);
            if (qStatistics != null)
            {
                sb.AppendFormat("{0}: {1} ms", MsSqlProfilerSR.ExecutionTime,
                    qStatistics.ExecutionTimeStatistic.ElapsedTime);
                sb.AppendLine();
            }

            // A blank line separates the statistics from the query text only when some statistics
            // were written.
            if (sb.Length > 0)
            {
                sb.AppendLine();
            }

            sb.Append(element.Name);
            // The title is the Value of the info-table row whose Name is 'Type'; the
            // null-conditional chain gives a null title when the data is not BatchProperties or no
            // row matches.
            var toolTipModel = new ToolTipModel
            {
                Title = (element.Data as BatchProperties)?.GetInfoTable().Select("Name = 'Type'")?.FirstOrDefault()?["Value"].ToString(),
                Text = sb.ToString(),
                MaxWidth = 1000
            };

            return toolTipModel;
        }

        protected override string GetSqlViewerText(ProfilerHistoryElement historyElement,
            IQueryProfilerElement selectedElement)
        {
            // With nothing selected the text is empty; selecting only history or the history node
            // itself shows the whole batch text, and any other selection resolves through
            // GetQueryText.
            if (historyElement == null && selectedElement == null)
                return string.Empty;
            if (selectedElement == null || historyElement == selectedElement)
                return historyElement.SqlText;
            return GetQueryText(selectedElement);
        }

        protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService)
        {
            base.OnVisualStyleChanged(visualStyleService);
            // After a style change the comparison view recomputes batch costs for the current
            // selection.
            var elements = GetSelectedElements(false, false);
            diagramCompareControl.SetBatchCost(elements);
        }

        protected override void ShowInfo(ProfilerHistoryElement historyElement, IQueryProfilerElement element)
        {
            base.ShowInfo(historyElement, element);
            // The description panel is hidden only for the extended Statistics view and shown for
            // every other element.
            if (element.ElementType == ProfilerElementType.Statistics && UseExtendedPropertiesView)
            {
                SetDescriptionVisible(false);
            }
            else
            {
                SetDescriptionVisible(true);
            }
        }

        protected override bool CanCompare(IQueryProfilerElement left, IQueryProfilerElement right)
        {
            // Two history entries are always comparable; otherwise both must carry non-statement
            // BatchProperties data.
            if (left is ProfilerHistoryElement && right is ProfilerHistoryElement)
                return true;

            var leftData = left.Data as BatchProperties;
            if (left.Data is StatementViewModel || leftData == null)
                return false;
            var rightData = right.Data as BatchProperties;
            if (right.Data is StatementViewModel || rightData == null)
                return false;

            // Types match when they are equal or one derives from the other, so a base batch type
            // can be compared with a subclass in either order.
            var leftType = leftData.GetType();
            var rightType = rightData.GetType();
            return leftType == rightType || leftType.IsAssignableFrom(rightType) || rightType.IsAssignableFrom(leftType);
        }

        protected override IProfilerElementView GetViewForElements(IList<IQueryProfilerElement> elements)
        {
            // The comparison view is offered only when it can lay out the given elements; null
            // lets the base pick another way.
            if (!diagramCompareControl.CanLayoutDiagrams(elements))
                return null;
            return diagramCompareControl;
        }

        protected override void ShowCompareInfo(IList<IQueryProfilerElement> elements)
        {
            if (CurrentElementView == diagramCompareControl)
            {
                // During a live refresh that kept the same number of children, the existing
                // diagrams are updated; any other comparison lays them out from scratch.
                if (isLayoutChanged)
                {
                    diagramCompareControl.UpdateDiagrams(elements);
                }
                else
                {
                    diagramCompareControl.LayoutDiagrams(elements);
                }
            }
            else
            {
                // Non-diagram comparisons format the header with Delta in the current culture,
                // then show and fill the extended properties control with the same header and
                // delta.
                var comparePropertiesHeaderText =
                    string.Format(CultureInfo.CurrentCulture, SqlProfilerComparePropertiesHeader, Delta);
                SetHeaderText(comparePropertiesHeaderText);
                PlaceViewOfElement(shpwPlanXMLControl, true);

                shpwPlanXMLControl.CompareElements(elements, comparePropertiesHeaderText, Delta);
            }
        }

        protected override void SelectAll_Invoke(ICommand command, ref CommandStatus status, object data)
        {
            // While the XML viewer has focus, it handles select-all itself instead of the tree.
            if (xmlViewer.ContainsFocus)
            {
                xmlViewer.SelectAll(command, data);
            }
            else
            {
                base.SelectAll_Invoke(command, ref status, data);
            }
        }

        private int GetExecutionTimeInMs(ProfilerHistoryElement element)
        {
            int time = 0;
            // The history element is cast to ProfilerElement; for each child, only the first
            // QueryStatisticViewModel among its own children adds its ElapsedTime, because of the
            // break.
            foreach (IQueryProfilerElement execPlanElement in ((ProfilerElement)element).Elements)
            {
                if (execPlanElement.Elements != null)
                {
                    foreach (IQueryProfilerElement queryElement in execPlanElement.Elements)
                    {
                        var queryData = queryElement.Data as QueryStatisticViewModel;
                        if (queryData != null)
                        {
                            time += queryData.ElapsedTime;
                            break;
                        }
                    }
                }
            }

            return time;
        }

        private static string GetQueryText(IQueryProfilerElement element)
        {
            if (element.Data is BatchProperties)
            {
                // For batch data the element's Name wins; if it is empty, the SqlQuery of the
                // first child holding a ShowPlanXML is used.
                if (!string.IsNullOrEmpty(element.Name))
                {
                    return element.Name;
                }
                if (element.Elements != null)
                {
                    for (int i = 0; i < element.Elements.Count; ++i)
                    {
                        var planXML = element.Elements[i].Data as ShowPlanXML;
                        if (planXML != null)
                        {
                            return planXML.SqlQuery;
                        }
                    }
                }
            }
            else
            {
                // Other elements use their own plan's query, then the first sibling's plan; when
                // none is found the result is an empty string.
                var queryData = element.Data as ShowPlanXML;
                if (queryData != null)
                {
                    return queryData.SqlQuery;
                }
                if (element.Parent != null && element.Parent.Elements != null)
                {
                    for (int i = 0; i < element.Parent.Elements.Count; ++i)
                    {
                        queryData = element.Parent.Elements[i].Data as ShowPlanXML;
                        if (queryData != null)
                        {
                            return queryData.SqlQuery;
                        }
                    }
                }
            }
            return string.Empty;
        }

        private QueryStatistics GetQueryStatistics(IQueryProfilerElement element)
        {
            // Returns the statistics of the first QueryStatisticViewModel child, or null, in which
            // case callers leave out the execution time.
            foreach (IQueryProfilerElement certainElement in element.Elements)
            {
                var report = certainElement.Data as QueryStatisticViewModel;
                if (report != null)
                    return report.GetStatistics();
            }

            return null;
        }

        private double GetRowElementCost(IQueryProfilerElement element)
        {
            // Cost of the first StatementViewModel child, or 0 when there is none, so such
            // elements add nothing to the batch total and show 0%.
            foreach (IQueryProfilerElement certainElement in element.Elements)
            {
                var report = certainElement.Data as StatementViewModel;
                if (report != null)
                    return report.GetCost();
            }

            return 0;
        }

        private bool IsElementHaveStatisticReport(ProfilerElement element)
        {
            // Depth-first search for an ExecutionPlanText element; children are enumerated as
            // ProfilerElement, so the foreach cast throws for any other child type.
            if (element.Elements == null || element.Elements.Count == 0)
                return false;

            foreach (ProfilerElement profilerElement in element.Elements)
            {
                if (profilerElement.ElementType == ProfilerElementType.ExecutionPlanText ||
                    IsElementHaveStatisticReport(profilerElement))
                    return true;
            }

            return false;
        }

        private void UpdateLiveElement(IQueryProfilerElement left, IQueryProfilerElement right)
        {
            var list = ProfilerHistory;
            // The old entry is replaced in place, keeping its position in history; if it is not
            // found, the history is left unchanged.
            int index = list.IndexOf(left as ProfilerHistoryElement);
            if (index >= 0)
                list[index] = right as ProfilerHistoryElement;
            // Layout counts as unchanged only when the entry was found and the old and new
            // elements have the same number of children.
            isLayoutChanged = (index >= 0 && left.Elements.Count == right.Elements.Count);
            try
            {
                // The refresh keeps the focused element's type, or falls back to the default type
                // when nothing is focused.
                var element = GetFocusedElement();
                RefreshHistory(element != null ? element.ElementType : DefaultProfileElementType, true);
            }
            finally
            {
                // The flag is reset even if the refresh throws, so a later comparison never
                // updates diagrams by mistake.
                isLayoutChanged = false;
            }
        }

        private void ShpwPlanXMLControl_SelectedResultChanged(object sender, EventArgs e)
        {
            // Resolves the selected element's parent history entry so the SQL viewer shows the
            // matching batch or query text.
            var element = shpwPlanXMLControl.GetSelectedElement();
            var historyElement = GetParentHistoryElement(element);
            UpdateViewerText(historyElement, element);
        }

        private void GraficalExecutionPlanView_SelectedResultChanged(object sender, EventArgs e)
        {
            var element = graficalExecutionPlanView.GetSelectedElement();
            var historyElement = GetParentHistoryElement(element);
            UpdateViewerText(historyElement, element);
        }
    }
}
