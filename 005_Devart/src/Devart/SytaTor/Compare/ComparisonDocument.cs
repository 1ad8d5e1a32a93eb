using System.Collections.Generic;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison document (.scomp, .dcomp): an XML file with a Comparison element that holds
	/// the Source and Target of the comparison and an Object element for each compared object
	/// (Type, Name, State). A document made for a schema comparison that a wizard has run
	/// (SchemaComparisonDocumentData) shows it in the provider's SchemaComparisonControl.
	/// </summary>
	public class ComparisonDocument : Document, IPersistFileFormat
	{
		private readonly List<ComparisonDocumentObject> objects = new List<ComparisonDocumentObject>();

		public ComparisonDocument(IIocContainer container, string moniker, IDocumentData documentData)
			: base(documentData)
		{
			Container = container;
			Moniker = moniker;
			Name = System.IO.Path.GetFileName(moniker);
			SchemaComparisonDocumentData schemaData = documentData as SchemaComparisonDocumentData;
			if (schemaData != null && schemaData.Comparison != null)
			{
				ShowComparison(schemaData.Comparison);
			}
		}

		/// <summary>
		/// The control that shows the comparison; null for a document loaded from its file.
		/// </summary>
		public SchemaComparisonControl ComparisonControl { get; private set; }

		/// <summary>
		/// Shows a schema comparison in the container's SchemaComparisonControl (the document's
		/// view) and takes its pairs as the document's objects.
		/// </summary>
		public void ShowComparison(SchemaComparison comparison)
		{
			if (ComparisonControl == null)
			{
				ComparisonControl = Container.Resolve<SchemaComparisonControl>(Container);
				ComparisonControl.Document = this;
				DocumentView view = new DocumentView(this, "Result") { Control = ComparisonControl };
				RegisterView(view);
			}
			ComparisonControl.ShowComparison(comparison);
			Source = ComparisonControlSide(comparison.SourceProvider);
			Target = ComparisonControlSide(comparison.TargetProvider);
			objects.Clear();
			foreach (SchemaComparisonObject pair in comparison.Result)
			{
				objects.Add(new ComparisonDocumentObject(pair.ObjectType, pair.Name, pair.State.ToString()));
			}
			SetModified(true);
		}

		private static string ComparisonControlSide(IMetadataProvider provider)
		{
			DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
			return database != null ? database.SchemaName : UI.ComparisonControlTopPanel<SchemaComparisonObject>.Describe(provider);
		}

		/// <summary>
		/// Writes the document's objects as a comparison document (.scomp).
		/// </summary>
		public void Save(string fileName, int codePage, bool copy)
		{
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				writer.WriteStartElement("Comparison");
				writer.WriteAttributeString("Source", Source ?? string.Empty);
				writer.WriteAttributeString("Target", Target ?? string.Empty);
				foreach (ComparisonDocumentObject item in objects)
				{
					writer.WriteStartElement("Object");
					writer.WriteAttributeString("Type", item.ObjectType);
					writer.WriteAttributeString("Name", item.Name);
					writer.WriteAttributeString("State", item.State);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			if (!copy)
			{
				Moniker = fileName;
				Name = System.IO.Path.GetFileName(fileName);
				IsNew = false;
				SetModified(false);
			}
		}

		public string[] GetFormatList()
		{
			return new[] { "Schema Comparison (*.scomp)|*.scomp" };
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
