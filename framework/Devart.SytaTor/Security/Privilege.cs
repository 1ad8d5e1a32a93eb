using System;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A permission on an object (ObjectOwner.ObjectName, a column of it when Column is set), on a
	/// schema (ObjectType "Schema") or, with no object, server or database wide.
	/// </summary>
	public class Privilege : PrivilegeBase, IComparable<Privilege>
	{
		public Privilege(string name, string objectName, string objectOwner)
			: base(name)
		{
			ObjectName = objectName;
			ObjectOwner = objectOwner;
		}

		public string ObjectName { get; set; }

		public string ObjectOwner { get; set; }

		public string ObjectType { get; set; }

		public string Column { get; set; }

		/// <summary>
		/// The key the privilege is matched by: object, column and name (case-insensitive).
		/// </summary>
		public string Key
		{
			get { return string.Join("\u0001", ObjectOwner ?? string.Empty, ObjectName ?? string.Empty, Column ?? string.Empty, Name ?? string.Empty).ToUpperInvariant(); }
		}

		public int CompareTo(Privilege other)
		{
			return other == null ? 1 : string.CompareOrdinal(Key, other.Key);
		}
	}
}
