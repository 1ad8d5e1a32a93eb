/*
 * Stores a named connection and its connection string as XML attributes, plus a category
 * identifier.
 */
using GDzv;
using System;
using System.Xml.Serialization;
using Devart.SytaTor;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlConnectionSettings
{
	[XmlAttribute("name")]
	public string ConnectionName { get; set; }
	[XmlAttribute("string")]
	public string ConnectionString { get; set; }
	[XmlAttribute("category")]
	public Guid Category { get; set; }
	/// <summary>
	/// Copies only the name and the connection string from the live connection; Category is not set
	/// here and keeps its default.
	/// </summary>
	internal static XmlConnectionSettings Create(IDataConnection dataConnection)
	{
		return new XmlConnectionSettings
		{
			ConnectionName = dataConnection.Name,
			ConnectionString = dataConnection.ConnectionSupport.ConnectionString
		};
	}
}
