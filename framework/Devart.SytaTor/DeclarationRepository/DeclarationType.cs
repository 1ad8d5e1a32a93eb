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

		/// <summary>
		/// Procedures and functions of every kind.
		/// </summary>
		public static readonly BitSet Routine = Procedure | Function | TableValuedFunction;
	}
}
