/*
 * Supplies the fixed text reported when neither a switch nor a project gives a connection.
 */
namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Messages about connections.
	/// </summary>
	internal static class DbStringsRes
	{
		public static string ConnectionNotFound
		{
			get { return "No connection was given: use /connection or a project file with a connection."; }
		}
	}
}
