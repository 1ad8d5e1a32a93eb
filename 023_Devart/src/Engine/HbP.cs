using System.Collections.Generic;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl.Implementation;
using ib;

/// <summary>
/// The engine of a database developed in the dedicated model (a database of the developer's
/// own).
/// </summary>
internal class HbP : SchemaSourceControlEngine, ISourceControlOperations
{
    public HbP(IIocContainer container, VbK session)
        : base(container, session)
    {
    }
}
