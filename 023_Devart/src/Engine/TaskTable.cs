using System;
using System.Collections.Generic;

/// <summary>
/// The task table of an engine: the task class of each kind and its weight in the progress of
/// an operation.
/// </summary>
internal class TaskTable
{
    private readonly Dictionary<hj, KeyValuePair<Type, int>> entries = new Dictionary<hj, KeyValuePair<Type, int>>();

    /// <summary>
    /// Registers the task class of the kind with its weight.
    /// </summary>
    public void YnP(hj kind, Type taskType, int weight)
    {
        if (!typeof(cv).IsAssignableFrom(taskType))
            throw new ArgumentException(taskType.FullName, "taskType");
        entries[kind] = new KeyValuePair<Type, int>(taskType, weight);
    }

    public int GetWeight(hj kind)
    {
        KeyValuePair<Type, int> entry;
        return entries.TryGetValue(kind, out entry) ? entry.Value : 1;
    }

    /// <summary>
    /// A new task of the kind for the session.
    /// </summary>
    public cv Create(hj kind, VbK session, tC host)
    {
        KeyValuePair<Type, int> entry;
        if (!entries.TryGetValue(kind, out entry))
            throw new InvalidOperationException("No task is registered for " + kind + ".");
        cv task = (cv)Activator.CreateInstance(entry.Key, session, host);
        task.Kind = kind;
        return task;
    }
}
