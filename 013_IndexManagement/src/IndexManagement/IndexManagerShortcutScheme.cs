/*
 * Registers the index manager's entries for the Default shortcut scheme, passing its own type and
 * the scheme name to the base.
 */
using Devart.Shell;
using Devart.Shell.Core;

namespace IndexManagement
{
    [ShortcutSchemeAddon("Default", Feature = "IndexManager")]
    internal class IndexManagerShortcutScheme : ShortcutSchemeComponent
    {
        public IndexManagerShortcutScheme()
            : base(typeof(IndexManagerShortcutScheme), "Default")
        {
        }
    }
}
