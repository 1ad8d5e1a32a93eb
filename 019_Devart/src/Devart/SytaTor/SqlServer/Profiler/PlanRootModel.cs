using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The root of a plan diagram (drawn by ProfilerRootModelController): the operators, their links
	/// and labels of one statement.
	/// </summary>
	internal class PlanRootModel : RootModel
	{
	}
}
