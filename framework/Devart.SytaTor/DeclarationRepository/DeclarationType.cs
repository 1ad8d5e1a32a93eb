using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// The kinds of declarations (database objects and their members); each kind is one bit, so
	/// kinds combine with |.
	/// </summary>
	public static class DeclarationType
	{
		public static readonly BitSet Database = new BitSet(0);

		public static readonly BitSet Schema = new BitSet(1);

		public static readonly BitSet Table = new BitSet(2);

		public static readonly BitSet View = new BitSet(3);

		public static readonly BitSet Column = new BitSet(4);

		public static readonly BitSet ForeignKey = new BitSet(5);

		public static readonly BitSet Procedure = new BitSet(6);

		public static readonly BitSet Function = new BitSet(7);

		public static readonly BitSet TableValuedFunction = new BitSet(8);

		public static readonly BitSet Parameter = new BitSet(9);

		public static readonly BitSet Trigger = new BitSet(10);

		public static readonly BitSet DdlTrigger = new BitSet(11);

		public static readonly BitSet Synonym = new BitSet(12);

		public static readonly BitSet Sequence = new BitSet(13);

		/// <summary>
		/// A table function built into the server (OPENJSON, STRING_SPLIT ...).
		/// </summary>
		public static readonly BitSet BuiltInTableFunction = new BitSet(14);

		public static readonly BitSet ApplicationRole = new BitSet(15);

		public static readonly BitSet Assembly = new BitSet(16);

		public static readonly BitSet AssemblyProperty = new BitSet(17);

		public static readonly BitSet AsymKeyProperty = new BitSet(18);

		public static readonly BitSet AsymmetricKey = new BitSet(19);

		public static readonly BitSet AuditSpecification = new BitSet(20);

		public static readonly BitSet AvailabilityGroup = new BitSet(21);

		public static readonly BitSet BrokerPriority = new BitSet(22);

		public static readonly BitSet BuiltInFunction = new BitSet(23);

		public static readonly BitSet Certificate = new BitSet(24);

		public static readonly BitSet ChangeSourceFunction = new BitSet(25);

		public static readonly BitSet CheckConstraint = new BitSet(26);

		public static readonly BitSet ClrDataType = new BitSet(27);

		public static readonly BitSet CollationProperty = new BitSet(28);

		public static readonly BitSet ColumnMasterKey = new BitSet(29);

		public static readonly BitSet ColumnProperty = new BitSet(30);

		public static readonly BitSet ConnectionProperty = new BitSet(31);

		public static readonly BitSet Contract = new BitSet(32);

		public static readonly BitSet Credential = new BitSet(33);

		public static readonly BitSet CryptographicProvider = new BitSet(34);

		/// <summary>
		/// A common table expression of the script (WITH name AS (...)).
		/// </summary>
		public static readonly BitSet CteTable = new BitSet(35);

		public static readonly BitSet CursorParameter = new BitSet(36);

		public static readonly BitSet CursorVariable = new BitSet(37);

		public static readonly BitSet DataBasePropertyEx = new BitSet(38);

		public static readonly BitSet Default = new BitSet(39);

		/// <summary>
		/// The alias of a DML statement's target or source.
		/// </summary>
		public static readonly BitSet DmlAlias = new BitSet(40);

		public static readonly BitSet EncryptionKeyAlgorithm = new BitSet(41);

		public static readonly BitSet Endpoint = new BitSet(42);

		public static readonly BitSet EventNotification = new BitSet(43);

		public static readonly BitSet EventSession = new BitSet(44);

		public static readonly BitSet ExternalLanguage = new BitSet(45);

		public static readonly BitSet FileGroup = new BitSet(46);

		public static readonly BitSet FileGroupProperty = new BitSet(47);

		public static readonly BitSet FileProperty = new BitSet(48);

		public static readonly BitSet FullTextCatalogProperty = new BitSet(49);

		public static readonly BitSet FullTextServiceProperty = new BitSet(50);

		public static readonly BitSet FulltextCatalog = new BitSet(51);

		public static readonly BitSet FulltextStoplist = new BitSet(52);

		public static readonly BitSet Index = new BitSet(53);

		public static readonly BitSet IndexKeyProperty = new BitSet(54);

		public static readonly BitSet IndexProperty = new BitSet(55);

		public static readonly BitSet Label = new BitSet(56);

		/// <summary>
		/// A linked server (sys.servers with is_linked = 1).
		/// </summary>
		public static readonly BitSet LinkedServer = new BitSet(57);

		public static readonly BitSet Login = new BitSet(58);

		public static readonly BitSet LoginProperty = new BitSet(59);

		/// <summary>
		/// A table-valued function reached through a mapping (not offered in lists).
		/// </summary>
		public static readonly BitSet MappedTableValuedFunction = new BitSet(60);

		public static readonly BitSet MessageType = new BitSet(61);

		/// <summary>
		/// A column reference naming several columns (t.*).
		/// </summary>
		public static readonly BitSet MultiColumn = new BitSet(62);

		public static readonly BitSet ObjectProperty = new BitSet(63);

		public static readonly BitSet ObjectPropertyEx = new BitSet(64);

		public static readonly BitSet PartitionFunction = new BitSet(65);

		public static readonly BitSet PartitionScheme = new BitSet(66);

		public static readonly BitSet QueryHint = new BitSet(67);

		public static readonly BitSet Queue = new BitSet(68);

		public static readonly BitSet RemoteServiceBinding = new BitSet(69);

		public static readonly BitSet ResourcePool = new BitSet(70);

		public static readonly BitSet Role = new BitSet(71);

		public static readonly BitSet Route = new BitSet(72);

		public static readonly BitSet Rule = new BitSet(73);

		public static readonly BitSet SearchPropertyList = new BitSet(74);

		/// <summary>
		/// The alias of a select list column.
		/// </summary>
		public static readonly BitSet SelectListAlias = new BitSet(75);

		public static readonly BitSet SensitivityLabel = new BitSet(76);

		public static readonly BitSet SensitivityLabelId = new BitSet(77);

		public static readonly BitSet SensitivityType = new BitSet(78);

		public static readonly BitSet SensitivityTypeId = new BitSet(79);

		/// <summary>
		/// The server itself, as the first part of a four-part name.
		/// </summary>
		public static readonly BitSet Server = new BitSet(80);

		public static readonly BitSet ServerAudit = new BitSet(81);

		public static readonly BitSet ServerAuditSpecification = new BitSet(82);

		public static readonly BitSet ServerProperty = new BitSet(83);

		public static readonly BitSet Service = new BitSet(84);

		public static readonly BitSet SessionProperty = new BitSet(85);

		public static readonly BitSet SqlServerOleDbProvider = new BitSet(86);

		public static readonly BitSet SqlVariantProperty = new BitSet(87);

		public static readonly BitSet Statistic = new BitSet(88);

		public static readonly BitSet SymmetricKey = new BitSet(89);

		public static readonly BitSet SystemDataType = new BitSet(90);

		/// <summary>
		/// A system variable (@@ROWCOUNT ...).
		/// </summary>
		public static readonly BitSet SystemVariable = new BitSet(91);

		public static readonly BitSet TimeZone = new BitSet(92);

		public static readonly BitSet TypeProperty = new BitSet(93);

		public static readonly BitSet User = new BitSet(94);

		/// <summary>
		/// A variable declared in the script.
		/// </summary>
		public static readonly BitSet Variable = new BitSet(95);

		public static readonly BitSet WorkloadGroup = new BitSet(96);

		public static readonly BitSet XmlSchemaCollection = new BitSet(97);

		public static readonly BitSet PrimaryKey = new BitSet(98);

		public static readonly BitSet UniqueConstraint = new BitSet(99);

		/// <summary>
		/// The constraints of a table (those backed by an index among them).
		/// </summary>
		public static readonly BitSet Constraints = PrimaryKey | UniqueConstraint | CheckConstraint | ForeignKey;

		/// <summary>
		/// The objects that belong to a schema (a name of them may be qualified by a schema).
		/// </summary>
		public static readonly BitSet SchemaLevelObjects = Table | View | Procedure | Function | TableValuedFunction | Synonym | Sequence | Trigger | Default | Rule | XmlSchemaCollection | Queue | SystemDataType | ClrDataType;

		/// <summary>
		/// The objects that belong to a server (a name of them may be qualified by a linked server).
		/// </summary>
		public static readonly BitSet ServerLevelObjects = Database | Login | LinkedServer | Endpoint | Credential | ServerAudit | ServerAuditSpecification | AvailabilityGroup | ResourcePool | WorkloadGroup | CryptographicProvider;

		/// <summary>
		/// Procedures and functions of every kind.
		/// </summary>
		public static readonly BitSet Routine = Procedure | Function | TableValuedFunction;
	}
}
