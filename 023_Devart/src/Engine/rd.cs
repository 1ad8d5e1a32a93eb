using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Compare;
using ib;

/// <summary>
/// Get latest (and undo): checks the linked folder out, reads it, loads the database, compares
/// the folder with it and runs the script of the chosen objects on the database (the direct
/// strategy, with the dependency sets of both sides); undo does the same with the revert task.
/// The data scripts of the chosen static-data tables are loaded. The synchronized comparison
/// objects are the request's result.
/// </summary>
internal class rd : kbI
{
    private readonly kbI shared;
    private SchemaCompareTask compare;

    public rd(ChangeLists changes, tC host, kbI shared)
        : base(changes, host)
    {
        this.shared = shared;
    }

    protected override List<Func<CancellationToken, Task>> Prepare(cv root, Ui request, GbN operation)
    {
        Cz checkout = AddTask<Cz>(root, hj.Checkout);
        fh verify = AddTask<fh>(root, hj.VerifySourceFolder);
        Tx load = AddTask<Tx>(root, hj.RefreshRepository);
        compare = AddTask<SchemaCompareTask>(root, hj.Compare);
        SchemaSynchronizeTask synchronize = request.Operation == DU.Undo ? AddTask<zL>(root, hj.Revert) : AddTask<SchemaSynchronizeTask>(root, hj.Synchronize);
        synchronize.SourceKind = operation.Source;
        synchronize.TargetKind = operation.Target;
        nw data = AddDataTask(root, request, operation);
        List<Func<CancellationToken, Task>> steps = new List<Func<CancellationToken, Task>>
        {
            checkout.RunAsync,
            verify.RunAsync,
            load.RunAsync,
            CompareStep(compare, true),
            ct =>
            {
                Select(compare.ComparisonResult, request);
                Session.SourceObjects = Session.FolderObjects;
                Session.ExecutedBatches = new List<string>();
                synchronize.ComparisonResult = compare.ComparisonResult;
                return synchronize.RunAsync(ct);
            }
        };
        if (data != null)
            steps.Add(data.RunAsync);
        return steps;
    }

    protected override void Complete(Ui request, GbN operation)
    {
        foreach (ISchemaComparisonObject pair in compare.ComparisonResult.ComparisonObjects.OfType<ISchemaComparisonObject>().Where(p => p.Include))
            request.Result.Add(pair);
        Changes.Remove(request.HasItems ? request.Items : Changes.All);
    }
}
