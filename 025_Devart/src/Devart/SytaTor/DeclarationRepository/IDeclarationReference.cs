using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declaration that stands for another one named by it (a synonym and its base object).
	/// </summary>
	public interface IDeclarationReference : IDeclaration
	{
		/// <summary>
		/// The name of the declaration referred to, as written ("[dbo].[Orders]").
		/// </summary>
		string ReferencedName { get; }

		/// <summary>
		/// The kinds the declaration referred to may be; null when unknown.
		/// </summary>
		BitSet ReferencedType { get; }

		/// <summary>
		/// The declaration referred to; null while it is not resolved.
		/// </summary>
		IDeclaration ReferencedDeclaration { get; set; }
	}
}
