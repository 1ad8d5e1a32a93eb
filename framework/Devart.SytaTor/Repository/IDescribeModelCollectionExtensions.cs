using System;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Lookups in the model collections of a reader context.
	/// </summary>
	public static class IDescribeModelCollectionExtensions
	{
		/// <summary>
		/// The model of the name, searched from index on (then from the start) and index moved
		/// to it; null when the collection has none.
		/// </summary>
		public static IDbObjectModel GetOrCreateModel(IDescribeModelCollection collection, string name, ref int index)
		{
			if (collection == null)
			{
				return null;
			}
			for (int pass = 0; pass < 2; pass++)
			{
				for (int i = pass == 0 ? Math.Max(index, 0) : 0; i < collection.Count; i++)
				{
					if (string.Equals(collection[i].Name, name, StringComparison.Ordinal))
					{
						index = i;
						return collection[i];
					}
				}
			}
			return null;
		}
	}
}
