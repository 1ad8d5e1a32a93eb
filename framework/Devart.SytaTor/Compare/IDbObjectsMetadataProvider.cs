using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A side of a comparison that gives its objects.
	/// </summary>
	public interface IDbObjectsMetadataProvider : IMetadataProvider
	{
		IList<IDbObject> Objects { get; }
	}
}
