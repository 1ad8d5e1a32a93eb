/*
 * Wraps the errors as a read-only ICollection; the constructor copies the given sequence into its
 * own list, so later changes to that sequence do not show here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// The errors of a SqlException, in the order the server sent them.
	/// </summary>
	public sealed class SqlErrorCollection : ICollection
	{
		private readonly List<SqlError> errors;

		internal SqlErrorCollection(IEnumerable<SqlError> errors)
		{
			this.errors = new List<SqlError>(errors);
		}

		public int Count => errors.Count;

		public SqlError this[int index] => errors[index];

		/// <summary>
		/// The collection itself serves as SyncRoot.
		/// </summary>
		object ICollection.SyncRoot => this;

		bool ICollection.IsSynchronized => false;

		public void CopyTo(Array array, int index)
		{
			((ICollection)errors).CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return errors.GetEnumerator();
		}
	}
}
