/*
 * Builds the refresh operation's tasks and turns its comparison into change lists. Prepare adds
 * the load, folder-start, verify and compare tasks under the root, plus a static-data comparison
 * when the link has static-data tables. The steps run in that order, so the compare sees the
 * objects the earlier steps loaded. Complete stores the comparison on the session, clears the
 * change lists and sorts each non-equal schema pair and each data item by state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl;
using ib;

/// <summary>
/// The refresh: loads the database, reads the linked folder, compares them and makes the
/// change items: what only the database has is a local change, what only the folder has a
/// remote change, what both have differently a changed item (likewise for the data of the
/// static-data tables).
/// </summary>
internal class gbg : kbI
{
    private readonly kbI shared;
    /// <summary>
    /// Set by Prepare and read by Complete, so Complete relies on Prepare of the same run.
    /// </summary>
    private SchemaCompareTask compare;
    private re data;

    public gbg(ChangeLists changes, tC host, kbI shared)
        : base(changes, host)
    {
        this.shared = shared;
    }

    protected override List<Func<CancellationToken, Task>> Prepare(cv root, Ui request, GbN operation)
    {
        Tx load = AddTask<Tx>(root, hj.RefreshRepository);
        dB start = AddTask<dB>(root, hj.StartSourceFolderVerifying);
        fh verify = AddTask<fh>(root, hj.VerifySourceFolder);
        // Both branches yield a SchemaCompareTask, so Complete reads ComparisonResult the same way
        // for either workflow.
        compare = Session.Link.WorkflowType == DatabaseDevelopmentModelType.Shared ? AddTask<Pbn>(root, hj.ThreeWayCompare) : AddTask<SchemaCompareTask>(root, hj.Compare);
        data = Session.Link.StaticDataTables.Count > 0 ? AddTask<re>(root, hj.ThreeWayCompareStaticData) : null;
        // CompareStep with false makes the database the source and the folder the target, so
        // database-only objects come out as InSource and land in the local list.
        List<Func<CancellationToken, Task>> steps = new List<Func<CancellationToken, Task>>
        {
            load.RunAsync,
            start.RunAsync,
            verify.RunAsync,
            CompareStep(compare, false)
        };
        if (data != null)
            steps.Add(data.RunAsync);
        return steps;
    }

    protected override void Complete(Ui request, GbN operation)
    {
        Session.LastComparison = compare.ComparisonResult;
        // Clearing first makes each refresh replace the lists instead of appending to them.
        Changes.Clear();
        foreach (ISchemaComparisonObject pair in compare.ComparisonResult.ComparisonObjects.OfType<ISchemaComparisonObject>())
        {
            if (pair.State == Devart.SytaTor.ComparisonState.Equal)
                continue;
            Add(new qP(pair, ComparisonObjectType.Schema));
        }
        if (data != null)
        {
            foreach (qP item in data.DataItems)
                Add(item);
        }
    }

    private void Add(qP item)
    {
        // Database-only items (InSource, LocalChangedRemoteUnlinked) go to mgB's list and
        // folder-only items to dgc's; every other state falls to Lgh's.
        switch (item.GO())
        {
            case SourceControlComparisonState.InSource:
            case SourceControlComparisonState.LocalChangedRemoteUnlinked:
                Changes.mgB().Add(item);
                break;
            case SourceControlComparisonState.InTarget:
            case SourceControlComparisonState.RemoteChangedLocalUnlinked:
                Changes.dgc().Add(item);
                break;
            default:
                Changes.Lgh().Add(item);
                break;
        }
    }
}
