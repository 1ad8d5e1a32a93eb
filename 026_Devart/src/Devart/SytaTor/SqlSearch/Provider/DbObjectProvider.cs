using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SqlSearch.Provider
{
	/// <summary>
	/// Base of the providers' IDbObjectProvider: the object of a result is of the result's type
	/// (GetObjectType); a result that needs describing (NeedDesribe: a column, index or key) also
	/// gets its parent object as owner.
	/// </summary>
	public class DbObjectProvider : IDbObjectProvider
	{
		public IDbObject GetDbObject(IDataConnectionSupport connectionSupport, IFindObjectResult findObjectResult)
		{
			IIocContainer container = ServiceManager.GetContainer(connectionSupport.Provider);
			IDbObject owner = null;
			if (NeedDesribe(findObjectResult) && !string.IsNullOrEmpty(findObjectResult.ParentName))
			{
				owner = new FoundDbObject(container, connectionSupport, findObjectResult.Owner, findObjectResult.Schema, findObjectResult.ParentName, findObjectResult.ParentType, null);
			}
			return new FoundDbObject(container, connectionSupport, findObjectResult.Owner, findObjectResult.Schema, findObjectResult.Name, GetObjectType(findObjectResult), owner);
		}

		/// <summary>
		/// The object type of a result.
		/// </summary>
		protected virtual string GetObjectType(IFindObjectResult findObjectResult)
		{
			return findObjectResult.ObjectType;
		}

		/// <summary>
		/// True when the result's object is known only with its parent; by default when it has a
		/// parent.
		/// </summary>
		protected virtual bool NeedDesribe(IFindObjectResult findObjectResult)
		{
			return !string.IsNullOrEmpty(findObjectResult.ParentName);
		}
	}
}
