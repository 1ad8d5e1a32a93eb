using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The name of an object of the kinds given, qualified by as many parts as its name depth
	/// allows: 2 (schema.object), 3 (database.schema.object) or 4 (server.database.schema.object).
	/// </summary>
	internal class ObjectNameContext : CodeContext
	{
		public ObjectNameContext(CodeContexts anContextType, BitSet types)
			: this(anContextType, 3, types)
		{
		}

		public ObjectNameContext(CodeContexts anContextType, int nameDepth, BitSet types)
			: base(anContextType, types | DeclarationType.Schema, GetOwnerTypes(nameDepth))
		{
			NameDepth = nameDepth;
		}

		/// <summary>
		/// The number of parts a name may have at the place.
		/// </summary>
		public int NameDepth { get; private set; }

		private static BitSet GetOwnerTypes(int nameDepth)
		{
			BitSet result = DeclarationType.Schema;
			if (nameDepth >= 3)
			{
				result |= DeclarationType.Database;
			}
			if (nameDepth >= 4)
			{
				result |= DeclarationType.LinkedServer | DeclarationType.Server;
			}
			return result;
		}
	}
}
