namespace Devart.SytaTor.Snapshot
{
	/// <summary>
	/// The snapshot serializers of the comparison service: objects that write themselves
	/// (IXmlSerializable) are written by XmlSerializableSnapshotSerializer.
	/// </summary>
	public class SerializersFactory : ISerializersFactory
	{
		private static readonly ISnapshotSerializer XmlSerializableSerializer = new XmlSerializableSnapshotSerializer();

		public ISnapshotSerializer GetSerializer(string objectType)
		{
			return XmlSerializableSerializer;
		}
	}
}
