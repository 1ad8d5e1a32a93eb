using System.Collections.Generic;

/// <summary>
/// Listens to the progress of operations: the task tree of an operation before it runs, then
/// each change of a task's state.
/// </summary>
internal interface EM
{
    void OnPrepareTasks(DU sourceControlOperation, IEnumerable<v5> tasks);

    void OnTaskProgress(v5 task);
}
