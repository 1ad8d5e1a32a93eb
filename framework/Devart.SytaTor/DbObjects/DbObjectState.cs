namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Whether an object is in the database (DbObject.ObjectState).
	/// </summary>
	public enum DbObjectState
	{
		Existing = 0,
		New = 1
	}
}
