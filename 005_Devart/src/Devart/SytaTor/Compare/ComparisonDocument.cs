using System.Collections.Generic;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison document (.scomp, .dcomp): an XML file with a Comparison element that holds
	/// the Source and Target of the comparison and an Object element for each compared object
	/// (Type, Name, State).
	/// </summary>
	public class ComparisonDocument : Document
	{
		private readonly List<ComparisonDocumentObject> objects = new List<ComparisonDocumentObject>();

		public ComparisonDocument(IIocContainer container, string moniker, IDocumentData documentData)
			: base(documentData)
		{
			Container = container;
			Moniker = moniker;
			Name = System.IO.Path.GetFileName(moniker);
		}

		public IIocContainer Container { get; private set; }

		public string Source { get; set; }

		public string Target { get; set; }

		public IList<ComparisonDocumentObject> Objects
		{
			get { return objects; }
		}

		public override void Load(string fileName)
		{
			XmlDocument xml = new XmlDocument();
			xml.Load(fileName);
			XmlElement root = xml.DocumentElement;
			Source = root.GetAttribute("Source");
			Target = root.GetAttribute("Target");
			objects.Clear();
			foreach (XmlElement element in root.SelectNodes("Object"))
			{
				objects.Add(new ComparisonDocumentObject(element.GetAttribute("Type"), element.GetAttribute("Name"), element.GetAttribute("State")));
			}
			IsNew = false;
		}

		/// <summary>
		/// Writes a schema comparison's pairs as a comparison document.
		/// </summary>
		public static void Save(string fileName, string source, string target, IEnumerable<SchemaComparisonObject> pairs)
		{
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				writer.WriteStartElement("Comparison");
				writer.WriteAttributeString("Source", source ?? string.Empty);
				writer.WriteAttributeString("Target", target ?? string.Empty);
				foreach (SchemaComparisonObject pair in pairs)
				{
					writer.WriteStartElement("Object");
					writer.WriteAttributeString("Type", pair.ObjectType);
					writer.WriteAttributeString("Name", pair.Name);
					writer.WriteAttributeString("State", pair.State.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
	}
}
