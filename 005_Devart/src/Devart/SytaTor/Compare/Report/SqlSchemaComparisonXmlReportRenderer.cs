using System.IO;
using System.Xml;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The XML report of a SQL Server schema comparison: a SchemaComparison element with the two
	/// sides and an Object element for each pair (Type, Source, State, Target, Include).
	/// </summary>
	public class SqlSchemaComparisonXmlReportRenderer : SchemaComparisonReportRenderer
	{
		public SqlSchemaComparisonXmlReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison, SchemaSynchronization synchronization)
			: base(reportOption, comparison)
		{
		}

		protected override void Write(TextWriter textWriter)
		{
			using (XmlWriter writer = XmlWriter.Create(textWriter, new XmlWriterSettings { Indent = true }))
			{
				writer.WriteStartElement("SchemaComparison");
				writer.WriteAttributeString("Source", SourceName);
				writer.WriteAttributeString("Target", TargetName);
				foreach (SchemaComparisonObject pair in Comparison.Result)
				{
					writer.WriteStartElement("Object");
					writer.WriteAttributeString("Type", pair.ObjectType);
					writer.WriteAttributeString("Source", pair.Source != null ? pair.Source.FullName : string.Empty);
					writer.WriteAttributeString("State", pair.State.ToString());
					writer.WriteAttributeString("Target", pair.Target != null ? pair.Target.FullName : string.Empty);
					writer.WriteAttributeString("Include", pair.IncludeInScript ? "true" : "false");
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
	}
}
