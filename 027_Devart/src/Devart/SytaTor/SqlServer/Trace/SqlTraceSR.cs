/*
 * Holds the fixed English text of the events profiler: command names, wizard page captions and
 * descriptions, layout mode names, file dialog filters, and the messages for errors and for trace
 * start and stop. Each is a static get-only property that returns a literal, so the text cannot
 * change at run time. Some strings hold composite-format placeholders such as {0} and leave the
 * values to whoever formats them.
 */
namespace Devart.SytaTor.SqlServer.Trace
{
    /// <summary>
    /// The strings of the events profiler.
    /// </summary>
    internal static class SqlTraceSR
    {
        /// <summary>
        /// Each command has a DisplayText and a Text property with the same words; they are
        /// separate strings, so editing one leaves the other as it was.
        /// </summary>
        public static string AutoScrollWindowCommandDisplayText
        {
            get { return "Auto Scroll Window"; }
        }

        public static string AutoScrollWindowCommandText
        {
            get { return "Auto Scroll Window"; }
        }

        /// <summary>
        /// {0} is a composite-format placeholder, so a literal brace added to this text would have
        /// to be doubled to format.
        /// </summary>
        public static string CannotCreateAction
        {
            get { return "Cannot create the action {0}."; }
        }

        public static string CannotCreateEvent
        {
            get { return "Cannot create the event {0}."; }
        }

        /// <summary>
        /// Two placeholders: going by the wording, the first argument is the predicate and the
        /// second the event, in the same order as PredicateIsUndefined.
        /// </summary>
        public static string CannotCreatePredicate
        {
            get { return "Cannot create the predicate {0} of the event {1}."; }
        }

        public static string CategoryRowEventCaption
        {
            get { return "Event Fields"; }
        }

        public static string CategoryRowGlobalCaption
        {
            get { return "Global Fields"; }
        }

        public static string ChangeTracePropertiesCommandDisplayText
        {
            get { return "Change Trace Properties"; }
        }

        public static string ChangeTracePropertiesCommandText
        {
            get { return "Change Trace Properties"; }
        }

        public static string ClearTraceWindowCommandDisplayText
        {
            get { return "Clear Trace Window"; }
        }

        public static string ClearTraceWindowCommandText
        {
            get { return "Clear Trace Window"; }
        }

        public static string CorrectXEventFilter
        {
            get { return "Correct the filter of the event."; }
        }

        /// <summary>
        /// A description and a pattern separated by a pipe, the form a file dialog's Filter takes;
        /// another pair would follow after one more pipe.
        /// </summary>
        public static string DocumentProfilerFileFilter
        {
            get { return "Event Profiler Documents (*.ssp)|*.ssp"; }
        }

        /// <summary>
        /// The value for {0} is appended straight after Events, with no space between.
        /// </summary>
        public static string DocumentProfilerMoniker
        {
            get { return "Events{0}"; }
        }

        /// <summary>
        /// Unlike the other error texts, it has no placeholder and ends in a colon.
        /// </summary>
        public static string ErrorOccurredWhileLoadingSession
        {
            get { return "Errors occurred while loading the event session:"; }
        }

        /// <summary>
        /// This text carries its detail through {0}, whereas TraceDataFileErrorReading has no
        /// placeholder.
        /// </summary>
        public static string ErrorReadingEventFile
        {
            get { return "An error occurred while reading the event file: {0}"; }
        }

        public static string ErrorSessionNotCreated
        {
            get { return "The event session was not created: {0}"; }
        }

        public static string ExtractSqlToCommandDisplayText
        {
            get { return "Extract Event Data To"; }
        }

        public static string ExtractSqlToCommandText
        {
            get { return "Extract Event Data To"; }
        }

        /// <summary>
        /// Asks a yes-or-no question, unlike TraceDataFileNotFound, which states the same fact on
        /// its own.
        /// </summary>
        public static string OpenTraceDataViewInformationText
        {
            get { return "The trace data file was not found. Open another file?"; }
        }

        public static string OpenTraceDataViewOpenButtonText
        {
            get { return "Open..."; }
        }

        public static string PredicateIsUndefined
        {
            get { return "The predicate {0} of the event {1} is undefined."; }
        }

