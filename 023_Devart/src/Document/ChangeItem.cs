/*
 * Wraps an item given at construction and exposes its ObjectType, Name, SchemaName and ChangeType
 * as the row's Type, ObjectName, Owner and ChangeType. Checked and the parent are the row's own
 * state, set by its users; the parent stays null until SetParent is called.
 */
using Devart.SytaTor.SourceControl.Implementation;

/// <summary>
/// A row of the change list of a source-control document.
/// </summary>
internal class ChangeItem : IChangeItem
{
    private readonly qP item;
    private IChangeItem parent;

    public ChangeItem(qP item)
    {
        this.item = item;
    }

    public bool Checked { get; set; }

    public qP GetItem()
    {
        return item;
    }

    public IChangeItem GetParent()
    {
        return parent;
    }

    public void SetParent(IChangeItem value)
    {
        parent = value;
    }

    public string Type
    {
        get { return item.ObjectType; }
    }

    public string ObjectName
    {
        get { return item.Name; }
    }

    public string Owner
    {
        get { return item.SchemaName; }
    }

    public string ChangeType
    {
        get { return item.ChangeType; }
    }
}
