/*
 * Base class for nodes that a DevExpress TreeList reads in virtual mode. Subclasses override the
 * display properties and GetChildNodesInternal. This class builds the child list once, replacing
 * each node that PlanNodeFilter hides with that node's own children, and caches the result.
 * GetChildren and Children reuse the same cache, and InternalHasError walks it recursively to find
 * warnings. The auto-properties have private setters that nothing in this class calls, so unless a
 * subclass overrides them they return null or zero.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;

using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.UI.Shared;
using Devart.SytaTor.UI.Shared.Controls;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual
{
    internal abstract class AbstractCellTreeListData : TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Null until VirtualTreeGetChildNodes builds it. It stays null when GetChildNodesInternal
        /// returns null, so the build is retried on each request.
        /// </summary>
        private List<AbstractCellTreeListData> children = null;

        #region Properties

        public abstract int ImageIndex { get; }

        public virtual string Description { get; private set; }

        public virtual string ShortDescription { get; private set; }

        public virtual bool HasWarnings
        {
            get { return false; }
        }

        public virtual object StatementValue { get; private set; }

        public virtual object ObjectValue { get; private set; }

        public virtual double EstCPUPercentCostValue { get; private set; }

        public virtual double EstIOPercentCostValue { get; private set; }

        public virtual double EstOperatorPercentCostValue { get; private set; }

        public virtual double EstExecutions { get; private set; }

        public virtual double EstSubtreeCostValue { get; private set; }

        public virtual double EstCPUCostValue { get; private set; }

        public virtual double EstIOCostValue { get; private set; }

        public virtual double EstOperatorCostValue { get; private set; }

        public virtual double EstTotalCostValue { get; private set; }

        public virtual ulong EstRows { get; private set; }

        public virtual double EstRowSize { get; private set; }

        public virtual double EstDataSize { get; private set; }
        #endregion


        /// <summary>
        /// The visible child nodes (null when there are none); the plan diagram lays them out.
        /// </summary>
        public IList<AbstractCellTreeListData> Children
        {
            get { return GetChildren(); }
        }

        /// <summary>
        /// Returns the cached list, which can be empty, or null when the node has no raw children.
        /// </summary>
        public List<AbstractCellTreeListData> GetChildren()
        {
            if (this.children != null)
                return children;

            // The info object exists only so the build can run; its Children output is ignored
            // here and the cached field is returned instead.
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(null);
            this.VirtualTreeGetChildNodes(info);
            return children;
        }

        #region IVirtualTreeListData Members

        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            if (this.children == null)
            {
                List<AbstractCellTreeListData> raw = this.GetChildNodesInternal();
                // Leaves info.Children as the caller set it and keeps the cache null.
                if (raw == null)
                    return;
                children = new List<AbstractCellTreeListData>();
                // nodes that are not shown are replaced by their own child nodes
                foreach (AbstractCellTreeListData node in raw)
                {
                    if (PlanNodeFilter.IsVisible(node))
                    {
                        children.Add(node);
                    }
                    else
                    {
                        // A hidden node is replaced by its raw children, and they are not filtered
                        // again. Raw children [A visible, B hidden with children C and D] give [A,
                        // C, D].
                        List<AbstractCellTreeListData> newChildren = node.GetChildNodesInternal();
                        if (newChildren != null && newChildren.Count > 0)
                            children.AddRange(newChildren);
                    }
                }
            }
            // An empty list is reported as null, so the tree shows no expand button for the node.
            info.Children = children.Count > 0 ? children : null;
        }

        public override string ToString()
        {
            // The tree text of the node comes from StatementValue when a subclass supplies one.
            return (StatementValue == null) ? base.ToString() : StatementValue.ToString();
        }
        #endregion
        protected virtual List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            return null;
        }

        #region Public Methods

        protected bool CreateErrorNode(QueryPlanType node)
        {
            // Only tests the plan and creates nothing. A null plan yields false; otherwise it is
            // true when any of warnings, missing indexes or unmatched indexes is present.
            return node != null && ((node.Warnings != null && !node.Warnings.IsEmpty) || (node.MissingIndexes != null && node.MissingIndexes.Length > 0) || (node.UnmatchedIndexes != null && !node.UnmatchedIndexes.IsEmpty));
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Depth-first search over the cached children, building each child's cache along the way.
        /// It stops at the first child whose HasWarnings is true or whose subtree reports an error.
        /// The node's own HasWarnings is not checked.
        /// </summary>
        protected bool InternalHasError()
        {
            if (this.children == null)
                this.children = this.GetChildren();
            if (children == null)
                return false;
            for (int i = 0; i < children.Count; i++)
            {
                if (children[i].HasWarnings)
                    return true;
                if (children[i].InternalHasError())
                    return true;
            }
            return false;
        }
        #endregion
    }
}
