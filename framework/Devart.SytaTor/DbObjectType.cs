/*
 * Represents object kinds as bits of a BigInteger, so the number of kinds is not capped at 64.
 * Each kind created by the name-only constructor takes the next free bit in declaration order and
 * is registered in known. The | and ^ operators combine masks and return the registered instance
 * when the result is exactly one kind, or otherwise a new unregistered value named after its
 * kinds. Equality and hashing depend only on the mask, while ordering depends on the name. Because
 * static initializers run in textual order, the position of each declaration determines both its
 * bit and whether the fields it uses already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Devart.SytaTor
{
	/// <summary>
	/// The kind of a database object. Kinds combine with | into a set of kinds (e.g. a load-up
	/// mask, Table | View); two values are equal when they hold the same kinds.
	/// </summary>
	public sealed class DbObjectType : IEquatable<DbObjectType>, IComparable<DbObjectType>
	{
		/// <summary>
		/// Must stay the first static field: if it were declared later, it would still be null when
		/// the Server constructor adds to it, and type initialization would fail. A kind's index in
		/// this list is its bit, so Server has mask 1, Database 2 and Schema 4.
		/// </summary>
		private static readonly List<DbObjectType> known = new List<DbObjectType>();
		/// <summary>
		/// The order of these declarations fixes every kind's bit. Inserting a kind in the middle
		/// shifts the masks of all later kinds and changes the order in which Kinds lists them and
		/// combined names join them.
		/// </summary>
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
		public static readonly DbObjectType Permission = new DbObjectType("Permission");
		public static readonly DbObjectType ExtendedProperty = new DbObjectType("ExtendedProperty");
		public static readonly DbObjectType Parameter = new DbObjectType("Parameter");
		public static readonly DbObjectType DataType = new DbObjectType("DataType");
		public static readonly DbObjectType ServerRole = new DbObjectType("ServerRole");
		public static readonly DbObjectType DatabaseRole = new DbObjectType("DatabaseRole");
		public static readonly DbObjectType ApplicationRole = new DbObjectType("ApplicationRole");
		public static readonly DbObjectType Login = new DbObjectType("Login");
		public static readonly DbObjectType DatabasePrincipals = new DbObjectType("DatabasePrincipals");
		public static readonly DbObjectType ServerPrincipals = new DbObjectType("ServerPrincipals");
		public static readonly DbObjectType Assembly = new DbObjectType("Assembly");
		public static readonly DbObjectType AllDataTypes = new DbObjectType("AllDataTypes");
		public static readonly DbObjectType XmlSchemaCollection = new DbObjectType("XmlSchemaCollection");
		public static readonly DbObjectType MessageType = new DbObjectType("MessageType");
		public static readonly DbObjectType Contract = new DbObjectType("Contract");
		public static readonly DbObjectType Service = new DbObjectType("Service");
		public static readonly DbObjectType RemoteServiceBinding = new DbObjectType("RemoteServiceBinding");
		public static readonly DbObjectType Route = new DbObjectType("Route");
		public static readonly DbObjectType FulltextCatalog = new DbObjectType("FulltextCatalog");
		public static readonly DbObjectType SymmetricKey = new DbObjectType("SymmetricKey");
		public static readonly DbObjectType Certificate = new DbObjectType("Certificate");
		public static readonly DbObjectType AsymmetricKey = new DbObjectType("AsymmetricKey");
		public static readonly DbObjectType Endpoint = new DbObjectType("Endpoint");
		public static readonly DbObjectType UserTableType = new DbObjectType("UserTableType");
		public static readonly DbObjectType TableValuedFunction = new DbObjectType("TableValuedFunction");
		public static readonly DbObjectType ScalarFunction = new DbObjectType("ScalarFunction");
		public static readonly DbObjectType Rule = new DbObjectType("Rule");
		public static readonly DbObjectType Default = new DbObjectType("Default");
		public static readonly DbObjectType PlanGuide = new DbObjectType("PlanGuide");
		public static readonly DbObjectType Queue = new DbObjectType("Queue");
		public static readonly DbObjectType Statistic = new DbObjectType("Statistic");
		public static readonly DbObjectType CheckConstraint = new DbObjectType("CheckConstraint");
		public static readonly DbObjectType ForeignKey = new DbObjectType("ForeignKey");
		public static readonly DbObjectType DefaultConstraint = new DbObjectType("DefaultConstraint");
		public static readonly DbObjectType PartitionFunction = new DbObjectType("PartitionFunction");
		public static readonly DbObjectType FulltextStoplist = new DbObjectType("FulltextStoplist");
		public static readonly DbObjectType SearchPropertyList = new DbObjectType("SearchPropertyList");
		public static readonly DbObjectType EventNotification = new DbObjectType("EventNotification");
		public static readonly DbObjectType AuditSpecification = new DbObjectType("AuditSpecification");
		public static readonly DbObjectType ClrType = new DbObjectType("ClrType");
		public static readonly DbObjectType UniqueKey = new DbObjectType("UniqueKey");
		public static readonly DbObjectType Aggregate = new DbObjectType("Aggregate");
		public static readonly DbObjectType BrokerPriority = new DbObjectType("BrokerPriority");
		public static readonly DbObjectType ColumnMasterKey = new DbObjectType("ColumnMasterKey");
		public static readonly DbObjectType ColumnEncryptionKey = new DbObjectType("ColumnEncryptionKey");
		public static readonly DbObjectType SecurityPolicy = new DbObjectType("SecurityPolicy");
		public static readonly DbObjectType ExternalLibrary = new DbObjectType("ExternalLibrary");
		public static readonly DbObjectType ServerAudit = new DbObjectType("ServerAudit");
		public static readonly DbObjectType EventSession = new DbObjectType("EventSession");
		public static readonly DbObjectType ResourcePool = new DbObjectType("ResourcePool");
		public static readonly DbObjectType WorkloadGroup = new DbObjectType("WorkloadGroup");
		public static readonly DbObjectType SensitivityClassification = new DbObjectType("SensitivityClassification");
		public static readonly DbObjectType DatabaseFile = new DbObjectType("DatabaseFile");
		public static readonly DbObjectType DatabaseOption = new DbObjectType("DatabaseOption");

		/// <summary>
		/// Every kind, also those added later.
		/// </summary>
		public static readonly DbObjectType All = new DbObjectType((BigInteger.One << 256) - 1, "All");

		/// <summary>
		/// The kinds that belong to a database and not to one of its schemas.
		/// </summary>
		public static readonly DbObjectType DatabaseLevelObjects = Schema | User | DatabaseRole | ApplicationRole | Assembly | MessageType | Contract | Service | RemoteServiceBinding | Route | FulltextCatalog | SymmetricKey | Certificate | AsymmetricKey | PartitionFunction | PartitionScheme | FileGroup | FulltextStoplist | SearchPropertyList | EventNotification | DdlTrigger | BrokerPriority | ColumnMasterKey | ColumnEncryptionKey | AuditSpecification | ExternalLibrary;

		/// <summary>
		/// The kinds that belong to a schema.
		/// </summary>
		public static readonly DbObjectType SchemaLevelObjects = Table | View | Procedure | Function | TableValuedFunction | ScalarFunction | Synonym | Sequence | DataType | ClrType | UserTableType | XmlSchemaCollection | Rule | Default | Queue | Aggregate | SecurityPolicy;

		/// <summary>
		/// For a registered kind, a single bit; for a combination, the union of its kinds' bits.
		/// </summary>
		private readonly BigInteger mask;
		private readonly string name;

		/// <summary>
		/// Registers the new kind before any later kind is created, which is what makes the next
		/// one take the following bit.
		/// </summary>
		private DbObjectType(string name)
		{
			this.name = name;
			mask = BigInteger.One << known.Count;
			known.Add(this);
		}

		/// <summary>
		/// Does not register the value, so combinations and All never appear in Kinds, in
		/// FromString or in the lookup of Combine.
		/// </summary>
		private DbObjectType(BigInteger mask, string name)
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
			// Yields the kinds in declaration order, so (View | Table).Kinds gives Table, then
			// View.
			get { return known.Where(t => !(mask & t.mask).IsZero); }
		}

		/// <summary>
		/// True when every kind of type is in this one.
		/// </summary>
		public bool Contains(DbObjectType type)
		{
			// Checks that all of type's bits are set here. For example, (Table |
			// View).Contains(Table) is true, while Table.Contains(Table | View) is false, and null
			// gives false. A zero mask, such as Table ^ Table, is contained in every value.
			return type != null && (mask & type.mask) == type.mask;
		}

		/// <summary>
		/// The kind of the given name (case-insensitive).
		/// </summary>
		/// <exception cref="ArgumentException">No kind has the name.</exception>
		public static DbObjectType FromString(string name)
		{
			// Ordinal and case-insensitive, so "view" finds View. Only registered single kinds are
			// searched, so a combined name such as "Table|View" throws.
			DbObjectType type = known.FirstOrDefault(t => string.Equals(t.name, name, StringComparison.OrdinalIgnoreCase));
			if (type == null)
			{
				throw new ArgumentException("Unknown object type: " + name, "name");
			}
			return type;
		}

		public static DbObjectType operator |(DbObjectType left, DbObjectType right)
		{
			// With a null operand, the other operand is returned unchanged, so null | null is
			// null. Comparing with the overloaded == is allowed here because that operator checks
			// references first.
			if (left == null)
			{
				return right;
			}
			if (right == null)
			{
				return left;
			}
			// Table | Table has Table's own mask, so Combine returns the registered Table instance
			// itself.
			return Combine(left.mask | right.mask);
		}

		/// <summary>
		/// The kinds that are in one of the two but not in both (All ^ Column: every kind but
		/// columns).
		/// </summary>
		public static DbObjectType operator ^(DbObjectType left, DbObjectType right)
		{
			if (left == null)
			{
				return right;
			}
			if (right == null)
			{
				return left;
			}
			// Table ^ Table gives mask zero, which holds no kinds and is equal only to other
			// zero-mask values.
			return Combine(left.mask ^ right.mask);
		}

		private static DbObjectType Combine(BigInteger mask)
		{
			// An exact match returns the shared registered instance. Otherwise the name joins the
			// registered kinds whose bits are set, in declaration order, so both Table | View and
			// View | Table are named "Table|View". Bits that belong to no registered kind are left
			// out of the name, so All | Table equals All but is named after every registered kind
			// rather than "All".
			return known.FirstOrDefault(t => t.mask == mask) ?? new DbObjectType(mask, string.Join("|", known.Where(t => !(mask & t.mask).IsZero).Select(t => t.name)));
		}

		public static bool operator ==(DbObjectType left, DbObjectType right)
		{
			// ReferenceEquals is used so the null checks do not call this operator again.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(DbObjectType left, DbObjectType right)
		{
			return !(left == right);
		}

		public bool Equals(DbObjectType other)
		{
			// Values built in different ways are equal when their sets match, for example (Table |
			// View) and (View | Table).
			return !ReferenceEquals(other, null) && other.mask == mask;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DbObjectType);
		}

		/// <summary>
		/// Orders kinds by name (a documentation list sorts its rows by kind with it).
		/// </summary>
		public int CompareTo(DbObjectType other)
		{
			// Ordinal and case-sensitive, so "Table" sorts before "View"; a null other sorts
			// before this value.
			return ReferenceEquals(other, null) ? 1 : string.CompareOrdinal(name, other.name);
		}

		public override int GetHashCode()
		{
			// Derived from the mask, as Equals is, so equal values have equal hash codes.
			return mask.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}
}
