using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl.WorkItems;

/// <summary>
/// A request of an operation: the chosen change items, the commit message and work item, and
/// what the operation gives back (the comparison objects it synchronized).
/// </summary>
internal class Ui
{
    public Ui()
        : this(null)
    {
    }

    public Ui(IEnumerable<qP> items)
    {
        Items = items != null ? items.ToList() : new List<qP>();
        Result = new List<ISchemaComparisonObject>();
    }

    public IList<qP> Items { get; private set; }

    /// <summary>
    /// The operation asked for (Undo runs the get-latest controller with the revert task).
    /// </summary>
    public DU Operation { get; set; }

    public string Message { get; set; }

    public WorkItemAssociationViewModel WorkItem { get; set; }

    public ICollection<ISchemaComparisonObject> Result { get; private set; }

    /// <summary>
    /// Whether the request limits the operation to its items (Refresh takes every object).
    /// </summary>
    public bool HasItems
    {
        get { return Items.Count > 0; }
    }
}
