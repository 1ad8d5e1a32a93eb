using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a database principal (a user or role): the permissions granted to it are
	/// those of its database's permission models that name it as grantee.
	/// </summary>
	public class SqlPrincipalModel : DbObjectModel
	{
		public SqlPrincipalModel(ObjectModelName name, DbObjectType objectType, ILocation location)
			: base(name, objectType, location)
		{
		}

		/// <summary>
		/// The permissions granted to the principal in its database (the permission models hung
		/// under the database and its objects).
		/// </summary>
		public IEnumerable<IDbObjectModel> Permissions
		{
			get
			{
				IDbObjectModel database = Parent != null ? Parent.Object : null;
				if (database == null)
					return Enumerable.Empty<IDbObjectModel>();
				return Collect(database).OfType<SqlPermissionModel>().Where(p => p.Grantee != null && string.Equals(p.Grantee.Name, Name, System.StringComparison.Ordinal)).Cast<IDbObjectModel>().ToList();
			}
		}

		private static IEnumerable<IDbObjectModel> Collect(IDbObjectModel model)
		{
			foreach (IDbObjectModel member in model.Members.GetMembers())
			{
				yield return member;
				foreach (IDbObjectModel inner in Collect(member))
					yield return inner;
			}
		}
	}
}
