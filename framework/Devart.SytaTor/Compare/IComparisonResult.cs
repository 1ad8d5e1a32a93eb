using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a comparison found: an object per pair of source and target objects.
	/// </summary>
	public interface IComparisonResult
	{
		IList<IComparisonObject> ComparisonObjects { get; }
	}
}
