using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A place in a script (after FROM, after EXEC ...): which place it is, the kinds of
	/// declarations it offers, the kinds that may qualify them and the settings the place was
	/// made with.
	/// </summary>
	internal interface ICodeContext : IPropertyContainer
	{
		CodeContexts Id { get; }

		/// <summary>
		/// The kinds of declarations the place offers.
		/// </summary>
		BitSet Types { get; }

		/// <summary>
		/// The kinds that may qualify a name at the place (schema, database ...).
		/// </summary>
		BitSet OwnersTypeFilter { get; }

		/// <summary>
		/// The kinds that may stand right before the name (a table before an index); null when
		/// every owner kind may.
		/// </summary>
		BitSet DirectOwnersTypeFilter { get; }

		KeywordFilter KeywordFilter { get; }

		/// <summary>
		/// Offers the kinds as well, and lets the owner kinds qualify names.
		/// </summary>
		void AddType(BitSet types, BitSet ownerTypes = null);
	}
}
