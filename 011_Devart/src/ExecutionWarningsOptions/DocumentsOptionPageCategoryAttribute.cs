namespace ExecutionWarningsOptions {
    using System;

    /// <summary>
    /// Marks an option page of the Documents branch of the Options dialog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class DocumentsOptionPageCategoryAttribute : Attribute {
    }
}
