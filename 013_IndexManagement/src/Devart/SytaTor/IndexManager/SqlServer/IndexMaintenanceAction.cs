/*
 * The action chosen for an index during refresh: none, reorganize or rebuild.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
	using Devart.SytaTor.IndexManager;
	using Devart.Shell;

	internal enum IndexMaintenanceAction
	{
		None,
		Reorganize,
		Rebuild,
	}
}
