namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Which label of an operator a comment is.
	/// </summary>
	internal enum PlanCommentKind
	{
		Operation,
		Cost,
		Statistics
	}
}
