using System;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl;

/// <summary>
/// A change item of a source-control document: an object (or a table's data) that differs
/// between the linked database and the linked folder, with its state.
/// </summary>
internal class qP
{
    private SourceControlComparisonState state;
    private bool local;
    private bool remote;

    public qP(ISchemaComparisonObject comparison, ComparisonObjectType type)
        : this(comparison.ObjectType, comparison.SchemaName, comparison.Name, type, ToState(comparison.State))
    {
        Comparison = comparison;
    }

    public qP(string objectType, string schemaName, string name, ComparisonObjectType type, SourceControlComparisonState state)
    {
        ObjectType = objectType;
        SchemaName = schemaName;
        Name = name;
        Type = type;
        this.state = state;
    }

    /// <summary>
    /// The comparison pair the item was made from (database: source, folder: target); null for
    /// a data item.
    /// </summary>
    public ISchemaComparisonObject Comparison { get; private set; }

    public string ObjectType { get; private set; }

    public string SchemaName { get; private set; }

    public string Name { get; private set; }

    private ComparisonObjectType Type { get; set; }

    /// <summary>
    /// The key the operations find the item's objects by.
    /// </summary>
    public string Key
    {
        get { return GetKey(ObjectType, SchemaName, Name); }
    }

    public static string GetKey(string objectType, string schemaName, string name)
    {
        return (objectType + "|" + schemaName + "|" + name).ToUpperInvariant();
    }

    /// <summary>
    /// Whether the item is about an object's schema or a table's data.
    /// </summary>
    public ComparisonObjectType bTS()
    {
        return Type;
    }

    public SourceControlComparisonState GO()
    {
        return state;
    }

    public void Q8(SourceControlComparisonState value)
    {
        state = value;
    }

    /// <summary>
    /// Marks the item as resolved in favour of the database (it goes with the local changes).
    /// </summary>
    public void sTp()
    {
        local = true;
        remote = false;
    }

    /// <summary>
    /// Marks the item as resolved in favour of the folder (it goes with the remote changes).
    /// </summary>
    public void KT0()
    {
        remote = true;
        local = false;
    }

    public bool IsResolvedLocal
    {
        get { return local; }
    }

    public bool IsResolvedRemote
    {
        get { return remote; }
    }

    /// <summary>
    /// Takes a schema item the folder's way: what the database has only becomes a removal the
    /// folder brings, what differs stays different, and the item goes with the remote changes.
    /// </summary>
    public static void hD(qP item)
    {
        if (item.GO() == SourceControlComparisonState.InSource)
            item.Q8(SourceControlComparisonState.InTarget);
        else if (item.GO() == SourceControlComparisonState.BothChanged)
            item.Q8(SourceControlComparisonState.Different);
        item.KT0();
    }

    /// <summary>
    /// The change as the database sees it: Added (only the database has it), Deleted (only the
    /// folder has it), Modified (both have it, differently).
    /// </summary>
    public string ChangeType
    {
        get
        {
            switch (state)
            {
                case SourceControlComparisonState.InSource:
                case SourceControlComparisonState.LocalChangedRemoteUnlinked:
                    return "Added";
                case SourceControlComparisonState.InTarget:
                case SourceControlComparisonState.RemoteChangedLocalUnlinked:
                    return "Deleted";
                case SourceControlComparisonState.Equal:
                    return "None";
                default:
                    return "Modified";
            }
        }
    }

    private static SourceControlComparisonState ToState(ComparisonState state)
    {
        switch (state)
        {
            case ComparisonState.SourceOnly:
                return SourceControlComparisonState.InSource;
            case ComparisonState.TargetOnly:
                return SourceControlComparisonState.InTarget;
            case ComparisonState.Different:
                return SourceControlComparisonState.Different;
            default:
                return SourceControlComparisonState.Equal;
        }
    }

    public override string ToString()
    {
        return ObjectType + " " + (string.IsNullOrEmpty(SchemaName) ? Name : SchemaName + "." + Name) + ": " + state;
    }
}
