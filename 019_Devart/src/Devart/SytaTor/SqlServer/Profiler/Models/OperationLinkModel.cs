/*
 * A diagram link between two operation models. It carries data-flow information built from the
 * BaseModel of the link's InModel, starts with a row-based line width, and has a real-time flag
 * fixed at construction.
 */
namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    using Devart.Diagram;

    internal class OperationLinkModel : LinkModel
    {
        internal OperationLinkModel(OperationModel parent, OperationModel child, bool realTime) : base(parent, null, child, null)
        {
            this.DataFlowInfo = new DataflowInfo(((OperationModel)base.InModel).BaseModel);
            this.LineWidthState = LineWidthTypeState.LineWidthRows;
            this.RealTime = realTime;
        }

        public LineWidthTypeState LineWidthState { get; set; }
        
        public DataflowInfo DataFlowInfo { get; }

        public bool RealTime { get; private set; }
    }
}
