using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The models of one kind a reader context holds.
	/// </summary>
	public class DescribeModelCollection : List<IDbObjectModel>, IDescribeModelCollection
	{
		public DescribeModelCollection(IEnumerable<IDbObjectModel> models)
			: base(models)
		{
		}
	}
}
