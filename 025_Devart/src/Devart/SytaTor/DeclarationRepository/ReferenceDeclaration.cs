using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declaration that stands for another one, as a synonym stands for its target.
	/// </summary>
	public class ReferenceDeclaration : Declaration
	{
		public ReferenceDeclaration(string name, BitSet type, IDeclaration parent)
			: base(name, type, parent)
		{
		}

		/// <summary>
		/// The declaration referred to; null while it is not resolved.
		/// </summary>
		public IDeclaration ReferencedDeclaration { get; set; }
	}
}
