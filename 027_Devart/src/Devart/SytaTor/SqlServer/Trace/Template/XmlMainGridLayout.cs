/*
 * Holds the column layouts of the main grid, serialized as a "columns" element with one "column"
 * child per entry.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlMainGridLayout
{
	[XmlArrayItem("column")]
	[XmlArray("columns")]
	public List<XmlColumnLayout> Columns { get; set; }
	/// <summary>
	/// Creating the list here means Columns is not null even when the XML has no columns element.
	/// </summary>
	public XmlMainGridLayout()
	{
		Columns = new List<XmlColumnLayout>();
	}
}
