/*
 * Base for XML properties whose value is an object chosen by name. Reading stores only the type
 * attribute and the element's raw XML. GetPropertyObject later asks the subclass to create the
 * object for that name and replays the stored XML into the object's ReadXml. Writing emits the
 * name as the type attribute, followed by the object's own content.
 */
namespace Devart.SytaTor.Monitor.Server;

using Devart.Shell;
using global::System;
using global::System.Diagnostics;
using global::System.Globalization;
using global::System.Xml;
using global::System.Xml.Schema;
using global::System.Xml.Serialization;

public abstract class MetricDataSerializableProperty<T> : IXmlSerializable where T : class, IXmlSerializable
{
    private T value;
    private string typeName;

    private string valueXml;

    public MetricDataSerializableProperty()
    {
    }

    internal MetricDataSerializableProperty(T propertyObject)
    {
        this.value = propertyObject;
    }

    protected abstract T CreatePropertyObject(IIocContainer container, string name);

    public T GetPropertyObject(IIocContainer container)
    {
        // When the subclass returns null, for example a storage with an empty type, the stored XML
        // is never parsed.
        T _value = this.CreatePropertyObject(container, this.typeName);
        if (_value == null)
        {
            return null;
        }

        XmlTextReader xmlReader = new XmlTextReader(this.valueXml, XmlNodeType.Element, null)
        {
            DtdProcessing = DtdProcessing.Prohibit,
            XmlResolver = null
        };
        ((IXmlSerializable)_value).ReadXml(xmlReader);
        return _value;
    }

    protected abstract string GetName(T propertyObject);

    public static void ReadElement(XmlReader reader, Action<XmlReader> readContentAction)
    {
        string name = reader.Name;
        // Advances past the start element and hands each node to the callback until the end tag
        // with the start element's name is reached or input ends.
        while (reader.Read() && ((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != name)))
        {
            readContentAction(reader);
        }
    }

    /// <inheritdoc/>
    public XmlSchema GetSchema() => this.value.GetSchema();

    /// <inheritdoc/>
    public void ReadXml(XmlReader reader)
    {
        this.typeName = reader.GetAttribute("type");
        this.valueXml = reader.ReadOuterXml();
    }

    /// <inheritdoc/>
    public void WriteXml(XmlWriter writer)
    {
        writer.WriteAttributeString("type", this.GetName(this.value));
        ((IXmlSerializable)this.value).WriteXml(writer);
    }
}
