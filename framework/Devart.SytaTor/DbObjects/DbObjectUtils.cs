using System.Collections.Generic;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Helpers over lists of objects.
	/// </summary>
	public static class DbObjectUtils
	{
		/// <summary>
		/// The objects by ObjectType, in their order; a kind gets a list only when it occurs.
		/// </summary>
		public static IDictionary<string, IList<IDbObject>> GroupByType(IEnumerable<IDbObject> objects)
		{
			Dictionary<string, IList<IDbObject>> groups = new Dictionary<string, IList<IDbObject>>();
			foreach (IDbObject dbObject in objects)
			{
				IList<IDbObject> list;
				if (!groups.TryGetValue(dbObject.ObjectType, out list))
				{
					list = new List<IDbObject>();
					groups.Add(dbObject.ObjectType, list);
				}
				list.Add(dbObject);
			}
			return groups;
		}
	}
}
