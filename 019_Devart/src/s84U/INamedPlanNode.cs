namespace s84U
{
	/// <summary>
	/// A plan component that gives the name its node is shown with.
	/// </summary>
	internal interface INamedPlanNode
	{
		string NodeName { get; }
	}
}
