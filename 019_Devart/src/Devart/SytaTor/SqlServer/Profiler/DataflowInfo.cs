using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler
{
    [GeneratedCode("xsd", "")]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    internal class DataflowInfo
    {
        public DataflowInfo(AbstractCellTreeListData element)
        {
            object component = PlanDescriptor.GetDescribedComponent(element);
            if (component == null)
                return;

            RelOpType relOp = component as RelOpType;
            if (relOp == null)
            {
                var cursorOperation = component as CursorPlanTypeOperation;
                if (cursorOperation != null)
                    relOp = cursorOperation.QueryPlan.RelOp;
            }

            if (relOp == null)
            {
                var statement = component as BaseStmtInfoType;
                if (statement == null)
                    return;
                EstimatedRows = statement.StatementEstRows;
                return;
            }

            var operation = element as RelOperationViewModel;
            if (operation != null)
            {
                HasActualRows = HasActualDataSize = operation.HasActualRows;
                ActualRows = operation.ActualRows;
                ActualDataSize = ProfilerUtils.ToDataSize(operation.ActualDatafowSize);
                EstimatedRows = operation.EstRows;
                EstimatedRowSize = ProfilerUtils.ToDataSize(operation.EstRowSize);
                EstimatedDataSize = ProfilerUtils.ToDataSize(operation.EstDataSize);
                PhysicalOperation = relOp.PhysicalOperation;
            }
        }

        [Browsable(false)]
        public string PhysicalOperation { get; private set; }

        [Browsable(false)]
        public bool HasActualRows { get; private set; }

        public ulong ActualRows { get; private set; }

        [Browsable(false)]
        public bool HasActualDataSize { get; private set; }

        public DataSize ActualDataSize { get; private set; }

        public double EstimatedRows { get; private set; }

        public DataSize EstimatedRowSize { get; private set; }

        public DataSize EstimatedDataSize { get; private set; }
    }
}
