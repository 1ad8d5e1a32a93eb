using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Devart.Shell;
using Devart.SytaTor.Documenter.Model;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The documenter document's options: the project's connections, generation options, cover
	/// page and the checked tree nodes, read from and written to a .ddoc project file.
	/// </summary>
	internal class DocumenterOptionsViewModel
	{
		private readonly List<IDataConnection> connections = new List<IDataConnection>();
		private readonly UidStateCollection checkedNodes = new UidStateCollection();
		private GenerationOptions options = new GenerationOptions();

		/// <summary>
		/// The connections of the document.
		/// </summary>
		public IList<IDataConnection> Connections
		{
			get { return connections; }
		}

		/// <summary>
		/// The uids of the checked tree nodes.
		/// </summary>
		public UidStateCollection CheckedNodes
		{
			get { return checkedNodes; }
		}

		public GenerationOptions Options
		{
			get { return options; }
			set { options = value ?? new GenerationOptions(); }
		}

		/// <summary>
		/// The options the next generation runs with.
		/// </summary>
		public GenerationOptions GetGenerationOptions()
		{
			return options;
		}

		/// <summary>
		/// Reads a .ddoc project: the connections (Servers), the options (Options), the cover
		/// page (CoverPage) and the checked uids (CheckedNodes). A given connection replaces the
		/// project's connections.
		/// </summary>
		/// <param name="fileName">The project file.</param>
		/// <param name="container">The provider's container.</param>
		/// <param name="openConnections">True to open the connections while loading (the document does).</param>
		/// <param name="projectName">The name of the project.</param>
		/// <param name="checkedNodes">Receives the checked uids.</param>
		/// <param name="project">Receives the project.</param>
		/// <param name="coverPage">Receives the cover page.</param>
		/// <param name="connection">A connection given besides the project, or null.</param>
		public static void LoadProject(string fileName, IIocContainer container, bool openConnections, string projectName, UidStateCollection checkedNodes, ref DocumenterProject project, ref GenerationModel coverPage, IDataConnection connection)
		{
			if (!File.Exists(fileName))
				throw new FileNotFoundException(string.Format("The project file '{0}' was not found.", fileName), fileName);

			var document = new XmlDocument { XmlResolver = null };
			using (var reader = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
				document.Load(reader);
			XmlElement root = document.DocumentElement;

			var connections = new List<IDataConnection>();
			if (connection != null)
			{
				connections.Add(connection);
			}
			else
			{
				List<IDataConnectionModel> models = Serialization.DocConnectionSerializer.LoadConnections(container, fileName);
				if (models.Count == 0 && root.SelectSingleNode("//Server") != null)
				{
					// The older layout: Server elements with a ConnectionString (and ConnectionName).
					using (var reader = new XmlTextReader(fileName) { XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit })
						models = container.Resolve<Serialization.DocConnectionSerializer>().ReadServers(container, reader);
				}
				foreach (IDataConnectionModel model in models)
					connections.Add(new DataConnection(model));
			}
			if (openConnections)
			{
				foreach (IDataConnection item in connections)
					item.ConnectionSupport.Open();
			}

			var options = new GenerationOptions();
			XmlElement optionsElement = root["Options"];
			if (optionsElement != null)
			{
				string format = Text(optionsElement, "FileFormat");
				if (format != null)
					options.FileFormat = (FileFormat)Enum.Parse(typeof(FileFormat), format, true);
				options.Path = Text(optionsElement, "Path") ?? options.Path;
				options.Output = Text(optionsElement, "Output") ?? projectName ?? options.Output;
				options.AppendTimestamp = string.Equals(Text(optionsElement, "AppendTimestamp"), "true", StringComparison.OrdinalIgnoreCase);
				if (!Path.IsPathRooted(options.Path))
					options.Path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), options.Path);
			}
			project = new DocumenterProject(connections, options);

			XmlElement coverElement = root["CoverPage"];
			if (coverElement != null)
			{
				coverPage = new GenerationModel
				{
					Included = !string.Equals(coverElement.GetAttribute("Included"), "false", StringComparison.OrdinalIgnoreCase),
					Title = Text(coverElement, "Title"),
					Description = Text(coverElement, "Description"),
					Author = Text(coverElement, "Author"),
					Copyright = Text(coverElement, "Copyright"),
					Header = Text(coverElement, "Header"),
					CreatedDateFormat = Text(coverElement, "CreatedDateFormat") ?? new GenerationModel().CreatedDateFormat
				};
			}

			XmlElement nodes = root["CheckedNodes"];
			if (nodes != null)
			{
				DocModelUtils utils = container.IsRegistered<DocModelUtils>() ? container.Resolve<DocModelUtils>() : null;
				foreach (XmlElement node in nodes.ChildNodes.OfType<XmlElement>())
				{
					string uid = node.GetAttribute("Uid");
					if (string.IsNullOrEmpty(uid))
						uid = node.InnerText;
					if (utils != null)
						uid = utils.ValidateUidForDocModel(uid);
					checkedNodes.Add(uid, !string.Equals(node.GetAttribute("Checked"), "false", StringComparison.OrdinalIgnoreCase));
				}
			}
		}

		/// <summary>
		/// Copies the cover fields of a loaded project onto the model's cover page.
		/// </summary>
		public static void CopyCoverPage(GenerationModel target, GenerationModel source)
		{
			target.Included = source.Included;
			target.Title = source.Title ?? target.Title;
			target.Description = source.Description;
			target.Author = source.Author;
			target.Copyright = source.Copyright;
			target.Header = source.Header;
			target.CreatedDateFormat = source.CreatedDateFormat ?? target.CreatedDateFormat;
		}

		private static string Text(XmlElement parent, string name)
		{
			XmlElement element = parent[name];
			return element == null ? null : element.InnerText;
		}
	}
}
