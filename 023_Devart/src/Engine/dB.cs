using System.IO;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Starts the verifying of the linked folder: the folder is made when it is not there yet (a
/// new working folder).
/// </summary>
internal class dB : cv
{
    public dB(VbK session, tC host)
        : base(session, host)
    {
    }

    protected override Task jvh(CancellationToken cancellationToken)
    {
        Directory.CreateDirectory(aDf().Link.SourceFolderFullPath);
        return Task.FromResult(0);
    }
}
