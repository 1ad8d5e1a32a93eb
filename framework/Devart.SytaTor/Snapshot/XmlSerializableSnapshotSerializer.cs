using System;
using System.Xml;
using System.Xml.Serialization;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Snapshot
{
	/// <summary>
	/// Writes an object that writes itself (IXmlSerializable).
	/// </summary>
	public class XmlSerializableSnapshotSerializer : ISnapshotSerializer
	{
		/// <exception cref="NotSupportedException">The object does not write itself.</exception>
		public void Serialize(XmlWriter writer, object context, IDbObject dbObject)
		{
			IXmlSerializable serializable = dbObject as IXmlSerializable;
			if (serializable == null)
			{
				throw new NotSupportedException("Objects of type " + dbObject.ObjectType + " cannot be written to a snapshot.");
			}
			serializable.WriteXml(writer);
		}
	}
}
