/*
 * Persists SQL Server profiling history as XML, adding wait statistics to each history element and
 * execution plans with query statistics to each profiler element on top of the base history
 * serializer. Saving and loading share the currentPlan field. On save, a plan and its statistics
 * are written only when the plan differs from the one written just before. On load, a node without
 * a ShowPlanXML child reuses the plan read most recently. Elements must therefore be saved and
 * loaded in the same order, so that statements sharing one plan are stored once and resolved back
 * against it.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics;
using Devart.Shell;
using s84U;

namespace Devart.SytaTor.SqlServer.Profiler
{
    /// <summary>
    /// Saves and loads the profiling history with execution plans, statistics and wait statistics.
    /// </summary>
    internal class SqlServerProfilerHistorySerializer : SqlProfilerHistorySerializer
    {
        /// <summary>
        /// Stores the last saved or loaded execution plan.
        /// </summary>
        private ShowPlanXML currentPlan;

        /// <summary>
        /// Serializes execution plans.
        /// </summary>
        private readonly XmlSerializer planSerializer;

        /// <summary>
        /// Serializes query statistics.
        /// </summary>
        private readonly XmlSerializer statisticsSerializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerProfilerHistorySerializer"/> class.
        /// </summary>
        /// <param name="container">The services container.</param>
        public SqlServerProfilerHistorySerializer(IIocContainer container)
            : base(container)
        {
            // Both serializers are built once and reused for every element this instance saves or
            // loads.
            this.planSerializer = new XmlSerializer(typeof(ShowPlanXML));
            this.statisticsSerializer = new XmlSerializer(typeof(QueryStatistics));
        }

        /// <summary>
        /// Saves the properties of the history element including the wait statistics.
        /// </summary>
        protected override void SaveProfilerHistoryElementProperties(XmlWriter writer, ProfilerHistoryElement element)
        {
            base.SaveProfilerHistoryElementProperties(writer, element);

            // Wait statistics are written only when the element's data is a StatisticsDataTable
            // with a WaitStats table, and LoadProfilerResult reads them back under the same
            // element names.
            StatisticsDataTable properties = ((ProfilerElement)element).Data as StatisticsDataTable;
            if (properties != null && properties.WaitStats != null)
            {
                writer.WriteStartElement("WaitStats");
                // Each row becomes a WaitStatsRow element with one child per column, named after
                // that column; for example, a column named WaitType gives a WaitType element
                // holding the row's value.
                foreach (DataRow row in properties.WaitStats.Rows)
                {
                    writer.WriteStartElement("WaitStatsRow");
                    foreach (DataColumn column in properties.WaitStats.Columns)
                    {
                        writer.WriteStartElement(column.ColumnName);
                        object value = row[column];
                        // Null and DBNull values leave the column element empty, so every column
                        // still appears in every row.
                        if (value != null && !(value is DBNull))
                        {
                            writer.WriteValue(value);
                        }

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Saves the profiler element with its execution plan and statistics.
        /// </summary>
        protected override void SaveProfilerElement(XmlWriter writer, ProfilerElement element)
        {
            if (element.Data == null)
            {
                throw new InvalidOperationException("Could not save a data of profiler element. The data is null.");
            }

            // Only StatementPropertyData is supported, and its StatementId is later passed to
            // GetStatement on load to pick the statement within the plan.
            StatementPropertyData statementData = element.Data as StatementPropertyData;
            if (statementData == null)
            {
                throw new NotSupportedException(string.Format("Could not save the profiler data of type '{0}'.", element.Data.GetType().FullName));
            }

            writer.WriteAttributeString("StatementId", statementData.StatementId.ToString());

            ShowPlanXML plan = null;
            QueryStatistics statistics = null;
            if (element.Elements != null)
            {
                // Scans the child elements and keeps the first plan view model and the first
                // statistics view model found.
                for (int i = 0; i < element.Elements.Count; i++)
                {
                    if (plan == null)
                    {
                        ShowPlanXMLViewModel planData = element.Elements[i].Data as ShowPlanXMLViewModel;
                        if (planData != null)
                        {
                            plan = planData.Plan;
                        }
                    }

                    if (statistics == null)
                    {
                        QueryStatisticViewModel statisticsData = element.Elements[i].Data as QueryStatisticViewModel;
                        if (statisticsData != null)
                        {
                            statistics = statisticsData.Statistics;
                        }
                    }
                }
            }

            // For example, when statements 1 and 2 of the same plan are saved in turn, statement 1
            // writes Actual, SqlQuery, the plan and its statistics. Statement 2 finds the same
            // plan in currentPlan and writes only StatementId.
            if (plan != this.currentPlan)
            {
                writer.WriteAttributeString("Actual", plan.Actual.ToString());
                writer.WriteAttributeString("SqlQuery", plan.SqlQuery);
                this.currentPlan = plan;

                // The nested writer omits the XML declaration so the plan can be embedded inside
                // the element being written.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                this.planSerializer.Serialize(XmlWriter.Create(writer, settings), this.currentPlan);

                if (statistics != null)
                {
                    // Statistics are written only together with a newly written plan.
                    this.statisticsSerializer.Serialize(writer, statistics);
                }
            }
        }

        /// <summary>
        /// Loads the profiler result including the wait statistics.
        /// </summary>
        protected override ProfilerHistoryElement LoadProfilerResult(XmlNode node)
        {
            ProfilerHistoryElement result = base.LoadProfilerResult(node);
            if (result != null)
            {
                // WaitStats is looked up as a direct child of the result node, matching what
                // SaveProfilerHistoryElementProperties writes.
                XmlNode waitStatsNode = node.SelectSingleNode("WaitStats");
                if (waitStatsNode != null)
                {
                    DataTable waitStats = new DataTable();
                    // The table is filled from the WaitStatsRow elements by LoadDataTable before
                    // it is attached to the result's data.
                    this.LoadDataTable(waitStats, waitStatsNode, "WaitStatsRow");
                    ((StatisticsDataTable)((ProfilerElement)result).Data).WaitStats = waitStats;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the profiler element with its execution plan and statistics.
        /// </summary>
        protected override ProfilerElement LoadProfilerElement(XmlNode node)
        {
            QueryStatistics statistics = null;
            if (node.HasChildNodes)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "ShowPlanXML")
                    {
                        StringReader planReader = new StringReader(child.OuterXml);
                        // The plan read here replaces currentPlan and serves this node and any
                        // later node that has no plan of its own.
                        this.currentPlan = (ShowPlanXML)this.planSerializer.Deserialize(planReader);
                        // The raw plan XML is kept on the plan, while Actual and SqlQuery come
                        // from this node's attributes, which the saver writes only on nodes that
                        // carry a plan.
                        this.currentPlan.Xml = child.OuterXml;
                        this.currentPlan.Actual = bool.Parse(node.Attributes["Actual"].Value);
                        this.currentPlan.SqlQuery = node.Attributes["SqlQuery"].Value;
                    }
                    else if (child.Name == "QueryStatistics")
                    {
                        StringReader statisticsReader = new StringReader(child.OuterXml);
                        statistics = (QueryStatistics)this.statisticsSerializer.Deserialize(statisticsReader);
                    }
                }
            }

            // The statement is chosen from currentPlan by StatementId, and statistics stays null
            // when the node has no QueryStatistics child.
            return SqlServerQueryProfiler.CreateProfileElement(
                this.currentPlan,
                this.currentPlan.GetStatement(int.Parse(node.Attributes["StatementId"].Value)),
                statistics);
        }

        /// <summary>
        /// Creates a table for the profiler result properties.
        /// </summary>
        protected override DataTable GetProfilerResultPropertiesTable(string tableName)
        {
            // A StatisticsDataTable is returned so wait statistics can be attached to it on save
            // and load.
            StatisticsDataTable table = new StatisticsDataTable();
            table.TableName = tableName;
            return table;
        }
    }
}
