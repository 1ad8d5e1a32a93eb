/*
 * Renders a documentation model to a folder of static HTML pages. The constructor fixes the output
 * folder from the options. DoDocument copies the template assets and images, then makes two passes
 * over the servers and their children: the first gives each node a page name in the
 * PageNameManager, and the second writes the pages, so each page can link to pages not yet
 * written. treeview.html and the frame page main.html tie the pages together, and FinalizeDocument
 * can open main.html in a browser. The manager's RelativePath is shared state that each page write
 * resets and then sets before rendering.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Documenter.Html;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Documenter.GenerationManager
{
    class DocumenterAction : IDocumenter
    {
        private readonly Shell.IIocContainer iocContainer;
        private readonly GenerationOptions options;

        private string documentationPath;
        private PageNameManager manager;
        private HtmlFileGenerationManager genManager;

        public DocumenterAction(Shell.IIocContainer iocContainer, GenerationOptions options)
        {
            this.options = options;
            this.iocContainer = iocContainer;
            // Output is trimmed and joined to Path before CorrectDocPath adjusts it. With
            // AppendTimestamp, the local time is appended in the invariant pattern
            // _yyyy-MM-dd_HH-mm-ss, so each run writes to a new folder.
            this.documentationPath = HtmlPageHelper.CorrectDocPath(Path.Combine(options.Path, options.Output.Trim()));
            if (options.AppendTimestamp && !string.IsNullOrEmpty(this.documentationPath))
                this.documentationPath += DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);

            this.genManager = new HtmlFileGenerationManager(false);
        }

        public DependencyParameters SuccessDependencies { get; set; }

        #region IDocumenter Members

        public void DoDocument(IDocModel model, IProgress progress)
        {
            progress.StartProgress(DocumenterSR.Generating);

            try
            {
                GenerationModel gm = model.GetPropertyValue<GenerationModel>("CoverPage");

                // A fresh name manager for each run, shared with the generation manager and the
                // role manager so they all see the same page names.
                this.manager = new PageNameManager();
                this.genManager.PageNameManager = this.manager;
                this.genManager.ImageProvider = this.iocContainer.Resolve<IImageProvider>();
                genManager.Style = gm.Style;
                this.genManager.RoleManager = new DependencyRoleManager(this.manager);
                
                // Checked before any directory is created, so an invalid path fails before
                // anything is written.
                if (!IsDocDirectoryPathValid(this.documentationPath))
                    throw new DocumenterException(DocumenterSR.ErrorDocumentationPathInvalid);

                try
                {
                    if (!Directory.Exists(this.documentationPath))
                        Directory.CreateDirectory(this.documentationPath);

                    string templatePath = AssetFolder.GetPath();

                    // Template assets are copied into the output first. An IOException anywhere in
                    // this block is reported as an invalid documentation path.
                    FileSystemUtils.DirectoryCopy(templatePath, this.documentationPath);
                    // The title image is copied into images under its file name only;
                    // CreateCoverPage refers to it by that same file name.
                    if (gm.TitleImage != GenerationModel.ProjectLogoDefault && File.Exists(gm.TitleImage))
                    {
                        DirectoryInfo imgDir = Directory.CreateDirectory(Path.Combine(this.documentationPath, "images"));
                        File.Copy(gm.TitleImage, Path.Combine(imgDir.FullName, Path.GetFileName(gm.TitleImage)), true);
                    }
                }
                catch (IOException ex)
                {
                    throw new DocumenterException(DocumenterSR.ErrorDocumentationPathInvalid, ex);
                }

                // The watermark is generated in light gray and saved under the name held in
                // WatermarkImage. Pages then only get a flag saying a watermark exists.
                if (!string.IsNullOrEmpty(gm.WatermarkImage))
                {
                    using (var img = WatermarkImageGenerator.Generate(System.Drawing.Color.LightGray))
                    {
                        DirectoryInfo imgDir = Directory.CreateDirectory(Path.Combine(this.documentationPath, "images"));
                        img.Save(Path.Combine(imgDir.FullName, gm.WatermarkImage));
                    }
                }

                if (gm.Included)
                {
                    // Both the root model and the cover page map to startpage.html, so a link to
                    // the root opens the cover page.
                    this.manager.SetPageName(model, string.Format("startpage.html", this.documentationPath));
                    this.manager.SetPageName(gm, string.Format("startpage.html", this.documentationPath));
                }

                // First pass: overlapping uids are resolved before any name is assigned. Names
                // then go to the server list, to each included server and to its children;
                // excluded servers get no name.
                DocModelCollection servers = model.GetMemberValue<DocModelCollection>("Servers");
                HtmlPageHelper.ResolveUidOverlapping(servers, gm, progress);
                GeneratePageName(servers, gm, progress);
                foreach (DocModel server in servers)
                {
                    // Cancellation is checked once per server, in both passes.
                    progress.CancellationToken.ThrowIfCancellationRequested();
                    if (server.Included)
                    {
                        this.GeneratePageName(server, gm, progress);
                        HtmlPageHelper.ProcessServerChildNodes(server, gm, progress, GeneratePageName);
                    }
                }

                // Second pass: pages are written only after every page name exists.
                if (gm.Included)
                    CreateCoverPage(gm);

                this.GenerateTreeviewPage(gm, servers);
                this.GeneratePage(servers, gm, progress);
                foreach (DocModel server in servers)
                {
                    progress.CancellationToken.ThrowIfCancellationRequested();
                    if (server.Included)
                    {
                        this.GeneratePage(server, gm, progress);
                        HtmlPageHelper.ProcessServerChildNodes(server, gm, progress, GeneratePage);
                    }
                }
            }
            catch (DocumenterException ex)
            {
                // DocumenterException is reported and rethrown. Cancellation is reported and
                // swallowed, so a cancelled run returns normally. Any other exception propagates
                // without being reported. With ProgressProvider, SetMessage(ex) marks the progress
                // as cancelled, so the finally block does not print completion.
                progress.SetMessage(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (ex is System.Threading.Tasks.TaskCanceledException || ex is OperationCanceledException)
                    progress.SetMessage(ex);
                else
                    throw;
            }
            finally
            {
                // Runs after success, after cancellation and after a rethrow.
                progress.FinishProgress();
            }
        }

        /// <summary>
        /// Opens main.html only when OpenAfterGeneration is set; the console generator turns that
        /// option off on its project options.
        /// </summary>
        public void FinalizeDocument(IProgress progress)
        {
            if (this.options.OpenAfterGeneration)
                HtmlPageHelper.OpenBrowserWindow(Path.Combine(this.documentationPath, "main.html"), progress);
        }

        #endregion

        private void GeneratePage(DocModel model, GenerationModel gm, IProgress progress)
        {
            // CreatePageWriter clears RelativePath so the page name resolves from the output root.
            // RelativePath is then set for this page so that links in its content are relative to
            // the page's folder.
            using (StreamWriter writer = CreatePageWriter(model, this.documentationPath))
            {
                this.manager.RelativePath = GetRelativeRootPath(model);
                var content = new ObjectContentTemplate(this.iocContainer, this.genManager);
                IDocModel server;
                if (model.TryGetServer(out server))
                    content.ServerInfo = new ServerInfoProvider(this.iocContainer, server, gm.Style.IsDark);
                content.Model = model;
                content.IncludeDetails = true;

                var page = new ObjectPageTemplate(this.genManager) { Autor = gm.Author, Copyright = gm.Copyright };
                // Created is the time the page is written, formatted with the cover page's
                // CreatedDateFormat.
                page.Created = DateTime.Now.ToString(gm.CreatedDateFormat);
                page.Title = model.DisplayName;
                // The server list uses the Servers image; every other node uses the image for its
                // object type.
                page.TitleImage = this.genManager.ImageProvider.GetImage(model.IsServerList() ? "Servers" : model.ObjectType);
                page.EnableBreadcrumbs = gm.EnableBreadcrumbs;
                page.Header = gm.Header;
                page.Style = (string)gm.Style;
                page.NavigationPath = FileSystemUtils.GetNavigationPath(model);
                page.Content = content;
                page.HasWatermark = !string.IsNullOrEmpty(gm.WatermarkImage);
                page.Build(writer);
            }
            HtmlPageHelper.ReportProgress(model, progress);
        }

        /// <summary>
        /// Writes treeview.html, holding the navigation tree, and main.html, the frame page; both
        /// use the same frame name, DATA. The main frame starts on the cover page when it is
        /// included and otherwise gets an empty source.
        /// </summary>
        private void GenerateTreeviewPage(GenerationModel gm, DocModelCollection servers)
        {
            using (StreamWriter writer = File.CreateText(Path.Combine(this.documentationPath, "treeview.html")))
            {
                var treeView = new TreeViewPageTemplate(this.genManager);
                treeView.GenerationModel = gm;
                treeView.Servers = servers;
                treeView.DocumentationPath = this.documentationPath;
                treeView.DataFrameName = "DATA";
                treeView.Style = (string)gm.Style;
                treeView.WatermarkClass = !string.IsNullOrEmpty(gm.WatermarkImage) ? "watermark" : null;
                treeView.Build(writer);
            }

            using (StreamWriter writer = File.CreateText(Path.Combine(this.documentationPath, "main.html")))
            {
                new ContainerPageTemplate
                {
                    Title = gm.Title,
                    DataSource = gm.Included ? this.manager.GetPageName(gm) : string.Empty,
                    DataFrameName = "DATA",
                    TreeSource = "treeview.html"
                }.Build(writer);
            }
        }

        private void CreateCoverPage(GenerationModel gm)
        {
            using (StreamWriter writer = CreatePageWriter(gm, this.documentationPath))
            {
                var coverPage = new CoverPageTemplate(this.genManager)
                {
                    Title = gm.Title,
                    Description = gm.Description,
                    TitleImage = Path.GetFileName(gm.TitleImage),
                    Header = gm.Header
                };
                coverPage.Author = gm.Author;
                coverPage.Style = (string)gm.Style;
                coverPage.Copyright = gm.Copyright;
                coverPage.CreatedDateFormat = gm.CreatedDateFormat;
                coverPage.HasWatermark = !string.IsNullOrEmpty(gm.WatermarkImage);
                coverPage.Build(writer);
            }
        }

        /// <summary>
        /// Builds the path from a page back to the output root. It adds one ".." for each ancestor
        /// below Root, plus one more when the model is a collection or has a collection member.
        /// Example: for a table owned by a database owned by a server under Root, the loop yields
        /// "../.." (database, then server), and a collection member makes it "../../..". A model
        /// owned directly by Root gets an empty path.
        /// </summary>
        private string GetRelativeRootPath(DocModel model)
        {
            bool hasChildPages = model is DocModelCollection || model.Members.Any(m => m.Value is DocModelCollection);
            IDocModel owner = model.Owner;
            var path = new StringBuilder(10);
            while (owner.ObjectType != "Root")
            {
                if (path.Length > 0)
                    path.Append("/");
                path.Append("..");
                owner = owner.Owner;
            }

            if (hasChildPages)
            {
                if (path.Length > 0)
                    path.Append("/");
                path.Append("..");
            }

            return path.ToString();
        }

        /// <summary>
        /// Page names may contain directory separators. Each leading part becomes a folder under
        /// rootPath and the last part becomes the file; for example, a\b\page.html on Windows
        /// creates a and a\b, then writes page.html. File.CreateText overwrites an existing file.
        /// </summary>
        private StreamWriter CreatePageWriter(DocModel model, string rootPath)
        {
            this.manager.RelativePath = string.Empty;
            string[] parts = this.manager.GetPageName(model).Split(Path.DirectorySeparatorChar);
            string path = rootPath;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                path = Path.Combine(path, parts[i]);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }

            return File.CreateText(Path.Combine(path, parts[parts.Length - 1]));
        }

        /// <summary>
        /// A path equal to its own root, such as C:\, is accepted only if a drive with that exact
        /// name exists. Any other path that passes the FileUtils check is accepted without checking
        /// that it exists.
        /// </summary>
        private bool IsDocDirectoryPathValid(string path)
        {
            if (string.IsNullOrEmpty(path) || !FileUtils.IsFileOrFolderPathValid(path))
                return false;

            string root = Path.GetPathRoot(path);
            if (root == path)
                return DriveInfo.GetDrives().Any(drive => drive.Name == root);

            return true;
        }

        /// <summary>
        /// Has the same signature as GeneratePage, so either method can be passed to
        /// ProcessServerChildNodes.
        /// </summary>
        private void GeneratePageName(DocModel model, GenerationModel gm, IProgress progress)
        {
            this.manager.SetPageName(model, HtmlPageHelper.GetPageName(model));
        }
    }
}
