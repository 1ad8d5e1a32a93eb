using System;
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The objects of one kind that an owner holds (the users of a database, ...); an owner
	/// that reads them on demand gives the collection its reading (CreateChildren).
	/// </summary>
	public abstract class DbObjectCollection : IDbObjectCollection
	{
		private readonly Action<IDbCommandExtension> fill;

		protected DbObjectCollection(string itemType, string owner, Action<IDbCommandExtension> fill)
		{
			ItemType = itemType;
			Owner = owner;
			this.fill = fill;
		}

		public string ItemType { get; private set; }

		public string Owner { get; private set; }

		public bool Filled { get; set; }

		public abstract int Count { get; }

		/// <summary>
		/// Reads the objects (with the command, on a connection the caller locked) unless they
		/// are read already; children is not used.
		/// </summary>
		public virtual void CreateChildren(IList<DbObjectCollection> children, IDbCommandExtension command)
		{
			if (!Filled && fill != null)
			{
				fill(command);
			}
		}

		protected abstract IEnumerator GetItems();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetItems();
		}
	}
}
