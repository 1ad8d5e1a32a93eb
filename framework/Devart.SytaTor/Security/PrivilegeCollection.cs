using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The privileges of a principal, kept in the order of Privilege.Key after Sort.
	/// </summary>
	public class PrivilegeCollection : List<Privilege>
	{
		/// <summary>
		/// The index of the first privilege with this name, or -1.
		/// </summary>
		public int IndexOf(string name)
		{
			return FindIndex(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// A copy holding copies of the privileges.
		/// </summary>
		public PrivilegeCollection Clone()
		{
			PrivilegeCollection clone = new PrivilegeCollection();
			foreach (Privilege privilege in this)
			{
				clone.Add((Privilege)privilege.Clone());
			}
			return clone;
		}
	}
}
