using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using Devart.Shell;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// Saves and loads a profiler's history as XML: a ProfilerResult element per result (its text,
	/// date and duration as attributes, its properties as Row elements, then an Element per
	/// statement). What a statement element holds is the provider's (SaveProfilerElement,
	/// LoadProfilerElement).
	/// </summary>
	public abstract class SqlProfilerHistorySerializer
	{
		private const string RootName = "ProfilerHistory";
		private const string ResultName = "ProfilerResult";
		private const string PropertiesName = "Properties";
		private const string RowName = "Row";
		private const string ElementName = "Element";

		protected SqlProfilerHistorySerializer(IIocContainer container)
		{
			Container = container;
		}

		/// <summary>
		/// The container of the provider the history belongs to.
		/// </summary>
		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// Writes the results in order.
		/// </summary>
		public void Save(TextWriter textWriter, IEnumerable<ProfilerHistoryElement> history)
		{
			var settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(textWriter, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement(RootName);
				foreach (ProfilerHistoryElement element in history)
				{
					writer.WriteStartElement(ResultName);
					writer.WriteAttributeString("SqlText", element.SqlText);
					writer.WriteAttributeString("Date", element.Date.ToString("o", CultureInfo.InvariantCulture));
					writer.WriteAttributeString("Duration", element.Duration.ToString(CultureInfo.InvariantCulture));
					SaveProfilerHistoryElementProperties(writer, element);
					if (element.Elements != null)
					{
						foreach (IQueryProfilerElement child in element.Elements)
						{
							writer.WriteStartElement(ElementName);
							SaveProfilerElement(writer, (ProfilerElement)child);
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Reads the results a Save wrote, in order.
		/// </summary>
		public IList<ProfilerHistoryElement> Load(TextReader reader)
		{
			var document = new XmlDocument { XmlResolver = null };
			document.Load(reader);
			var history = new List<ProfilerHistoryElement>();
			XmlNode root = document.SelectSingleNode(RootName);
			if (root == null)
			{
				throw new InvalidDataException("The file holds no profiler history.");
			}

			foreach (XmlNode node in root.SelectNodes(ResultName))
			{
				ProfilerHistoryElement element = LoadProfilerResult(node);
				if (element != null)
				{
					history.Add(element);
				}
			}

			return history;
		}

		/// <summary>
		/// Writes the result's properties (a Row element per row, an element per column).
		/// </summary>
		protected virtual void SaveProfilerHistoryElementProperties(XmlWriter writer, ProfilerHistoryElement element)
		{
			DataTable properties = element.Data as DataTable;
			writer.WriteStartElement(PropertiesName);
			if (properties != null)
			{
				foreach (DataRow row in properties.Rows)
				{
					writer.WriteStartElement(RowName);
					foreach (DataColumn column in properties.Columns)
					{
						writer.WriteStartElement(column.ColumnName);
						object value = row[column];
						if (value != null && !(value is DBNull))
						{
							writer.WriteValue(Convert.ToString(value, CultureInfo.InvariantCulture));
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a statement of a result into its Element (attributes first).
		/// </summary>
		protected abstract void SaveProfilerElement(XmlWriter writer, ProfilerElement element);

		/// <summary>
		/// Reads a result: its attributes, its properties and its statements.
		/// </summary>
		protected virtual ProfilerHistoryElement LoadProfilerResult(XmlNode node)
		{
			DataTable properties = GetProfilerResultPropertiesTable(PropertiesName);
			XmlNode propertiesNode = node.SelectSingleNode(PropertiesName);
			if (propertiesNode != null)
			{
				LoadDataTable(properties, propertiesNode, RowName);
			}

			var elements = new List<IQueryProfilerElement>();
			foreach (XmlNode elementNode in node.SelectNodes(ElementName))
			{
				elements.Add(LoadProfilerElement(elementNode));
			}

			return new ProfilerHistoryElement(
				node.Attributes["SqlText"].Value,
				DateTime.Parse(node.Attributes["Date"].Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
				int.Parse(node.Attributes["Duration"].Value, CultureInfo.InvariantCulture),
				properties,
				elements);
		}

		/// <summary>
		/// Reads a statement of a result from its Element.
		/// </summary>
		protected abstract ProfilerElement LoadProfilerElement(XmlNode node);

		/// <summary>
		/// The table a result's properties are read into.
		/// </summary>
		protected virtual DataTable GetProfilerResultPropertiesTable(string tableName)
		{
			return new DataTable(tableName);
		}

		/// <summary>
		/// Reads the rows (child elements named rowName) of the node into the table; a column the
		/// table lacks is added (text), an empty value is a null.
		/// </summary>
		protected void LoadDataTable(DataTable table, XmlNode node, string rowName)
		{
			foreach (XmlNode rowNode in node.SelectNodes(rowName))
			{
				DataRow row = table.NewRow();
				foreach (XmlNode valueNode in rowNode.ChildNodes)
				{
					if (valueNode.NodeType != XmlNodeType.Element)
					{
						continue;
					}

					if (!table.Columns.Contains(valueNode.Name))
					{
						table.Columns.Add(valueNode.Name);
					}

					DataColumn column = table.Columns[valueNode.Name];
					if (valueNode.InnerText.Length == 0)
					{
						row[column] = DBNull.Value;
					}
					else
					{
						row[column] = Convert.ChangeType(valueNode.InnerText, column.DataType, CultureInfo.InvariantCulture);
					}
				}
				table.Rows.Add(row);
			}
		}
	}
}
