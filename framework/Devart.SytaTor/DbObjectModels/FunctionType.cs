namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The kind of a function.
	/// </summary>
	public enum FunctionType
	{
		ScalarFunction,
		TableValuedFunction,
		Aggregate
	}
}
