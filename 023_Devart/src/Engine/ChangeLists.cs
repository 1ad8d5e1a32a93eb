using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The change items of a document: the local changes (the database's), the remote changes
/// (the folder's) and the changed items (both differ).
/// </summary>
internal class ChangeLists
{
    private readonly List<qP> local = new List<qP>();
    private readonly List<qP> remote = new List<qP>();
    private readonly List<qP> changed = new List<qP>();

    /// <summary>
    /// The local changes.
    /// </summary>
    public IList<qP> mgB()
    {
        return local;
    }

    /// <summary>
    /// The remote changes.
    /// </summary>
    public IList<qP> dgc()
    {
        return remote;
    }

    /// <summary>
    /// The items both sides changed.
    /// </summary>
    public IList<qP> Lgh()
    {
        return changed;
    }

    public IList<qP> All
    {
        get { return local.Concat(changed).Concat(remote).ToList(); }
    }

    public void Clear()
    {
        local.Clear();
        remote.Clear();
        changed.Clear();
    }

    /// <summary>
    /// Takes the items out of every list.
    /// </summary>
    public void Remove(IEnumerable<qP> items)
    {
        foreach (qP item in items.ToList())
        {
            local.Remove(item);
            remote.Remove(item);
            changed.Remove(item);
        }
    }
}
