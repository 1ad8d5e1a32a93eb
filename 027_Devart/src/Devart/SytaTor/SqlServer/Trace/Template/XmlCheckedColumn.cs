/*
 * Holds a column name as an XML attribute and its type as a nested "type" element for XML
 * serialization.
 */
using GDzv;
using System;
using System.Xml.Serialization;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlCheckedColumn
{
	[XmlAttribute("name")]
	public string Name { get; set; }
	[XmlElement("type")]
	public XmlType Type { get; set; }
}
