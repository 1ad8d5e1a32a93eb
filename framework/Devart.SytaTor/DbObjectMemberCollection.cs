using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// The members of an object by kind.
	/// </summary>
	public class DbObjectMemberCollection : Dictionary<DbObjectType, IList<IDbObjectModel>>
	{
		/// <summary>
		/// The kinds of members a repository loads below the object; null loads every kind.
		/// </summary>
		public DbObjectType LoadUpMask { get; set; }

		/// <summary>
		/// Adds the model to the list of its kind.
		/// </summary>
		public void Add(IDbObjectModel model)
		{
			IList<IDbObjectModel> list;
			if (!TryGetValue(model.ObjectType, out list))
			{
				list = new List<IDbObjectModel>();
				Add(model.ObjectType, list);
			}
			list.Add(model);
		}

		private readonly List<DbObjectType> loadUpTypes = new List<DbObjectType>();

		/// <summary>
		/// Marks a kind of members as not read yet: a repository reads them when they are asked
		/// for (GetMembers).
		/// </summary>
		public void AddLoadUpType(DbObjectType type)
		{
			if (!loadUpTypes.Contains(type))
			{
				loadUpTypes.Add(type);
			}
		}

		/// <summary>
		/// Marks a kind of members as read.
		/// </summary>
		public void RemoveLoadUpType(DbObjectType type)
		{
			loadUpTypes.Remove(type);
		}

		/// <summary>
		/// True while the kind of members is marked as not read yet.
		/// </summary>
		public bool IsLoadUpType(DbObjectType type)
		{
			return loadUpTypes.Contains(type);
		}

		/// <summary>
		/// The members of every kind.
		/// </summary>
		public IEnumerable<IDbObjectModel> GetMembers()
		{
			List<IDbObjectModel> members = new List<IDbObjectModel>();
			foreach (IList<IDbObjectModel> list in Values)
			{
				members.AddRange(list);
			}
			return members;
		}

		/// <summary>
		/// The members of the kind (an empty list when there are none).
		/// </summary>
		public IList<IDbObjectModel> GetMembersOfType(DbObjectType type)
		{
			IList<IDbObjectModel> list;
			return type != null && TryGetValue(type, out list) ? new List<IDbObjectModel>(list) : new List<IDbObjectModel>();
		}

		/// <summary>
		/// The members of every kind the mask holds, kind by kind.
		/// </summary>
		public IList<IDbObjectModel> GetMembersByMask(DbObjectType mask)
		{
			List<IDbObjectModel> members = new List<IDbObjectModel>();
			foreach (KeyValuePair<DbObjectType, IList<IDbObjectModel>> pair in this)
			{
				if (mask != null && mask.Contains(pair.Key))
				{
					members.AddRange(pair.Value);
				}
			}
			return members;
		}
	}
}
