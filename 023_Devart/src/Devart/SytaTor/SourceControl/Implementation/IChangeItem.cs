/*
 * Describes one checkable change-list entry: its underlying item, its parent link, and the type,
 * name, owner and change kind it shows.
 */
namespace Devart.SytaTor.SourceControl.Implementation
{
    internal interface IChangeItem
    {
        bool Checked { get; set; }
        qP GetItem();
        IChangeItem GetParent();
        void SetParent(IChangeItem parent);
        string Type { get; }
        string ObjectName { get; }
        string Owner { get; }
        string ChangeType { get; }
    }
}
