using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declared database object or member (a table, a column, a parameter ...).
	/// </summary>
	public interface IDeclaration
	{
		string Name { get; }

		/// <summary>
		/// One of the DeclarationType kinds.
		/// </summary>
		BitSet Type { get; }

		/// <summary>
		/// The declaration this one belongs to (a table's schema, a column's table); null at the top.
		/// </summary>
		IDeclaration Parent { get; }

		/// <summary>
		/// The other properties of the declaration.
		/// </summary>
		IPropertyContainer Properties { get; }

		/// <summary>
		/// How high the declaration stands in a list of suggestions.
		/// </summary>
		DeclarationPriority Priority { get; }
	}
}
