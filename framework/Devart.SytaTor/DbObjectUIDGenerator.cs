using System.Text;

namespace Devart.SytaTor
{
	/// <summary>
	/// The id is the kind and name of every owner from the top down, then the object's own, e.g.
	/// "Database:Db/Schema:dbo/View:vBroken"; the same object always gets the same id.
	/// </summary>
	public class DbObjectUIDGenerator : IDbObjectUIDGenerator
	{
		public string Generate(IDbObjectModel model, string name)
		{
			StringBuilder uid = new StringBuilder();
			AppendOwners(uid, model.Parent);
			uid.Append(model.ObjectType).Append(':').Append(name ?? model.Name);
			return uid.ToString();
		}

		private static void AppendOwners(StringBuilder uid, IDbObjectReference owner)
		{
			if (owner == null || owner.ObjectType == DbObjectType.Server)
			{
				return;
			}
			AppendOwners(uid, owner.Parent ?? owner.Object?.Parent);
			uid.Append(owner.ObjectType).Append(':').Append(owner.Name ?? owner.Object?.Name).Append('/');
		}
	}
}
