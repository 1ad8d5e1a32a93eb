/*
 * Attaches, through its attribute, a shortcut scheme component named Trace to the Default scheme,
 * passing its own type to the base.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using Devart.Shell;
    using Devart.Shell.Core;

    [ShortcutSchemeAddon("Default")]
    internal class TraceShortcutScheme : ShortcutSchemeComponent
    {
        public TraceShortcutScheme()
            : base(typeof(TraceShortcutScheme), "Trace")
        {
        }
    }
}
