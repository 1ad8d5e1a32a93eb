/*
 * Builds the schema source-control engine by registering a task type for each hj key and wiring
 * three controllers to one shared context. Refresh, commit and get-latest requests each go to
 * their own controller, together with a GbN that holds the operation kind and a pair of jc values.
 * evN and PvJ move each item between the lists that aW3() exposes. For data items they also turn
 * the one-sided and both-changed source-control states into plain comparison states, and the two
 * methods map the one-sided states in opposite directions.
 */
namespace ib
{
    using Devart.SytaTor.SourceControl;
    using Devart.Shell;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal class SchemaSourceControlEngine : Nbk
    {
        private gbg refreshController;

        private kbI sharedContext;

        private Da commitController;

        private rd getLatestController;

        public SchemaSourceControlEngine(IIocContainer container, VbK session) : base(container, session)
        {
            // Each registration pairs an hj key with a task type and a number. Compare is the only
            // key registered with 2 and RefreshRepository the only one with 3; every other key
            // uses 1.
            this.nWt().wQP().YnP(hj.Compare, typeof(SchemaCompareTask), 2);
            this.nWt().wQP().YnP(hj.Synchronize, typeof(SchemaSynchronizeTask), 1);
            this.nWt().wQP().YnP(hj.SynchronizeData, typeof(nw), 1);
            this.nWt().wQP().YnP(hj.RefreshRepository, typeof(Tx), 3);
            this.nWt().wQP().YnP(hj.Checkin, typeof(xF), 1);
            this.nWt().wQP().YnP(hj.Revert, typeof(zL), 1);
            this.nWt().wQP().YnP(hj.Dummy, typeof(cS), 1);
            this.nWt().wQP().YnP(hj.Checkout, typeof(Cz), 1);
            this.nWt().wQP().YnP(hj.ThreeWayCompare, typeof(Pbn), 1);
            this.nWt().wQP().YnP(hj.ThreeWayCompareStaticData, typeof(re), 1);
            this.nWt().wQP().YnP(hj.StartSourceFolderVerifying, typeof(dB), 1);
            this.nWt().wQP().YnP(hj.VerifySourceFolder, typeof(fh), 1);
            // The shared context is created first because all three controllers below receive this
            // same instance.
            this.sharedContext = new kbI(this.aW3(), this.nWt());
            this.refreshController = new gbg(this.aW3(), this.nWt(), this.sharedContext);
            this.commitController = new Da(this.aW3(), this.nWt(), this.sharedContext);
            this.getLatestController = new rd(this.aW3(), this.nWt(), this.sharedContext);
        }

        protected override Task rva(Ui request)
        {
            // Refresh passes jc.None for both values, while commit and get-latest below pass
            // Database and SourceFolder in opposite orders.
            return this.refreshController.UnC(request, new GbN(DU.Refresh, jc.None, jc.None));
        }

        protected override Task Wv6(Ui request)
        {
            return this.commitController.UnC(request, new GbN(DU.Commit, jc.Database, jc.SourceFolder));
        }

        protected override Task WvK(Ui request)
        {
            return this.getLatestController.UnC(request, new GbN(DU.GetLatest, jc.SourceFolder, jc.Database));
        }

        protected override void evN(IEnumerable<qP> items)
        {
            foreach (qP current in items)
            {
                // Each item is added to mgB() and removed from Lgh() before its state is remapped,
                // whatever its object type.
                this.aW3().mgB().Add(current);
                this.aW3().Lgh().Remove(current);
                // Only data items are remapped. For example, a data item in
                // RemoteChangedLocalUnlinked becomes InTarget here but InSource in PvJ.
                // BothChanged becomes Different in both methods.
                if (current.bTS() == ComparisonObjectType.Data)
                {
                    if (current.GO() == SourceControlComparisonState.RemoteChangedLocalUnlinked)
                    {
                        current.Q8(SourceControlComparisonState.InTarget);
                    }
                    else if (current.GO() == SourceControlComparisonState.LocalChangedRemoteUnlinked)
                    {
                        current.Q8(SourceControlComparisonState.InSource);
                    }
                    else if (current.GO() == SourceControlComparisonState.BothChanged)
                    {
                        current.Q8(SourceControlComparisonState.Different);
                    }
                    // sTp runs for every data item, including one whose state matched none of the
                    // three cases and so was left unchanged.
                    current.sTp();
                }
            }
        }

        protected override void PvJ(IEnumerable<qP> items)
        {
            foreach (qP current in items)
            {
                if (current.bTS() == ComparisonObjectType.Data)
                {
                    if (current.GO() == SourceControlComparisonState.RemoteChangedLocalUnlinked)
                    {
                        // These are the reverse of the one-sided mappings in evN:
                        // RemoteChangedLocalUnlinked becomes InSource and
                        // LocalChangedRemoteUnlinked becomes InTarget.
                        current.Q8(SourceControlComparisonState.InSource);
                    }
                    else if (current.GO() == SourceControlComparisonState.LocalChangedRemoteUnlinked)
                    {
                        current.Q8(SourceControlComparisonState.InTarget);
                    }
                    else if (current.GO() == SourceControlComparisonState.BothChanged)
                    {
                        current.Q8(SourceControlComparisonState.Different);
                    }
                    current.KT0();
                }
                else
                {
                    // Items that are not data are passed to the static hD instead of being
                    // remapped.
                    qP.hD(current);
                }
                // Unlike evN, the item moves to dgc() and leaves Lgh() only after its state has
                // been handled.
                this.aW3().dgc().Add(current);
                this.aW3().Lgh().Remove(current);
            }
        }
    }
}
