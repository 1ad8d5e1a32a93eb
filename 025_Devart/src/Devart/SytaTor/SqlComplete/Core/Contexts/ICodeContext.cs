namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A place in a script (after FROM, after EXEC ...): which place it is and the settings the
	/// place was made with.
	/// </summary>
	internal interface ICodeContext : IPropertyContainer
	{
		CodeContexts Id { get; }
	}
}
