/*
 * Adds web help keywords for the index manager options dialog and the index manager document,
 * keyed by the two strings below. The registration runs once, from the static constructor, the
 * first time the class is used.
 */
using Devart.Shell.Common;
using System.Collections.Generic;

namespace IndexManagement
{
    internal static class HelpKeywordRegistry
    {
        public static readonly string OptionsFormKey = "Devart.SytaTor.IndexManager.IndexManagerOptionsForm";

        public static readonly string IndexDocumentKey = "IndexManagement.IndexOperationRunner";

        static HelpKeywordRegistry()
        {
            // The table is skipped when a shell exists and its IDE type is anything other than
            // Visual. With no shell, or with a Visual shell, the keywords are added.
            var initFlag = Devart.Shell.ServiceManager.Shell != null && Devart.Shell.ServiceManager.Shell.IdeType != Devart.Shell.IdeType.Visual;
            if (initFlag)
            {
                return;
            }

            RegisterKeywords();
        }

        private static void RegisterKeywords()
        {
            CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string>
            {
                {
                    OptionsFormKey,
                    "Options_Dialog_Box_IM"
                },
                {
                    IndexDocumentKey,
                    "Index_Manager_Document"
                }
            });
        }
    }
}
