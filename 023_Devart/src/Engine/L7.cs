using Devart.Shell;
using Devart.SytaTor.SourceControl.Implementation;
using ib;

/// <summary>
/// The engine of a database developed in the shared model (one database for the team): the
/// refresh compares with the shared comparison task (ThreeWayCompare).
/// </summary>
internal class L7 : SchemaSourceControlEngine, ISourceControlOperations
{
    public L7(IIocContainer container, VbK session)
        : base(container, session)
    {
    }
}
