namespace Devart.SytaTor {
    /// <summary>
    /// The texts of the execution warnings option view's controls.
    /// </summary>
    internal static class ExecutionWarningsRes {
        public static string ExecutionWarningsOptionView_lbMaxScriptSize_Text { get { return "&Max script size to analyze:"; } }

        public static string ExecutionWarningsOptionView_lbSizeUnit_Text { get { return "KB"; } }
    }
}
