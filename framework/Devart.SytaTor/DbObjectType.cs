using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor
{
	/// <summary>
	/// The kind of a database object. Kinds combine with | into a set of kinds (e.g. a load-up
	/// mask, Table | View); two values are equal when they hold the same kinds.
	/// </summary>
	public sealed class DbObjectType : IEquatable<DbObjectType>
	{
		private static readonly List<DbObjectType> known = new List<DbObjectType>();

		public static readonly DbObjectType Server = new DbObjectType("Server");
		public static readonly DbObjectType Database = new DbObjectType("Database");
		public static readonly DbObjectType Schema = new DbObjectType("Schema");
		public static readonly DbObjectType Table = new DbObjectType("Table");
		public static readonly DbObjectType View = new DbObjectType("View");
		public static readonly DbObjectType Procedure = new DbObjectType("Procedure");
		public static readonly DbObjectType Function = new DbObjectType("Function");
		public static readonly DbObjectType Trigger = new DbObjectType("Trigger");
		public static readonly DbObjectType DdlTrigger = new DbObjectType("DdlTrigger");
		public static readonly DbObjectType Synonym = new DbObjectType("Synonym");
		public static readonly DbObjectType Index = new DbObjectType("Index");
		public static readonly DbObjectType Column = new DbObjectType("Column");
		public static readonly DbObjectType Sequence = new DbObjectType("Sequence");
		/// <summary>
		/// A type name that names no known type (what the Copilot's converter answers for it).
		/// </summary>
		public static readonly DbObjectType Unknown = new DbObjectType("Unknown");
		public static readonly DbObjectType FileGroup = new DbObjectType("FileGroup");
		public static readonly DbObjectType PartitionScheme = new DbObjectType("PartitionScheme");
		public static readonly DbObjectType User = new DbObjectType("User");

		private readonly long mask;
		private readonly string name;

		private DbObjectType(string name)
		{
			this.name = name;
			mask = 1L << known.Count;
			known.Add(this);
		}

		private DbObjectType(long mask, string name)
		{
			this.mask = mask;
			this.name = name;
		}

		/// <summary>
		/// The kind's name ("View"); the names joined with | for a set of kinds.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The single kinds this value holds.
		/// </summary>
		public IEnumerable<DbObjectType> Kinds
		{
			get { return known.Where(t => (mask & t.mask) != 0); }
		}

		/// <summary>
		/// True when every kind of type is in this one.
		/// </summary>
		public bool Contains(DbObjectType type)
		{
			return type != null && (mask & type.mask) == type.mask;
		}

		/// <summary>
		/// The kind of the given name (case-insensitive).
		/// </summary>
		/// <exception cref="ArgumentException">No kind has the name.</exception>
		public static DbObjectType FromString(string name)
		{
			DbObjectType type = known.FirstOrDefault(t => string.Equals(t.name, name, StringComparison.OrdinalIgnoreCase));
			if (type == null)
			{
				throw new ArgumentException("Unknown object type: " + name, "name");
			}
			return type;
		}

		public static DbObjectType operator |(DbObjectType left, DbObjectType right)
		{
			if (left == null)
			{
				return right;
			}
			if (right == null)
			{
				return left;
			}
			long mask = left.mask | right.mask;
			return known.FirstOrDefault(t => t.mask == mask) ?? new DbObjectType(mask, string.Join("|", known.Where(t => (mask & t.mask) != 0).Select(t => t.name)));
		}

		public static bool operator ==(DbObjectType left, DbObjectType right)
		{
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(DbObjectType left, DbObjectType right)
		{
			return !(left == right);
		}

		public bool Equals(DbObjectType other)
		{
			return !ReferenceEquals(other, null) && other.mask == mask;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DbObjectType);
		}

		public override int GetHashCode()
		{
			return mask.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}
}
