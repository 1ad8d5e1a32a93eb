using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The pairs a comparison of objects found.
	/// </summary>
	public class ObjectsComparisonResult : IComparisonResult
	{
		private readonly List<IComparisonObject> comparisonObjects = new List<IComparisonObject>();

		public IList<IComparisonObject> ComparisonObjects
		{
			get { return comparisonObjects; }
		}
	}
}
