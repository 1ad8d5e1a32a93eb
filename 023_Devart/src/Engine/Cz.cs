using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.VersionControl;

/// <summary>
/// Checks the linked folder out: the repository's client connects and brings the folder to
/// its latest revision.
/// </summary>
internal class Cz : cv
{
    public Cz(VbK session, tC host)
        : base(session, host)
    {
    }

    protected override async Task jvh(CancellationToken cancellationToken)
    {
        VbK session = aDf();
        using (IVersionControlClient client = VersionControlFactory.CreateClient(session.Link.RepositoryInfo))
        {
            await client.ConnectAsync().ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            await client.GetLatestAsync(session.Link.SourceFolderPath).ConfigureAwait(false);
        }
    }
}
