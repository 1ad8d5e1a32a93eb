using System.Collections;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The objects of one kind (ItemType) that an owner holds, e.g. the users of a database.
	/// </summary>
	public interface IDbObjectCollection : IEnumerable
	{
		string ItemType { get; }

		/// <summary>
		/// The name of the object holding the collection (a database; null at server level).
		/// </summary>
		string Owner { get; }

		/// <summary>
		/// True once the objects have been read.
		/// </summary>
		bool Filled { get; }

		int Count { get; }
	}
}
