/*
 * Forms the root "document" element of a saved profiler session file and gathers session, column,
 * rollover, stop, trace file and layout settings. The internal constructor fills it from the
 * wizard view model. Save and Load hand the whole object to the shared ProfilerDocumentSerializer,
 * which writes the connection separately beside this element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.SqlServer.Trace.UI;
using Devart.Data.SqlServer;
using GDzv;
using Devart.SytaTor.SqlServer.Trace.Presentation.WizardModel;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
[XmlRoot("document")]
public class XmlProfilerDocument
{
	public const string CurrentVersion = "1.0";
	[XmlAttribute]
	public string Version { get; set; }
	/// <summary>
	/// Ignored by XmlSerializer because ProfilerDocumentSerializer writes and reads the connection
	/// as its own sibling element and assigns it after loading.
	/// </summary>
	[XmlIgnore]
	public ConnectionSerializer ConnectionModel { get; set; }
	/// <summary>
	/// IsNullable = false makes a null Session be left out instead of written as a nil element.
	/// </summary>
	[XmlElement("session", IsNullable = false)]
	public XmlSession Session { get; set; }
	[XmlArrayItem("column")]
	[XmlArray("columns")]
	public List<XmlColumn> Columns { get; set; }
	[XmlElement("settings")]
	public XmlSessionSettings FileRolloverOptions { get; set; }
	[XmlElement("stopSession")]
	public XmlStopSessionSettings StopSessionSettings { get; set; }
	[XmlElement("traceFile")]
	public XmlTraceFile TraceFile { get; set; }
	[XmlElement("layout")]
	public XmlProfilerControlLayout DocumentLayout { get; set; }
	public XmlProfilerDocument()
	{
	}
	/// <summary>
	/// TraceFile and DocumentLayout are not filled here and stay null; saveSecurity is handed to
	/// ConnectionSerializer as its SaveSecurity setting.
	/// </summary>
	internal XmlProfilerDocument(IDataConnectionModel dataConnectionModel, MobileProfilerProfile viewModel, bool saveSecurity)
	{
		ConnectionModel = new ConnectionSerializer(dataConnectionModel)
		{
			SaveSecurity = saveSecurity
		};
		Session = XmlSession.Create(viewModel.GetSqlProfilerDocument());
		FileRolloverOptions = XmlSessionSettings.Create(viewModel.FileRolloverOptions);
		StopSessionSettings = XmlStopSessionSettings.Create(viewModel.StopTraceEnabled, viewModel.StopTraceAt);
		Columns = new List<XmlColumn>();
		// Each name/type pair from the view model becomes one column entry, in the order
		// GetTraceColumns returns them.
		foreach (KeyValuePair<string, Type> item in viewModel.GetTraceColumns())
		{
			Columns.Add(XmlColumn.Create(item.Key, item.Value));
		}
	}
	/// <summary>
	/// Rejects a null stream before delegating; Version and ConnectionModel come back filled from
	/// the file wrapper, not from this element's own attribute.
	/// </summary>
	internal static XmlProfilerDocument Load(Stream stream)
	{
		Argument.VerifyNotNull(stream, "stream");
		return ProfilerDocumentSerializer.Instance.Load(stream);
	}
	internal void Save(Stream stream)
	{
		Argument.VerifyNotNull(stream, "stream");
		ProfilerDocumentSerializer.Instance.Save(stream, this);
	}
}
