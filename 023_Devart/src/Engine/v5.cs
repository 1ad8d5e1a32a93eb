using System;
using Devart.SytaTor.Controls;

/// <summary>
/// A task of an operation's task tree.
/// </summary>
internal interface v5
{
    /// <summary>
    /// The parent task; null for the root (the operation itself).
    /// </summary>
    v5 HTd();

    /// <summary>
    /// The task's state.
    /// </summary>
    TaskState MTI();

    /// <summary>
    /// The error the task failed with; null while it has not failed.
    /// </summary>
    Exception gT3();

    /// <summary>
    /// The operation the task belongs to.
    /// </summary>
    DU eTb();

    /// <summary>
    /// The task's kind.
    /// </summary>
    hj Kind { get; }
}
