using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Several principals of one kind (ItemType) edited together, e.g. the users selected in the
	/// Security Manager.
	/// </summary>
	public class DbPrincipalGroup : DbObject
	{
		private List<IDbPrincipal> users = new List<IDbPrincipal>();

		public DbPrincipalGroup(IIocContainer container, string itemType, string owner, IEnumerable<IDbPrincipal> users, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, string.Empty, owner, connectionSupport, serverInformation)
		{
			ItemType = itemType;
			this.users.AddRange(users);
			IsNotCreated = false;
		}

		public override string ObjectType => ItemType;

		public string ItemType { get; private set; }

		public IList<IDbPrincipal> Users => users;

		/// <summary>
		/// Adds the principals of the group to the list.
		/// </summary>
		public void AddObjects(List<IDbObject> objects)
		{
			foreach (IDbPrincipal user in users)
			{
				IDbObject dbObject = user as IDbObject;
				if (dbObject != null)
				{
					objects.Add(dbObject);
				}
			}
		}

		protected override void CloneInternal(DbObject clone)
		{
			base.CloneInternal(clone);
			List<IDbPrincipal> copies = new List<IDbPrincipal>();
			foreach (IDbPrincipal user in users)
			{
				IDbObject dbObject = user as IDbObject;
				copies.Add(dbObject != null ? (IDbPrincipal)dbObject.CloneTo(null) : user);
			}
			((DbPrincipalGroup)clone).users = copies;
		}
	}
}
