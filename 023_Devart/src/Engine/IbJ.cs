/*
 * Keeps the list of database-to-repository links and the per-link document options in one XML
 * file, loaded lazily on first use. Every change through Link, Unlink or Bgu rewrites the whole
 * file from memory. The links live in a list, while the database folder and the IgnoreComments
 * flag live in two dictionaries keyed by link Id; Load fills these and Save merges them back into
 * each link's Options element. GetOptions builds fresh options from the container on each call and
 * overlays only the saved values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.VersionControl;

/// <summary>
/// The source-control service: the links of databases to repositories, kept in the links file
/// (the provider's ILinksFileNameProvider names it) of the settings folder, and the document
/// options of each link.
/// </summary>
internal class IbJ : ISourceControlService
{
    /// <summary>
    /// Null until Links is first read. After that the file is not read again, so later edits made
    /// to the file outside this object are not seen.
    /// </summary>
    private List<IDatabaseToVersionControlLink> links;
    /// <summary>
    /// Options are kept apart from the links themselves. An Id missing from a dictionary means that
    /// value was never saved for the link.
    /// </summary>
    private readonly Dictionary<Guid, string> databaseFolders = new Dictionary<Guid, string>();
    private readonly Dictionary<Guid, bool> ignoreComments = new Dictionary<Guid, bool>();

    public IbJ()
    {
        // The default folder under local application data. Callers can change it through
        // LinksFolder before the file is first read.
        LinksFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SytaTor");
    }

    /// <summary>
    /// The service as the container makes it when it is resolved with the container.
    /// </summary>
    public IbJ(IIocContainer container)
        : this()
    {
    }

    /// <summary>
    /// The folder of the links file.
    /// </summary>
    public string LinksFolder { get; set; }

    /// <summary>
    /// The full name of the links file.
    /// </summary>
    public string LinksFile
    {
        get
        {
            IIocContainer container = ServiceManager.Container;
            // Without a container or a registered ILinksFileNameProvider, the name falls back to
            // sclinks.xml.
            string name = container != null && container.IsRegistered<ILinksFileNameProvider>() ? container.Resolve<ILinksFileNameProvider>().LinksFileName : "sclinks.xml";
            return Path.Combine(LinksFolder, name);
        }
    }

    public IList<IDatabaseToVersionControlLink> Links
    {
        get
        {
            if (links == null)
                links = Load();
            return links;
        }
    }

    public IDatabaseToVersionControlLink Link(IDatabaseToVersionControlLink link)
    {
        if (link == null)
            throw new ArgumentNullException("link");
        // A link with the same connection string and database, compared ignoring case, is
        // replaced, so the list holds at most one link per pair. The new link goes to the end of
        // the list.
        IDatabaseToVersionControlLink same = Links.FirstOrDefault(l => SameDatabase(l, link.ConnectionModel.ConnectionString, link.Database));
        if (same != null)
            Links.Remove(same);
        Links.Add(link);
        Save();
        return link;
    }

    public void Unlink(Guid linkId)
    {
        IDatabaseToVersionControlLink link = Links.FirstOrDefault(l => l.Id == linkId);
        if (link != null)
        {
            Links.Remove(link);
            databaseFolders.Remove(linkId);
            ignoreComments.Remove(linkId);
            Save();
        }
    }

    public IDatabaseToVersionControlLink FindLink(IDataConnectionSupport connectionSupport, string database)
    {
        // A second rule also matches a stored link for the same database on a server with the same
        // identity, even when the connection strings differ, for example only in credentials. To
        // read that identity, it builds a connection from each stored link's model.
        return Links.FirstOrDefault(l => SameDatabase(l, connectionSupport.ConnectionString, database)
            || (string.Equals(l.Database, database, StringComparison.OrdinalIgnoreCase) && string.Equals(new DataConnection(new DataConnectionModel(l.ConnectionModel.Provider, l.ConnectionModel.ConnectionString)).ConnectionSupport.ServerIdentity, connectionSupport.ServerIdentity, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Saves the document options of the link (its database folder and IgnoreComments).
    /// </summary>
    public void Bgu(Guid linkId, SourceControlDocumentOptions options)
    {
        // Null options clear the folder but leave a saved IgnoreComments in place.
        databaseFolders[linkId] = options != null ? options.DatabaseFolderPath : null;
        if (options != null)
            ignoreComments[linkId] = options.SchemaComparisonOptions.GetValue<bool>("IgnoreComments");
        Save();
    }

    /// <summary>
    /// The document options of the link: the provider's source-control options with the saved
    /// database folder and IgnoreComments.
    /// </summary>
    public SourceControlDocumentOptions GetOptions(Guid linkId, IIocContainer container)
    {
        // Starts from the provider's current options on each call, so a link with nothing saved
        // gets those defaults unchanged.
        SourceControlDocumentOptions options = new SourceControlDocumentOptions(IocContainerExtentions.Resolve<ISourceControlOptions>(container));
        string folder;
        if (databaseFolders.TryGetValue(linkId, out folder))
            options.DatabaseFolderPath = folder;
        bool ignore;
        if (ignoreComments.TryGetValue(linkId, out ignore))
            options.SchemaComparisonOptions.SetValue("IgnoreComments", ignore);
        return options;
    }

    private static bool SameDatabase(IDatabaseToVersionControlLink link, string connectionString, string database)
    {
        return string.Equals(link.ConnectionModel.ConnectionString, connectionString, StringComparison.OrdinalIgnoreCase) && string.Equals(link.Database, database, StringComparison.OrdinalIgnoreCase);
    }

    private List<IDatabaseToVersionControlLink> Load()
    {
        List<IDatabaseToVersionControlLink> list = new List<IDatabaseToVersionControlLink>();
        // No file yet means no links; the first Save creates the file.
        if (!File.Exists(LinksFile))
            return list;
        foreach (XElement element in XDocument.Load(LinksFile).Root.Elements("Link"))
        {
            XElement connection = element.Element("Connection");
            XElement repository = element.Element("Repository");
            // A missing element or attribute, a malformed Guid or an unknown enum name throws
            // here, and then the whole load fails rather than skipping that one link.
            DatabaseToVersionControlLink link = new DatabaseToVersionControlLink(
                new Guid((string)element.Attribute("Id")),
                new DataConnectionModel(new Guid((string)connection.Attribute("Provider")), (string)connection.Attribute("ConnectionString")),
                (string)element.Attribute("Database"),
                new RepositoryInfo((string)repository.Attribute("Name"), (VersionControlType)Enum.Parse(typeof(VersionControlType), (string)repository.Attribute("Type")), (string)repository.Attribute("Url")),
                (string)element.Element("SourceFolder"),
                (DatabaseDevelopmentModelType)Enum.Parse(typeof(DatabaseDevelopmentModelType), (string)element.Attribute("WorkflowType")));
            XElement staticData = element.Element("StaticData");
            if (staticData != null)
            {
                foreach (XElement table in staticData.Elements("Table"))
                    link.StaticDataTables.Add(table.Value);
            }
            XElement options = element.Element("Options");
            if (options != null && options.Attribute("DatabaseFolderPath") != null)
                databaseFolders[link.Id] = (string)options.Attribute("DatabaseFolderPath");
            if (options != null && options.Attribute("IgnoreComments") != null)
                ignoreComments[link.Id] = (bool)options.Attribute("IgnoreComments");
            list.Add(link);
        }
        return list;
    }

    private void Save()
    {
        XElement root = new XElement("Links");
        foreach (IDatabaseToVersionControlLink link in Links)
        {
            string databaseFolder;
            // When the Id has no entry, TryGetValue leaves databaseFolder null and ignore false.
            databaseFolders.TryGetValue(link.Id, out databaseFolder);
            bool ignore;
            bool hasIgnore = ignoreComments.TryGetValue(link.Id, out ignore);
            root.Add(new XElement("Link",
                new XAttribute("Id", link.Id),
                new XAttribute("Database", link.Database ?? string.Empty),
                new XAttribute("WorkflowType", link.WorkflowType),
                new XElement("Connection", new XAttribute("Provider", link.ConnectionModel.Provider), new XAttribute("ConnectionString", link.ConnectionModel.ConnectionString ?? string.Empty)),
                new XElement("Repository", new XAttribute("Name", link.RepositoryInfo.Name ?? string.Empty), new XAttribute("Type", link.RepositoryInfo.VersionControl), new XAttribute("Url", link.RepositoryInfo.Url ?? string.Empty)),
                new XElement("SourceFolder", link.SourceFolderPath ?? string.Empty),
                new XElement("StaticData", link.StaticDataTables.Select(t => new XElement("Table", t))),
                databaseFolder != null || hasIgnore ? new XElement("Options", databaseFolder != null ? new XAttribute("DatabaseFolderPath", databaseFolder) : null, hasIgnore ? new XAttribute("IgnoreComments", ignore) : null) : null));
        }
        // Creates the folder on the first save so that XDocument.Save can write the file.
        Directory.CreateDirectory(LinksFolder);
        new XDocument(root).Save(LinksFile);
    }
}
