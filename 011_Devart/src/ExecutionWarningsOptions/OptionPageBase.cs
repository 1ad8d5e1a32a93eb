namespace ExecutionWarningsOptions {
    using Devart.Shell.UI.Forms.Options;

    /// <summary>
    /// Base of the option pages of this module: a page whose [OptionPage] attribute alone places
    /// it in the Options dialog (name, category, order), with no controls of its own.
    /// </summary>
    internal class OptionPageBase : OptionPage {
    }
}
