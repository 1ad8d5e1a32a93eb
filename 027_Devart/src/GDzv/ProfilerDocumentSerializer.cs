/*
 * Writes and reads profiler session files through one lazily created XmlSerializer for
 * XmlProfilerDocument. A saved file wraps a "connection" element and the serialized "document"
 * element in a versioned "SerializationModel" root. Loading scans for those two elements in any
 * order. When the wrapper carries no Version, it takes the connection from the older layout by
 * rereading the stream from the start.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Devart.SytaTor.Utils;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.UI;
using Devart.Data.SqlServer;
namespace GDzv;
internal class ProfilerDocumentSerializer
{
	private XmlSerializer serializer;
	private static ProfilerDocumentSerializer instance;
	private ProfilerDocumentSerializer()
	{
		serializer = new XmlSerializer(typeof(XmlProfilerDocument));
	}
	/// <summary>
	/// Created on first access and then reused, so the XmlSerializer for the document type is built
	/// only once.
	/// </summary>
	public static ProfilerDocumentSerializer Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ProfilerDocumentSerializer();
			}
			return instance;
		}
	}
	public void Save(Stream stream, XmlProfilerDocument document)
	{
		using XmlWriter xmlWriter = XmlWriter.Create(stream, CreateWriterSettings());
		xmlWriter.WriteStartDocument();
		xmlWriter.WriteComment(" Devart (www.vendor.example),  Server events profiler file ");
		xmlWriter.WriteComment(" Modifying this generated file will probably render it invalid ");
		xmlWriter.WriteStartElement("SerializationModel");
		xmlWriter.WriteAttributeString("Version", "1.0");
		// Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding its
		// default namespace declarations to the document element.
		XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
		xmlSerializerNamespaces.Add(string.Empty, string.Empty);
		// The connection is written before the document element, as a sibling inside the wrapper.
		ConnectionXmlHelper.WriteConnection(xmlWriter, document.ConnectionModel);
		serializer.Serialize(xmlWriter, document, xmlSerializerNamespaces);
		xmlWriter.WriteEndElement();
		xmlWriter.WriteEndDocument();
		xmlWriter.Flush();
	}
	public XmlProfilerDocument Load(Stream stream)
	{
		XmlProfilerDocument xmlProfilerDocument = null;
		string text = string.Empty;
		ConnectionSerializer connectionSerializer = null;
		using (XmlReader xmlReader = XmlReader.Create(stream, CreateReaderSettings()))
		{
			// Comments and whitespace are skipped and Save writes no declaration, so in current
			// files the first node read is the wrapper; Version is taken only then and otherwise
			// stays empty.
			xmlReader.Read();
			if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "SerializationModel")
			{
				text = xmlReader.GetAttribute("Version");
			}
			// The loop ends only at EOF, so every branch must move the reader on: ReadConnection
			// and Deserialize are relied on to consume their element, and the else branch steps
			// with Read.
			while (!xmlReader.EOF)
			{
				if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "connection")
				{
					connectionSerializer = ConnectionXmlHelper.ReadConnection(xmlReader);
				}
				else if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "document")
				{
					xmlProfilerDocument = (XmlProfilerDocument)serializer.Deserialize(xmlReader);
					// An empty Version marks the legacy layout, whose connection is found by a
					// second reader from position 0, so the stream must be seekable.
					if (string.IsNullOrEmpty(text))
					{
						stream.Position = 0L;
						using XmlReader xml = XmlReader.Create(stream, CreateReaderSettings());
						connectionSerializer = ConnectionXmlHelper.ReadLegacyConnection(xml);
					}
				}
				else
				{
					xmlReader.Read();
				}
			}
		}
		// Version comes from the wrapper and overrides any value deserialized from the document's
		// own attribute.
		xmlProfilerDocument.Version = text;
		xmlProfilerDocument.ConnectionModel = connectionSerializer;
		return xmlProfilerDocument;
	}
	private static XmlReaderSettings CreateReaderSettings()
	{
		return new XmlReaderSettings
		{
			IgnoreComments = true,
			IgnoreWhitespace = true,
			ConformanceLevel = ConformanceLevel.Document
		};
	}
	private static XmlWriterSettings CreateWriterSettings()
	{
		return new XmlWriterSettings
		{
			OmitXmlDeclaration = true,
			Indent = true,
			ConformanceLevel = ConformanceLevel.Document
		};
	}
}
