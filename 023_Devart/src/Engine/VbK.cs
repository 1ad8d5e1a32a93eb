using System.Collections.Generic;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.SourceControl.WorkItems;
using Devart.SytaTor.VersionControl;

/// <summary>
/// The session of a source-control document: the link, the options, and what its operations
/// read and wrote (the objects of the database and of the folder, the comparison, the files
/// and batches of the last synchronization).
/// </summary>
internal class VbK
{
    public VbK(DocumentLink link, SourceControlDocumentOptions options)
    {
        Link = link;
        Options = options;
        WorkItem = new WorkItemAssociationViewModel();
        DatabaseObjects = new List<IDbObject>();
        FolderObjects = new List<IDbObject>();
        SourceObjects = new List<IDbObject>();
        RevisionItems = new List<IRevisionItem>();
        ExecutedBatches = new List<string>();
    }

    public DocumentLink Link { get; private set; }

    public SourceControlDocumentOptions Options { get; set; }

    /// <summary>
    /// The work item the next commit is associated with.
    /// </summary>
    public WorkItemAssociationViewModel WorkItem { get; private set; }

    /// <summary>
    /// The objects of the linked database, loaded by RefreshRepository.
    /// </summary>
    public IList<IDbObject> DatabaseObjects { get; set; }

    /// <summary>
    /// The objects of the linked folder's scripts, read by VerifySourceFolder.
    /// </summary>
    public IList<IDbObject> FolderObjects { get; set; }

    /// <summary>
    /// The objects of the source side of the running synchronization.
    /// </summary>
    public IList<IDbObject> SourceObjects { get; set; }

    public IComparisonResult LastComparison { get; set; }

    /// <summary>
    /// The files the last synchronization of the folder wrote or deleted.
    /// </summary>
    public IList<IRevisionItem> RevisionItems { get; set; }

    /// <summary>
    /// The batches the last synchronization of the database ran.
    /// </summary>
    public IList<string> ExecutedBatches { get; set; }

    /// <summary>
    /// The revision the last commit made.
    /// </summary>
    public string LastRevision { get; set; }

    /// <summary>
    /// The dependency set of the folder's objects.
    /// </summary>
    public IList<IDbObject> cgL()
    {
        return FolderObjects;
    }

    /// <summary>
    /// The dependency set of the database's objects as the source.
    /// </summary>
    public IList<IDbObject> zgl()
    {
        return DatabaseObjects;
    }

    /// <summary>
    /// The dependency set of the database's objects as the target.
    /// </summary>
    public IList<IDbObject> agR()
    {
        return DatabaseObjects;
    }
}
