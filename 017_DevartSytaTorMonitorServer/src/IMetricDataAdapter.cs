/*
 * Contract for picking records from a data reader, with XML serialization.
 */
using System.Data;
using System.Xml.Serialization;

namespace Devart.SytaTor.Monitor.Server
{
	public interface IMetricDataAdapter : IXmlSerializable
	{
		string Name { get; set; }

		IDataRecord GetNextRecord(IDataReader reader);
	}
}
