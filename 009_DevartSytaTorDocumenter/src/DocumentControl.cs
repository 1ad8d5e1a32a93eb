using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Devart.Shell;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter document: the loaded model tree of its connections, its options and the
	/// loader that describes the databases before generation. Saving is blocked while a
	/// generation runs. The view shows the tree (a checked database is documented), the
	/// Generate button and the progress.
	/// </summary>
	internal class DocumentControl : UserControl, IDocumentViewControl, IOutput
	{
		private readonly IIocContainer container;
		private readonly DocumenterOptionsViewModel properties;
		private readonly DocModelLoader describer;
		private int savingBlocks;

		private readonly TreeView tree;
		private readonly Button generateButton;
		private readonly Label statusLabel;
		private bool filling;

		public DocumentControl(IIocContainer container, DocumenterOptionsViewModel properties)
		{
			this.container = container;
			this.properties = properties;
			describer = new DocModelLoader(container, new TextCache(ServiceManager.Shell == null ? null : ServiceManager.Shell.ProductInfo));

			tree = new TreeView { Name = "tvDocumentation", Dock = DockStyle.Fill, CheckBoxes = true, HideSelection = false };
			tree.AfterCheck += OnAfterCheck;
			generateButton = new Button { Name = "btnGenerate", Text = DocumenterSR.GenerateButtonText, Dock = DockStyle.Right, Enabled = false };
			generateButton.Click += OnGenerateClick;
			statusLabel = new Label { Name = "lblStatus", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			var bar = new Panel { Dock = DockStyle.Top, Height = 28 };
			bar.Controls.Add(statusLabel);
			bar.Controls.Add(generateButton);
			Controls.Add(tree);
			Controls.Add(bar);
		}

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
		public async Task OpenConnectionAsync(IDataConnection connection)
		{
			properties.Connections.Add(connection);
			statusLabel.Text = string.Format(DocumenterSR.LoadingConnection, connection.Name);
			var progress = new ProgressProvider(connection.Name, this);
			Model = await describer.LoadAsync(properties.Connections.Select(c => new ConnectionLoadItem(c, progress)).ToArray(), properties.CheckedNodes);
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
				await processor.Process(this, new ModelDescriber(properties.CheckedNodes), new ProgressProvider(DocumenterSR.GeneratingDocumentation, this));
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

		private async void OnGenerateClick(object sender, EventArgs e)
		{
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
		/// One node per model and collection below the root's servers; a model's check box is its
		/// Included state.
		/// </summary>
		private void FillTree()
		{
			filling = true;
			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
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
		}

		private static TreeNode CreateNode(DocModel model)
		{
			var node = new TreeNode(model.DisplayName ?? model.Name) { Tag = model, Checked = model.Included };
			foreach (IProperty member in model.Members)
			{
				var collection = member.Value as DocModelCollection;
				if (collection == null || collection.Owner != model)
					continue;
				var collectionNode = new TreeNode(collection.Name) { Tag = collection, Checked = true };
				foreach (DocModel item in collection.OfType<DocModel>())
					collectionNode.Nodes.Add(CreateNode(item));
				node.Nodes.Add(collectionNode);
			}
			return node;
		}

		private void OnAfterCheck(object sender, TreeViewEventArgs e)
		{
			var model = e.Node.Tag as DocModel;
			if (filling || model == null || model is DocModelCollection)
				return;
			model.Included = e.Node.Checked;
			properties.CheckedNodes.Add(UidHelper.CreateUid(model), e.Node.Checked);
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
			GenerationModel cover = Model != null ? Model.GetPropertyValue<GenerationModel>("CoverPage") : null;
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