        public static string ProfileServerEventsCommandDisplayText
        {
            get { return "Profile Server Events"; }
        }

        public static string ProfileServerEventsCommandText
        {
            get { return "Profile Server Events"; }
        }

        /// <summary>
        /// Each wizard page has a one-word Caption and a one-sentence Description ending in a
        /// period: Actions, Columns, Events, Filters and General.
        /// </summary>
        public static string ProfilerActionsPageCaption
        {
            get { return "Actions"; }
        }

        public static string ProfilerActionsPageDescription
        {
            get { return "Select the actions to collect with the events."; }
        }

        public static string ProfilerColumnsPageCaption
        {
            get { return "Columns"; }
        }

        public static string ProfilerColumnsPageDescription
        {
            get { return "Select the columns to show."; }
        }

        /// <summary>
        /// One-word names for the three layout modes.
        /// </summary>
        public static string ProfilerControlEditorLayoutMode
        {
            get { return "Editor"; }
        }

        public static string ProfilerControlFullLayoutMode
        {
            get { return "Full"; }
        }

        public static string ProfilerControlPropertyLayoutMode
        {
            get { return "Properties"; }
        }

        /// <summary>
        /// Uses the same filter form as DocumentProfilerFileFilter, for .pdtf data files instead of
        /// .ssp documents.
        /// </summary>
        public static string ProfilerDataFileFilter
        {
            get { return "Trace Data Files (*.pdtf)|*.pdtf"; }
        }

        public static string ProfilerEventsPageCaption
        {
            get { return "Events"; }
        }

        public static string ProfilerEventsPageDescription
        {
            get { return "Select the events to profile."; }
        }

        public static string ProfilerFiltersPageCaption
        {
            get { return "Filters"; }
        }

        public static string ProfilerFiltersPageDescription
        {
            get { return "Set the filters of the events."; }
        }

        public static string ProfilerGeneralPageCaption
        {
            get { return "General"; }
        }

        public static string ProfilerGeneralPageDescription
        {
            get { return "Set the connection and the trace options."; }
        }

        /// <summary>
        /// The same words as the Profile Server Events command texts, kept as a third separate
        /// string.
        /// </summary>
        public static string ProfilerWizardCaption
        {
            get { return "Profile Server Events"; }
        }

        public static string SeeLogFile
        {
            get { return "See the log file for details."; }
        }

        public static string SelectXEvent
        {
            get { return "Select an event."; }
        }

        public static string ServerNotSupportXEvents
        {
            // A plain statement with no placeholder, so it cannot name the server.
            get { return "The server does not support extended events."; }
        }

        public static string StartTraceCommandDisplayText
        {
            get { return "Start Trace"; }
        }

        public static string StartTraceCommandText
        {
            get { return "Start Trace"; }
        }

        public static string StopTraceCommandDisplayText
        {
            get { return "Stop Trace"; }
        }

        public static string StopTraceCommandText
        {
            get { return "Stop Trace"; }
        }

        /// <summary>
        /// The trace data file texts cover a reading error, an invalid file, a missing file and
        /// unsaved data; none of them names the file.
        /// </summary>
        public static string TraceDataFileErrorReading
        {
            get { return "An error occurred while reading the trace data file."; }
        }

        public static string TraceDataFileIsInvalid
        {
            get { return "The trace data file is invalid."; }
        }

        public static string TraceDataFileNotFound
        {
            get { return "The trace data file was not found."; }
        }

        public static string TraceDataFileNotSaveWarning
        {
            get { return "The trace data was not saved."; }
        }

        /// <summary>
        /// Start and stop each have three texts: a message and a status bar message with the same
        /// words, and an output line that formats one value after "at".
        /// </summary>
        public static string TraceStartMessage
        {
            get { return "Trace started"; }
        }

        public static string TraceStartOutput
        {
            get { return "Trace started at {0}."; }
        }

        public static string TraceStartStatusBarMessage
        {
            get { return "Trace started"; }
        }

        public static string TraceStopMessage
        {
            get { return "Trace stopped"; }
        }

        public static string TraceStopOutput
        {
            get { return "Trace stopped at {0}."; }
        }

        public static string TraceStopStatusBarMessage
        {
            get { return "Trace stopped"; }
        }
    }
}
