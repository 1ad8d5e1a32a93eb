using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// A task that does no work of its own: the root of an operation's tree, which stands for the
/// whole operation.
/// </summary>
internal class cS : cv
{
    public cS(VbK session, tC host)
        : base(session, host)
    {
    }

    protected override Task jvh(CancellationToken cancellationToken)
    {
        return Task.FromResult(0);
    }
}
