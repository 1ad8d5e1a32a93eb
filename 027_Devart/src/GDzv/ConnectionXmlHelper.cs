/*
 * Reads and writes the connection part of a profiler file. Current files keep it in a "connection"
 * element handled by ConnectionSerializer. Legacy files are searched for a descendant "connection"
 * element, and its connection string is rebuilt into a connection model.
 */
using System.Xml;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.SytaTor.SqlServer.Trace;
namespace GDzv;
internal class ConnectionXmlHelper
{
	public static void WriteConnection(XmlWriter xml, ConnectionSerializer serializer)
	{
		xml.WriteStartElement("connection");
		serializer.WriteXml(xml);
		xml.WriteEndElement();
	}
	public static ConnectionSerializer ReadConnection(XmlReader xml)
	{
		ConnectionSerializer connectionSerializer = new ConnectionSerializer();
		connectionSerializer.ReadXml(xml);
		return connectionSerializer;
	}
	/// <summary>
	/// Returns null when no connection descendant exists; otherwise the "string" attribute, the
	/// same name XmlConnectionSettings uses for its connection string, is fed to a builder resolved
	/// for the SQL provider.
	/// </summary>
	public static ConnectionSerializer ReadLegacyConnection(XmlReader xml)
	{
		ConnectionSerializer result = null;
		xml.MoveToContent();
		xml.MoveToContent();
		if (xml.ReadToDescendant("connection"))
		{
			string attribute = xml.GetAttribute("string");
			IConnectionModelBuilder connectionModelBuilder = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IConnectionModelBuilder>();
			connectionModelBuilder.SetConnectionString(attribute);
			result = new ConnectionSerializer(connectionModelBuilder.Build());
		}
		return result;
	}
}
