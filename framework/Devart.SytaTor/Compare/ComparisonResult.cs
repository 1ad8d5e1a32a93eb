using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The pairs a comparison found.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the pairs.</typeparam>
	public class ComparisonResult<TComparisonObject> : List<TComparisonObject>
	{
		public IList<TComparisonObject> ComparisonObjects
		{
			get { return this; }
		}
	}
}
