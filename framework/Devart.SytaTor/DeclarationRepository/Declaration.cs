/*
 * A named declaration with a BitSet type, an optional parent and its own property container; only
 * Priority can change after creation.
 */
using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declaration read from a database's catalogue.
	/// </summary>
	public class Declaration : IDeclaration
	{
		public Declaration(string name, BitSet type, IDeclaration parent)
		{
			Name = name;
			Type = type;
			Parent = parent;
			Properties = new DeclarationProperties();
		}

		public string Name { get; private set; }

		public BitSet Type { get; private set; }

		public IDeclaration Parent { get; private set; }

		public IPropertyContainer Properties { get; private set; }

		public DeclarationPriority Priority { get; set; }

		public override string ToString()
		{
			// The text chains through the parent: a parent whose text is dbo and the name Orders
			// give dbo.Orders.
			return Parent == null ? Name : Parent + "." + Name;
		}
	}
}
