/*
 * Defines the help keyword strings for the profiler wizard pages and document. On first use of the
 * class, it registers a table that maps each keyword to a web help topic name.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System.Collections.Generic;
    using Devart.Shell.Common;

    internal sealed class HelpKeywords
    {
        public static readonly string GeneralPage;
        public static readonly string EventsPage;
        public static readonly string ActionsPage;
        public static readonly string FiltersPage;
        public static readonly string ColumnsPage;
        public static readonly string ProfilerDocument;

        /// <summary>
        /// The fields are assigned before RegisterWebKeywords because the table uses them as keys.
        /// A null key would make the dictionary initializer throw.
        /// </summary>
        static HelpKeywords()
        {
            GeneralPage = "Devart.SytaTor.SqlServer.TraceGeneralPage";
            EventsPage = "Devart.SytaTor.SqlServer.TraceEventsPage";
            ActionsPage = "Devart.SytaTor.SqlServer.TraceActionsPage";
            FiltersPage = "Devart.SytaTor.SqlServer.TraceFiltersPage";
            ColumnsPage = "Devart.SytaTor.SqlServer.TraceColumnsPage";
            ProfilerDocument = "Devart.SytaTor.SqlServer.ProfilerDocument";
            RegisterWebKeywords();
        }

        /// <summary>
        /// No instances can be created from outside the class.
        /// </summary>
        private HelpKeywords()
        { }

        private static void RegisterWebKeywords()
        {
            CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string>
            {
                { GeneralPage, "General_Profile_Server_Events_Wizard" },
                { EventsPage, "Events_Profile_Server_Events_Wizard" },
                { ActionsPage, "Actions_Profile_Server_Events_Wizard" },
                { FiltersPage, "Filters_Profile_Server_Events_Wizard" },
                { ColumnsPage, "Columns_Profile_Server_Events_Wizard" },
                { ProfilerDocument, "SQL_Server_Profiler_Document" }
            });
        }
    }
}
