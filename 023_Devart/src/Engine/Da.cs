using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.VersionControl;
using ib;

/// <summary>
/// The commit: loads the database, compares it with the linked folder, writes the scripts of
/// the chosen objects into the folder (the script-folder strategy), the data scripts of the
/// chosen static-data tables, and checks the files in with the message and the work item.
/// </summary>
internal class Da : kbI
{
    private readonly kbI shared;

    public Da(ChangeLists changes, tC host, kbI shared)
        : base(changes, host)
    {
        this.shared = shared;
    }

    protected override List<Func<CancellationToken, Task>> Prepare(cv root, Ui request, GbN operation)
    {
        Tx load = AddTask<Tx>(root, hj.RefreshRepository);
        dB start = AddTask<dB>(root, hj.StartSourceFolderVerifying);
        fh verify = AddTask<fh>(root, hj.VerifySourceFolder);
        SchemaCompareTask compare = AddTask<SchemaCompareTask>(root, hj.Compare);
        SchemaSynchronizeTask synchronize = AddTask<SchemaSynchronizeTask>(root, hj.Synchronize);
        synchronize.SourceKind = operation.Source;
        synchronize.TargetKind = operation.Target;
        nw data = AddDataTask(root, request, operation);
        xF checkin = AddTask<xF>(root, hj.Checkin);
        checkin.Message = request.Message;
        List<Func<CancellationToken, Task>> steps = new List<Func<CancellationToken, Task>>
        {
            load.RunAsync,
            start.RunAsync,
            verify.RunAsync,
            CompareStep(compare, false),
            ct =>
            {
                Select(compare.ComparisonResult, request);
                Session.SourceObjects = Session.DatabaseObjects;
                Session.RevisionItems = new List<IRevisionItem>();
                synchronize.ComparisonResult = compare.ComparisonResult;
                return synchronize.RunAsync(ct);
            }
        };
        if (data != null)
            steps.Add(data.RunAsync);
        steps.Add(checkin.RunAsync);
        return steps;
    }

    protected override void Complete(Ui request, GbN operation)
    {
        Changes.Remove(request.HasItems ? request.Items : Changes.All);
    }
}
