using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Tells the objects that source control leaves out (the server's own).
	/// </summary>
	public interface ISystemObjectChecker
	{
		bool IsSystemObject(IDbObject dbObject);
	}
}
