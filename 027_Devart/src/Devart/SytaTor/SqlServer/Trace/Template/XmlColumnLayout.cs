/*
 * Records the saved width of one grid column, keyed by column name, as two XML attributes;
 * XmlMainGridLayout keeps a list of these.
 */
using GDzv;
using System;
using System.Xml.Serialization;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlColumnLayout
{
	[XmlAttribute("name")]
	public string ColumnName { get; set; }
	[XmlAttribute("width")]
	public int Width { get; set; }
}
