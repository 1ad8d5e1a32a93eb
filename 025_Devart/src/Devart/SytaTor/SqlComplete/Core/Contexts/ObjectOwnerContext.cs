using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The owner part of an object name: the kinds given, qualified by a database.
	/// </summary>
	internal class ObjectOwnerContext : CodeContext
	{
		public ObjectOwnerContext(CodeContexts anContextType, BitSet types)
			: base(anContextType, types, DeclarationType.Database)
		{
		}
	}
}
