using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor.Security;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// The users or the roles of a SqlSecurity; what is added or removed is also added to or
	/// removed from the security's principals, which privilege lookups read.
	/// </summary>
	public class SqlPrincipalCollection<T> : CollectionBase, IEnumerable<T> where T : IDbPrincipal
	{
		private readonly IList<IDbPrincipal> principals;

		public SqlPrincipalCollection(IList<IDbPrincipal> principals)
		{
			this.principals = principals;
		}

		public T this[int index]
		{
			get { return (T)List[index]; }
		}

		public void Add(T item)
		{
			List.Add(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			principals.Add((IDbPrincipal)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			principals.Remove((IDbPrincipal)value);
		}

		protected override void OnClear()
		{
			foreach (object item in List)
			{
				principals.Remove((IDbPrincipal)item);
			}
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			foreach (object item in List)
			{
				yield return (T)item;
			}
		}
	}
}
