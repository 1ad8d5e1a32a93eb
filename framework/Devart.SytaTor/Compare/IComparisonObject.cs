namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// An object of a comparison result: a schema object pair or a data table pair.
	/// </summary>
	public interface IComparisonObject
	{
	}
}
