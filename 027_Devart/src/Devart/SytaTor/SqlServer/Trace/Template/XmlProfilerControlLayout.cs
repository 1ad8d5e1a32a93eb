/*
 * Holds the profiler view layout: two split positions, the layout mode and the main grid's column
 * layout, each as a child element.
 */
using GDzv;
using System;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Trace.UI;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlProfilerControlLayout
{
	[XmlElement("hsplit")]
	public float HorizontalSplitPosition { get; set; }
	[XmlElement("vsplit")]
	public float VerticalSplitPosition { get; set; }
	[XmlElement("mode")]
	public ProfilerLayoutMode LayoutMode { get; set; }
	[XmlElement("grid")]
	public XmlMainGridLayout MainGrid { get; set; }
	/// <summary>
	/// XmlSerializer runs this constructor before reading, so these values remain wherever the XML
	/// omits an element.
	/// </summary>
	public XmlProfilerControlLayout()
	{
		HorizontalSplitPosition = 0.66f;
		VerticalSplitPosition = 0.5f;
		LayoutMode = ProfilerLayoutMode.FullMode;
		MainGrid = new XmlMainGridLayout();
	}
}
