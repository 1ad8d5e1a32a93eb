using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The models of one kind a reader context holds, in the order they were read (readers read
	/// ordered by name, so a lookup may go on from where the last one stopped).
	/// </summary>
	public interface IDescribeModelCollection : IReadOnlyList<IDbObjectModel>
	{
	}
}
