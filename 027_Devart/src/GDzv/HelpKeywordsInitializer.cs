/*
 * Registers numeric help context ids for the same keywords, but only when the shell reports no IDE
 * host.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System.Collections;
    using Devart.Shell;
    using Devart.Shell.Common;
    
    internal static class HelpKeywordsInitializer
    {
        internal static void Initialize()
        {
            // Any other IdeType returns without registering. Reading HelpKeywords also runs its
            // static constructor, which registers the web table.
            if (ServiceManager.Shell.IdeType != IdeType.None)
            {
                return;
            }
            CommonHelpKeywords.AddKeywordTable(new Hashtable
            {
                { HelpKeywords.GeneralPage, 266 },
                { HelpKeywords.EventsPage, 282 },
                { HelpKeywords.ActionsPage, 283 },
                { HelpKeywords.FiltersPage, 284 },
                { HelpKeywords.ColumnsPage, 285 },
                { HelpKeywords.ProfilerDocument, 406 }
            });
        }
    }
}
