using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Devart.Shell;
using Devart.SytaTor.Documenter.CommandLineSettingsEditor;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Documenter.Html;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter document: the loaded model tree of its connections, its options and the
	/// loader that describes the databases before generation. Saving is blocked while a
	/// generation runs. The view shows the tree of the view models the provider's factory makes
	/// (a checked database is documented), the preview of the selected node (its page in UI mode,
	/// with the toggles of its sections to include), the Generate and Save Command Line buttons
	/// and the progress.
	/// </summary>
	internal class DocumentControl : UserControl, IDocumentViewControl, IOutput
	{
		private readonly IIocContainer container;
		private readonly DocumenterOptionsViewModel properties;
		private readonly DocModelLoader describer;
		private int savingBlocks;

		private readonly IEventAggregator events = new EventAggregator();
		private readonly IncludedSectionCollection includedSections = new IncludedSectionCollection();
		private readonly DataBinding binding = new DataBinding();
		private readonly IViewModelFactory viewModelFactory;

		private readonly TreeView tree;
		private readonly Control preview;
		private readonly Button generateButton;
		private readonly Button saveCommandLineButton;
		private readonly Label statusLabel;
		private bool filling;

		public DocumentControl(IIocContainer container, DocumenterOptionsViewModel properties)
		{
			this.container = container;
			this.properties = properties;
			describer = new DocModelLoader(container, new TextCache(ServiceManager.Shell == null ? null : ServiceManager.Shell.ProductInfo));

			viewModelFactory = container != null && container.IsRegistered<IViewModelFactory>() ? container.Resolve<IViewModelFactory>() : null;
			if (viewModelFactory != null)
				viewModelFactory.Events = events;
			events.GetEvent<GenerateDocumentationEvent>().Subscribe(OnGenerateDocumentation);

			tree = new TreeView { Name = "tvDocumentation", Dock = DockStyle.Fill, CheckBoxes = true, HideSelection = false };
			tree.AfterCheck += OnAfterCheck;
			tree.AfterSelect += OnAfterSelect;
			preview = CreatePreviewControl();
			generateButton = new Button { Name = "btnGenerate", Text = DocumenterSR.GenerateButtonText, Dock = DockStyle.Right, Enabled = false };
			generateButton.Click += OnGenerateClick;
			saveCommandLineButton = new Button { Name = "btnSaveCommandLine", Text = DocumenterSR.SaveCommandLineCommandText, Dock = DockStyle.Right, AutoSize = true };
			saveCommandLineButton.Click += OnSaveCommandLineClick;
			statusLabel = new Label { Name = "lblStatus", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			var bar = new Panel { Dock = DockStyle.Top, Height = 28 };
			bar.Controls.Add(statusLabel);
			bar.Controls.Add(saveCommandLineButton);
			bar.Controls.Add(generateButton);
			var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 100 };
			split.Panel1.Controls.Add(tree);
			split.Panel2.Controls.Add(preview);
			Controls.Add(split);
			Controls.Add(bar);
		}

		/// <summary>
		/// The events of the document (its view models publish on them).
		/// </summary>
		public IEventAggregator Events
		{
			get { return events; }
		}

		/// <summary>
		/// The view model of the selected node; null when none is selected.
		/// </summary>
		public INotifyPropertyChanged SelectedViewModel { get; private set; }

		/// <summary>
		/// The page the preview shows for the selected node.
		/// </summary>
		public string PreviewHtml { get; private set; }

		/// <summary>
		/// The view the document shows this control in.
		/// </summary>
		public IDocumentView DocumentView { get; set; }

		/// <summary>
		/// The last generation's task (null before the first); a failed one holds its exception.
		/// </summary>
		public Task Generation { get; private set; }

		/// <summary>
		/// Loads the servers and databases of the connection into the tree.
		/// </summary>
		public Task OpenConnectionAsync(IDataConnection connection)
		{
			properties.Connections.Add(connection);
			return LoadConnectionsAsync(null);
		}

		/// <summary>
		/// Reads a .ddoc project (its connections, options, cover page and checked nodes) and
		/// loads its connections' servers and databases into the tree; a file that cannot be read
		/// throws here.
		/// </summary>
		public Task OpenProject(string fileName)
		{
			DocumenterProject project = null;
			GenerationModel cover = null;
			DocumenterOptionsViewModel.LoadProject(fileName, container, false, Path.GetFileNameWithoutExtension(fileName), properties.CheckedNodes, ref project, ref cover, null);
			properties.Options = project.Options;
			foreach (IDataConnection connection in project.Connections)
				properties.Connections.Add(connection);
			return LoadConnectionsAsync(cover);
		}

		/// <summary>
		/// Loads the servers and databases of the document's connections into the tree, with the
		/// project's cover page when one is given.
		/// </summary>
		private async Task LoadConnectionsAsync(GenerationModel cover)
		{
			IDataConnection connection = properties.Connections.First();
			statusLabel.Text = string.Format(DocumenterSR.LoadingConnection, connection.Name);
			var progress = new ProgressProvider(connection.Name, this);
			Model = await describer.LoadAsync(properties.Connections.Select(c => new ConnectionLoadItem(c, progress)).ToArray(), properties.CheckedNodes);
			if (cover != null && CoverPage != null)
				DocumenterOptionsViewModel.CopyCoverPage(CoverPage, cover);
			FillTree();
			generateButton.Enabled = true;
		}

		/// <summary>
		/// Describes the checked databases and writes the documentation with the document's
		/// options.
		/// </summary>
		public Task GenerateAsync()
		{
			Generation = Generate();
			return Generation;
		}

		private async Task Generate()
		{
			generateButton.Enabled = false;
			try
			{
				var processor = new GenerationProcessor(container);
				await processor.Process(this, new ModelDescriber(properties.CheckedNodes, includedSections), new ProgressProvider(DocumenterSR.GeneratingDocumentation, this));
				FillTree();
			}
			catch (Exception ex)
			{
				statusLabel.Text = ex.Message;
				throw;
			}
			finally
			{
				generateButton.Enabled = true;
			}
		}

		private void OnGenerateClick(object sender, EventArgs e)
		{
			events.GetEvent<GenerateDocumentationEvent>().Publish(properties);
		}

		private async void OnGenerateDocumentation(DocumenterOptionsViewModel options)
		{
			if (options != properties)
				return;
			try
			{
				await GenerateAsync();
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		/// <summary>
		/// Opens the settings editor of the command line that documents what the document does:
		/// its connection, checked databases, options and cover page.
		/// </summary>
		private void OnSaveCommandLineClick(object sender, EventArgs e)
		{
			DocumenterCommandLineParameters parameters = GetCommandLineParameters();
			using (var form = new CmdSettingsEditorForm(new DocumenterCmdEditorBuilder(container, parameters).EditorModel, 0, DocumenterSR.DocumentationCaption))
			{
				parameters.Parent = form;
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// The switches of the "document" command for the document's state.
		/// </summary>
		public DocumenterCommandLineParameters GetCommandLineParameters()
		{
			GenerationOptions options = properties.GetGenerationOptions();
			var parameters = new DocumenterCommandLineParameters
			{
				ProviderId = Constants.SqlProviderId,
				DocumentFormat = options.FileFormat,
				Path = options.Path,
				Output = options.Output,
				Timestamp = options.AppendTimestamp ? true : (bool?)null
			};
			IDataConnection connection = properties.Connections.FirstOrDefault();
			if (connection != null)
			{
				parameters.ProviderId = connection.Provider;
				parameters.Connection = connection.ConnectionSupport.ConnectionString;
			}
			string[] databases = Model == null ? new string[0] : DocModelUtils.GetDatabasesForDocumentation(Model).Select(d => d.Name).ToArray();
			if (databases.Length > 0)
				parameters.Databases = string.Join(",", databases);
			GenerationModel cover = CoverPage;
			if (cover != null && cover.Included)
			{
				parameters.DocTitle = cover.Title;
				parameters.DocDescription = cover.Description;
				parameters.Author = cover.Author;
				parameters.Copyright = cover.Copyright;
				parameters.Header = cover.Header;
			}
			return parameters;
		}

		/// <summary>
		/// The cover page's node, then one node per model and collection below the root's servers,
		/// each showing the view model the provider's factory makes for it; a model's check box is
		/// its Included state. The selected node stays selected.
		/// </summary>
		private void FillTree()
		{
			string selectedPath = tree.SelectedNode != null ? tree.SelectedNode.FullPath : null;
			filling = true;
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
				GenerationModel cover = CoverPage;
				if (cover != null)
					tree.Nodes.Add(CreateNode(cover));
				var servers = Model != null ? Model.GetMemberValue<DocModelCollection>("Servers") : null;
				if (servers != null)
				{
					foreach (DocModel server in servers.OfType<DocModel>())
						tree.Nodes.Add(CreateNode(server));
				}
				tree.ExpandAll();
			}
			finally
			{
				tree.EndUpdate();
				filling = false;
			}
			// The node shown before is selected again, so that the preview shows its new model.
			TreeNode selected = selectedPath == null ? null : FindNode(tree.Nodes, selectedPath);
			if (selected != null)
				tree.SelectedNode = selected;
			else
				ShowPreview(null);
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string fullPath)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.FullPath == fullPath)
					return node;
				if (fullPath.StartsWith(node.FullPath, StringComparison.Ordinal))
				{
					TreeNode found = FindNode(node.Nodes, fullPath);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		private TreeNode CreateNode(DocModel model)
		{
			var viewModel = new TreeNodeViewModel(CreateViewModel(model));
			var node = new TreeNode(viewModel.Text) { Tag = viewModel, Checked = viewModel.IsChecked };
			foreach (IProperty member in model.Members)
			{
				var collection = member.Value as DocModelCollection;
				if (collection == null || collection.Owner != model)
					continue;
				var collectionViewModel = new TreeNodeViewModel(CreateViewModel(collection));
				var collectionNode = new TreeNode(collection.Name) { Tag = collectionViewModel, Checked = true };
				foreach (DocModel item in collection.OfType<DocModel>())
					collectionNode.Nodes.Add(CreateNode(item));
				node.Nodes.Add(collectionNode);
			}
			return node;
		}

		/// <summary>
		/// The view model of a model: the provider's factory makes it; without one, the generic
		/// collection or object view model.
		/// </summary>
		private INotifyPropertyChanged CreateViewModel(DocModel model)
		{
			if (viewModelFactory != null)
				return viewModelFactory.CreateViewModel(model, includedSections);
			var collection = model as DocModelCollection;
			if (collection != null)
				return new CollectionViewModel(collection, includedSections, events);
			return new ObjectViewModel(model, includedSections, events);
		}

		private void OnAfterCheck(object sender, TreeViewEventArgs e)
		{
			var viewModel = e.Node.Tag as TreeNodeViewModel;
			if (filling || viewModel == null || viewModel.Model is IDocModelCollection)
				return;
			viewModel.IsChecked = e.Node.Checked;
			if (viewModel.Model is GenerationModel)
				return;
			properties.CheckedNodes.Add(UidHelper.CreateUid(viewModel.Model), e.Node.Checked);
		}

		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowPreview(e.Node == null ? null : e.Node.Tag as TreeNodeViewModel);
		}

		/// <summary>
		/// Shows the page of the node's view model in UI mode, its toggles bound to what they
		/// include.
		/// </summary>
		private void ShowPreview(TreeNodeViewModel node)
		{
			binding.Clear();
			SelectedViewModel = node == null ? null : node.ViewModel;
			var objectViewModel = SelectedViewModel as ObjectViewModel;
			if (objectViewModel == null)
			{
				PreviewHtml = string.Empty;
				SetPreviewPage(PreviewHtml);
				return;
			}
			try
			{
				objectViewModel.BindModel(binding);
				PreviewHtml = BuildPreview(objectViewModel);
			}
			catch (Exception ex)
			{
				// A page that cannot be built shows the reason instead.
				ServiceManager.TraceException(this, ex);
				PreviewHtml = "<html><body><p>" + System.Net.WebUtility.HtmlEncode(ex.Message) + "</p></body></html>";
			}
			SetPreviewPage(PreviewHtml);
		}

		/// <summary>
		/// The preview page of a view model: the cover page (HtmlForFilePageBuilder) for the
		/// project's root, else the object's page (HtmlForObjectBuilder), both in UI mode.
		/// </summary>
		private string BuildPreview(ObjectViewModel viewModel)
		{
			GenerationModel cover = CoverPage;
			var uiModel = new GenerationModel { ApplicationMode = DocumenterApplicationMode.UI, ResourceProvider = new PreviewMediaResolver() };
			if (cover != null)
				uiModel.Style = cover.Style;
			using (var writer = new StringWriter())
			{
				if (viewModel.Model is GenerationModel)
				{
					var page = (GenerationModel)viewModel.Model;
					new HtmlForFilePageBuilder(uiModel)
					{
						Title = page.Title,
						Description = page.Description,
						TitleImage = page.TitleImage,
						Author = page.Author,
						Copyright = page.Copyright,
						CreatedDateFormat = page.CreatedDateFormat,
						Header = page.Header
					}.Build(writer);
					return writer.ToString();
				}
				using (var html = HtmlElementBuilderHelper.CreateWriter(writer))
				{
					HtmlPageBuilderHelper.WriteHtmlHeader(html, viewModel.DisplayName, null, uiModel.ResourceProvider, new[] { "binding.js" }, new[] { "main.css" }, null);
					html.Flush();
					new HtmlForObjectBuilder(container, uiModel)
					{
						Model = viewModel,
						LinkOwner = new Builders.Html.HtmlBuilderBase(uiModel, null, null),
						RenderMenu = true,
						ScriptTextBoxHtmlBuilder = new ScriptElementBuilder(container, viewModel.Model, true)
					}.Build(writer);
					HtmlPageBuilderHelper.WriteHtmlFooter(html);
				}
				return writer.ToString();
			}
		}

		/// <summary>
		/// The control the preview page is shown in: a web browser whose page script reaches the
		/// document through PreviewScripting. Mono's web browser has no engine to render with (and
		/// leaves work behind at exit), so under Mono the page's HTML is shown as text.
		/// </summary>
		private Control CreatePreviewControl()
		{
			if (Type.GetType("Mono.Runtime") != null)
				return new TextBox { Name = "wbPreview", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, WordWrap = false };
			return new WebBrowser { Name = "wbPreview", Dock = DockStyle.Fill, ObjectForScripting = new PreviewScripting(this) };
		}

		private void SetPreviewPage(string html)
		{
			var browser = preview as WebBrowser;
			if (browser != null)
				browser.DocumentText = html;
			else
				preview.Text = html;
		}

		/// <summary>
		/// Sets the included state of the element a toggle of the preview is bound to (the
		/// preview page calls it when a toggle changes); false when the id is not bound.
		/// </summary>
		public bool SetIncluded(string id, bool included)
		{
			return binding.SetIncluded(id, included);
		}

		/// <summary>
		/// What the preview page's script sees as window.external.
		/// </summary>
		[ComVisible(true)]
		public sealed class PreviewScripting
		{
			private readonly DocumentControl owner;

			internal PreviewScripting(DocumentControl owner)
			{
				this.owner = owner;
			}

			public bool SetIncluded(string id, bool included)
			{
				return owner.SetIncluded(id, included);
			}
		}

		bool IDocumentViewControl.HasDataToSerialize
		{
			get { return true; }
		}

		bool IDocumentViewControl.Modified { get; set; }

		event EventHandler IDocumentViewControl.ModifiedChanged
		{
			add { }
			remove { }
		}

		void IDocumentViewControl.LoadFromXml(XmlReader reader)
		{
		}

		/// <summary>
		/// Writes the document as a .ddoc project (what DocumenterOptionsViewModel.LoadProject
		/// reads): its connections, options, cover page and checked tree nodes.
		/// </summary>
		void IDocumentViewControl.SaveToXml(XmlWriter writer, bool saveCopy)
		{
			var textWriter = writer as XmlTextWriter;
			if (textWriter != null)
			{
				SaveProject(textWriter, saveCopy);
				return;
			}
			using (var text = new System.IO.StringWriter())
			{
				using (var inner = new XmlTextWriter(text))
					SaveProject(inner, saveCopy);
				writer.WriteRaw(text.ToString());
			}
		}

		private void SaveProject(XmlTextWriter writer, bool saveCopy)
		{
			writer.WriteStartElement("DocumenterProject");
			Serialization.DocConnectionSerializer.SerializeConnections(writer, this, !saveCopy);
			GenerationOptions options = properties.GetGenerationOptions();
			writer.WriteStartElement("Options");
			writer.WriteElementString("FileFormat", options.FileFormat.ToString());
			if (options.Path != null)
				writer.WriteElementString("Path", options.Path);
			if (options.Output != null)
				writer.WriteElementString("Output", options.Output);
			writer.WriteElementString("AppendTimestamp", options.AppendTimestamp ? "true" : "false");
			writer.WriteEndElement();
			GenerationModel cover = CoverPage;
			if (cover != null)
			{
				writer.WriteStartElement("CoverPage");
				writer.WriteAttributeString("Included", cover.Included ? "true" : "false");
				WriteText(writer, "Title", cover.Title);
				WriteText(writer, "Description", cover.Description);
				WriteText(writer, "Author", cover.Author);
				WriteText(writer, "Copyright", cover.Copyright);
				WriteText(writer, "Header", cover.Header);
				WriteText(writer, "CreatedDateFormat", cover.CreatedDateFormat);
				writer.WriteEndElement();
			}
			writer.WriteStartElement("CheckedNodes");
			foreach (KeyValuePair<string, bool> node in properties.CheckedNodes)
			{
				writer.WriteStartElement("Node");
				writer.WriteAttributeString("Uid", node.Key);
				writer.WriteAttributeString("Checked", node.Value ? "true" : "false");
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private static void WriteText(XmlWriter writer, string name, string value)
		{
			if (value != null)
				writer.WriteElementString(name, value);
		}

		void IOutput.WriteMessage(string message)
		{
			ShowStatus(message);
		}

		void IOutput.WriteError(string message)
		{
			ShowStatus(message);
		}

		void IOutput.WriteProgress(string message, string progressName)
		{
			ShowStatus(message);
		}

		/// <summary>
		/// Shows a progress message; messages from the generation's worker threads are passed to
		/// the control's thread.
		/// </summary>
		private void ShowStatus(string message)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke((Action)(() => ShowStatus(message)));
				return;
			}
			statusLabel.Text = message;
		}

		/// <summary>
		/// The container of the document's provider.
		/// </summary>
		public IIocContainer Container
		{
			get { return container; }
		}

		/// <summary>
		/// The root of the loaded model tree.
		/// </summary>
		public DocModel Model { get; set; }

		/// <summary>
		/// The cover page of the loaded model tree; null before a model is loaded.
		/// </summary>
		private GenerationModel CoverPage
		{
			get { return Model != null ? Model.GetPropertyValue<GenerationModel>("CoverPage") : null; }
		}

		public DocumenterOptionsViewModel Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// Loads the objects of the databases to document.
		/// </summary>
		public DocModelLoader Describer
		{
			get { return describer; }
		}

		public bool IsSavingBlocked
		{
			get { return savingBlocks > 0; }
		}

		/// <summary>
		/// Blocks saving until the returned object is disposed.
		/// </summary>
		public IDisposable BlockDocumentSaving()
		{
			Interlocked.Increment(ref savingBlocks);
			return new SavingBlock(this);
		}

		private sealed class SavingBlock : IDisposable
		{
			private DocumentControl owner;

			public SavingBlock(DocumentControl owner)
			{
				this.owner = owner;
			}

			public void Dispose()
			{
				if (owner != null)
				{
					Interlocked.Decrement(ref owner.savingBlocks);
					owner = null;
				}
			}
		}
	}
}
