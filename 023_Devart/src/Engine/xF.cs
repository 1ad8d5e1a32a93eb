using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.VersionControl;

/// <summary>
/// Checks the files the synchronization wrote in: the repository's client commits them with
/// the message and the session's work item; the revision is kept in session.LastRevision.
/// </summary>
internal class xF : cv
{
    public xF(VbK session, tC host)
        : base(session, host)
    {
    }

    public string Message { get; set; }

    protected override async Task jvh(CancellationToken cancellationToken)
    {
        VbK session = aDf();
        using (IVersionControlClient client = VersionControlFactory.CreateClient(session.Link.RepositoryInfo))
        {
            await client.ConnectAsync().ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            session.LastRevision = await client.CommitAsync(session.Link.SourceFolderPath, session.RevisionItems, Message, session.WorkItem.TaskId, session.WorkItem.AssociationType).ConfigureAwait(false);
        }
    }
}
