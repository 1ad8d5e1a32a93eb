/*
 * Declares the index manager shortcut context through its attribute alone. The class has no
 * members or behavior of its own.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace IndexManagement
{
    [ShortcutContext(Id = "IndexManager", Name = "ContextIndexManager", Resource = typeof(SqlIndexManagerSR), Feature = "IndexManager")]
    internal class IndexManagerShortcutContext : IShortcutContextComponent
    {
        public IndexManagerShortcutContext()
        {
        }
    }
}
