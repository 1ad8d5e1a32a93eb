using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older name of the base of the readers of schema objects (SqlSchemaModelReader).
    /// </summary>
    internal abstract class csI : ObjectReaderBase
    {
        protected csI(string name) : base(name)
        {
        }
    }
}
