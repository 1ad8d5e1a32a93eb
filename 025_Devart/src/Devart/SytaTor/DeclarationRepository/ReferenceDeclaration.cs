using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declaration that stands for another one, as a synonym stands for its target.
	/// </summary>
	public class ReferenceDeclaration : Declaration, IDeclarationReference
	{
		public ReferenceDeclaration(string name, BitSet type, IDeclaration parent)
			: base(name, type, parent)
		{
		}

		public ReferenceDeclaration(string name, BitSet type, IDeclaration parent, string referencedName, BitSet referencedType)
			: base(name, type, parent)
		{
			ReferencedName = referencedName;
			ReferencedType = referencedType;
		}

		public string ReferencedName { get; private set; }

		public BitSet ReferencedType { get; private set; }

		/// <summary>
		/// The declaration referred to; null while it is not resolved.
		/// </summary>
		public IDeclaration ReferencedDeclaration { get; set; }
	}
}
