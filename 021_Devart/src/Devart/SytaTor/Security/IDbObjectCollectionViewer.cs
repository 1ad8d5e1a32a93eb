using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The summary grid the Security Manager shows for a selected collection (the users of a
	/// database, the logins, ...): one row per object.
	/// </summary>
	public interface IDbObjectCollectionViewer
	{
		/// <summary>
		/// Shows one row per object of the collection.
		/// </summary>
		void ShowCollection(IDbObjectCollection collection);

		/// <summary>
		/// The rows shown: the name, the object, then the viewer's own columns.
		/// </summary>
		System.Data.DataTable Rows { get; }
	}
}
