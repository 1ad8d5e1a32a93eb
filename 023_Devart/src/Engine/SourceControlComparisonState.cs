namespace Devart.SytaTor.SourceControl
{
    /// <summary>
    /// How an object of a linked database stands against the linked folder.
    /// </summary>
    public enum SourceControlComparisonState
    {
        Equal,
        /// <summary>
        /// Only the database has the object (a local change).
        /// </summary>
        InSource,
        /// <summary>
        /// Only the folder has the object (a remote change).
        /// </summary>
        InTarget,
        /// <summary>
        /// Both have the object and they differ.
        /// </summary>
        Different,
        /// <summary>
        /// The data changed locally; the folder has none of it.
        /// </summary>
        LocalChangedRemoteUnlinked,
        /// <summary>
        /// The data changed in the folder; the database has none of it.
        /// </summary>
        RemoteChangedLocalUnlinked,
        /// <summary>
        /// The data changed on both sides.
        /// </summary>
        BothChanged
    }
}
