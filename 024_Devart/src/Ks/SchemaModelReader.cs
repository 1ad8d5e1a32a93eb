using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
    /// <summary>
    /// The older name of the base of the readers of schema objects (SqlSchemaModelReader).
    /// </summary>
    internal abstract class SchemaModelReader : ObjectReaderBase
    {
        protected SchemaModelReader(string name) : base(name)
        {
        }
    }
}
