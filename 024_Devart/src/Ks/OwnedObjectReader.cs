namespace Ks
{
    /// <summary>
    /// The older name of the base of the readers of database objects that have an owner.
    /// </summary>
    internal abstract class OwnedObjectReader : OwnedDatabaseObjectReader
    {
        protected OwnedObjectReader(string name) : base(name)
        {
        }
    }
}
