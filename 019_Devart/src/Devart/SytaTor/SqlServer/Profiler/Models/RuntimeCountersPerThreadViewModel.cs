/*
 * Tree row that pairs a showplan document with an existing statement row and mirrors it. Its
 * children are the statement's own child nodes, and its warning flag combines the statement's
 * warnings with CheckChildWarnings.
 */
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;
namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    using System.Collections.Generic;

    internal class RuntimeCountersPerThreadViewModel : AbstractCellTreeListData
    {
        private bool? hasWarnings;

        public RuntimeCountersPerThreadViewModel(ShowPlanXML plan, AbstractCellTreeListData parent)
        {
            this.Plan = plan;
            this.StatementModel = parent as StatementViewModel;
            // The parent must be a StatementViewModel; anything else, including null, throws
            // ArgumentNullException.
            if (this.StatementModel == null)
            {
                throw new System.ArgumentNullException("viewModel", "Unexpected the type of view model.");
            }
        }

        public ShowPlanXML Plan { get; }

        public StatementViewModel StatementModel { get; private set; }

        public override bool HasWarnings
        {
            get
            {
                // Evaluated on the first read only; later reads return the cached value.
                if (!this.hasWarnings.HasValue)
                {
                    this.hasWarnings = this.StatementModel.HasWarnings || CheckChildWarnings();
                }

                return this.hasWarnings.Value;
            }
        }

        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            return this.StatementModel.GetChildNodes();
        }
    }
}
