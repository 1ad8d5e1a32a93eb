/*
 * Describes one trace column for XML as a name plus the full name of its .NET type, both stored as
 * attributes.
 */
using GDzv;
using System;
using System.Xml.Serialization;
namespace Devart.SytaTor.SqlServer.Trace.Template;
[Serializable]
public class XmlColumn
{
	[XmlAttribute("name")]
	public string Name { get; set; }
	[XmlAttribute("type")]
	public string TypeName { get; set; }
	/// <summary>
	/// Stores type.FullName, so typeof(int) becomes "System.Int32"; type must not be null.
	/// </summary>
	internal static XmlColumn Create(string name, Type type)
	{
		return new XmlColumn
		{
			Name = name,
			TypeName = type.FullName
		};
	}
}
