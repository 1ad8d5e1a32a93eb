/*
 * Keeps the objects of one kind in a private list and exposes them as a generic IList<T>. The base
 * DbObjectCollection reaches the same items through the Count override and the non-generic
 * GetItems enumerator. Every list member passes straight to List<T>, so nulls and duplicates are
 * accepted and a bad index throws as List<T> does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A list of the objects of one kind that an owner holds.
	/// </summary>
	public class DbObjectCollection<T> : DbObjectCollection, IList<T> where T : IDbObject
	{
		/// <summary>
		/// This list is the only store. The generic members and GetItems both read it, so they
		/// always see the same items in the same order.
		/// </summary>
		private readonly List<T> items = new List<T>();

		public DbObjectCollection(string itemType, string owner)
			: this(itemType, owner, null)
		{
		}

		public DbObjectCollection(string itemType, string owner, Action<IDbCommandExtension> fill)
			: base(itemType, owner, fill)
		{
		}

		public override int Count => items.Count;

		public bool IsReadOnly => false;

		public T this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Add(T item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			items.CopyTo(array, arrayIndex);
		}

		public int IndexOf(T item)
		{
			return items.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			items.Insert(index, item);
		}

		public bool Remove(T item)
		{
			return items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>
		/// Gives the base class an untyped enumerator over the same list the generic GetEnumerator
		/// walks.
		/// </summary>
		protected override IEnumerator GetItems()
		{
			return items.GetEnumerator();
		}
	}
}
