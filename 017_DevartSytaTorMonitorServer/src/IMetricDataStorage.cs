/*
 * Stores a metric's rows: Load fills them from a reader through an adapter, GetData returns them
 * and DataSchema describes them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace Devart.SytaTor.Monitor.Server
{
	public interface IMetricDataStorage : IXmlSerializable
	{
		string Name { get; set; }

		IEnumerable<IDataRecord> GetData();

		void Load(IDataReader reader, IMetricDataAdapter adapter);

		PropertyDescriptorCollection DataSchema { get; }
	}
}
