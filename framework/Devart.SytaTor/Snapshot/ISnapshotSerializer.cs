using System.Xml;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Snapshot
{
	/// <summary>
	/// Writes database objects of one kind to a snapshot (XML).
	/// </summary>
	public interface ISnapshotSerializer
	{
		/// <summary>
		/// Writes the object's content into the element the writer is in; context is the
		/// snapshot being written (null: none).
		/// </summary>
		void Serialize(XmlWriter writer, object context, IDbObject dbObject);
	}
}
