namespace Devart.SytaTor.Snapshot
{
	/// <summary>
	/// Gives the snapshot serializer of a kind of object.
	/// </summary>
	public interface ISerializersFactory
	{
		ISnapshotSerializer GetSerializer(string objectType);
	}
}
