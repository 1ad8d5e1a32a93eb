using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.VersionControl;

/// <summary>
/// The link of a source-control document: the link the service keeps and the open connection
/// to the linked database's server.
/// </summary>
internal class DocumentLink : IDatabaseToVersionControlLink
{
    private readonly IDatabaseToVersionControlLink link;
    private IDataConnectionSupport connection;

    public DocumentLink(IDatabaseToVersionControlLink link)
    {
        this.link = link;
    }

    public Guid Id
    {
        get { return link.Id; }
    }

    public IDataConnectionModel ConnectionModel
    {
        get { return link.ConnectionModel; }
    }

    public string Database
    {
        get { return link.Database; }
    }

    public IRepositoryInfo RepositoryInfo
    {
        get { return link.RepositoryInfo; }
    }

    /// <summary>
    /// The full path of the linked folder's working copy (the operations read and write the
    /// scripts there).
    /// </summary>
    public string SourceFolderPath
    {
        get { return SourceFolderFullPath; }
    }

    /// <summary>
    /// The full path of the linked folder.
    /// </summary>
    public string SourceFolderFullPath
    {
        get { return VersionControlFactory.CreatePath(RepositoryInfo, link.SourceFolderPath).TranslatePath(null, RepositoryPathType.Url); }
    }

    public DatabaseDevelopmentModelType WorkflowType
    {
        get { return link.WorkflowType; }
    }

    public IList<string> StaticDataTables
    {
        get { return link.StaticDataTables; }
    }

    /// <summary>
    /// The connection to the linked database's server, made the first time.
    /// </summary>
    public IDataConnectionSupport ySn()
    {
        if (connection == null)
        {
            connection = new DataConnection(new DataConnectionModel(link.ConnectionModel.Provider, link.ConnectionModel.ConnectionString)).ConnectionSupport;
        }
        return connection;
    }
}
