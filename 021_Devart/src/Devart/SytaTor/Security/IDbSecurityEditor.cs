using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The editor control the Security Manager shows for a selected object.
	/// </summary>
	public interface IDbSecurityEditor
	{
		/// <summary>
		/// The page list and the object the control edits.
		/// </summary>
		DbSecurityEditor DbObjectEditor { get; }

		/// <summary>
		/// Shows the object (as read from the database) for editing.
		/// </summary>
		void EditObject(DbObject dbObject);
	}
}
