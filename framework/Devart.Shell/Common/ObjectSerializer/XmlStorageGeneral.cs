using System;
using System.Collections.Generic;
using System.Xml;

namespace Devart.Shell.Common.ObjectSerializer
{
	/// <summary>
	/// Stores an object's values as PropertyValue elements (Name attribute, text content) in an
	/// XML stream that the caller owns: reading starts at the reader's current PropertyValue
	/// element, writing goes into the writer's open element. Disposing leaves both open.
	/// </summary>
	public sealed class XmlStorageGeneral : IDisposable
	{
		private const string ValueElement = "PropertyValue";
		private const string NameAttribute = "Name";

		private readonly XmlReader reader;
		private readonly XmlWriter writer;

		/// <param name="reader">The reader to read from, or null.</param>
		/// <param name="writer">The writer to write to, or null.</param>
		public XmlStorageGeneral(XmlReader reader, XmlWriter writer)
		{
			this.reader = reader;
			this.writer = writer;
		}

		/// <summary>
		/// Writes one value.
		/// </summary>
		public void WriteValue(string name, string value)
		{
			if (writer == null)
				throw new InvalidOperationException("The storage is not open for writing.");
			writer.WriteStartElement(ValueElement);
			writer.WriteAttributeString(NameAttribute, name);
			writer.WriteString(value ?? string.Empty);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the PropertyValue elements that follow one another from the reader's position.
		/// </summary>
		public IDictionary<string, string> ReadValues()
		{
			if (reader == null)
				throw new InvalidOperationException("The storage is not open for reading.");
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			reader.MoveToContent();
			while (reader.NodeType == XmlNodeType.Element && reader.Name == ValueElement)
			{
				string name = reader.GetAttribute(NameAttribute);
				string value = reader.ReadElementContentAsString();
				if (name != null)
					values[name] = value;
				reader.MoveToContent();
			}
			return values;
		}

		public void Dispose()
		{
		}
	}
}
