using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison document (.scomp, .dcomp): an XML file with a Comparison element that holds
	/// the Source and Target of the comparison and an Object element for each compared object
	/// (Type, Name, State); a table of a data comparison holds a Row element (Name: its key values,
	/// State) for each of its rows. A document made for a schema comparison that a wizard has run
	/// (SchemaComparisonDocumentData) shows it in the provider's SchemaComparisonControl, one made
	/// for a data comparison (DataComparisonDocumentData) in its DataComparisonControl, one loaded
	/// from its file in a grid of its objects (LoadedObjects).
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
			DataComparisonDocumentData data = documentData as DataComparisonDocumentData;
			if (data != null && data.Comparison != null)
			{
				ShowComparison(data.Comparison);
			}
		}

		/// <summary>
		/// The control that shows the data comparison; null for a schema comparison and for a
		/// document loaded from its file.
		/// </summary>
		public DataComparisonControl DataComparisonControl { get; private set; }

		/// <summary>
		/// Shows a data comparison in the container's DataComparisonControl (the document's view)
		/// and takes its table pairs, with their rows, as the document's objects.
		/// </summary>
		public void ShowComparison(DataComparison comparison)
		{
			if (DataComparisonControl == null)
			{
				DataComparisonControl = Container.Resolve<DataComparisonControl>(Container);
				DataComparisonControl.Document = this;
				RegisterView(new DocumentView(this, "Result") { Control = DataComparisonControl });
			}
			DataComparisonControl.ShowComparison(comparison);
			Source = ComparisonControlSide(comparison.SourceProvider);
			Target = ComparisonControlSide(comparison.TargetProvider);
			objects.Clear();
			foreach (DataComparisonObject pair in comparison.Result)
			{
				ComparisonDocumentObject table = new ComparisonDocumentObject(SchemaObjectTypes.Table, pair.SchemaName + "." + pair.Name,
					(pair.Rows.All(r => r.State == ComparisonState.Equal) ? ComparisonState.Equal : ComparisonState.Different).ToString());
				int[] keyIndexes = pair.GetKeyIndexes();
				foreach (DataComparisonRow row in pair.Rows)
				{
					object[] values = row.SourceValues ?? row.TargetValues;
					table.Rows.Add(new ComparisonDocumentObject("Row", string.Join(", ", keyIndexes.Select(i => System.Convert.ToString(values[i], System.Globalization.CultureInfo.InvariantCulture))), row.State.ToString()));
				}
				objects.Add(table);
			}
			SetModified(true);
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
					foreach (ComparisonDocumentObject row in item.Rows)
					{
						writer.WriteStartElement("Row");
						writer.WriteAttributeString("Name", row.Name);
						writer.WriteAttributeString("State", row.State);
						writer.WriteEndElement();
					}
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
			return DataComparisonControl != null || string.Equals(System.IO.Path.GetExtension(Moniker), ".dcomp", System.StringComparison.OrdinalIgnoreCase)
				? new[] { "Data Comparison (*.dcomp)|*.dcomp" }
				: new[] { "Schema Comparison (*.scomp)|*.scomp" };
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
				ComparisonDocumentObject item = new ComparisonDocumentObject(element.GetAttribute("Type"), element.GetAttribute("Name"), element.GetAttribute("State"));
				foreach (XmlElement row in element.SelectNodes("Row"))
				{
					item.Rows.Add(new ComparisonDocumentObject("Row", row.GetAttribute("Name"), row.GetAttribute("State")));
				}
				objects.Add(item);
			}
			IsNew = false;
			if (DataComparisonControl == null && ComparisonControl == null)
			{
				ShowObjects();
			}
		}

		/// <summary>
		/// The rows of the grid that shows a document loaded from its file: each object's type,
		/// name and state, followed by its rows (a data comparison's table) with theirs; null for a
		/// document that shows a comparison.
		/// </summary>
		public System.Data.DataTable LoadedObjects { get; private set; }

		/// <summary>
		/// Shows the loaded objects in a grid (the document's view).
		/// </summary>
		private void ShowObjects()
		{
			if (LoadedObjects == null)
			{
				LoadedObjects = new System.Data.DataTable("Objects");
				LoadedObjects.Columns.Add("ObjectType", typeof(string));
				LoadedObjects.Columns.Add("Name", typeof(string));
				LoadedObjects.Columns.Add("State", typeof(string));
				DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl { Name = "gridControl", Dock = System.Windows.Forms.DockStyle.Fill, ReadOnly = true };
				grid.DataSource = LoadedObjects;
				RegisterView(new DocumentView(this, "Result") { Control = grid });
			}
			LoadedObjects.Rows.Clear();
			foreach (ComparisonDocumentObject item in objects.SelectMany(o => new[] { o }.Concat(o.Rows)))
			{
				LoadedObjects.Rows.Add(item.ObjectType, item.Name, item.State);
			}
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
