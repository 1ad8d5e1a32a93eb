using Devart.Shell;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that sets up a schema comparison: its pages edit SchemaComparison.
	/// </summary>
	public abstract class SchemaComparisonWizard : SytaTorWizard
	{
		private readonly SchemaComparison schemaComparison = new SchemaComparison();

		protected SchemaComparisonWizard(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// The comparison the wizard's pages edit.
		/// </summary>
		public SchemaComparison SchemaComparison
		{
			get { return schemaComparison; }
		}

		/// <summary>
		/// Writes the command-line arguments that run the comparison as set up to a file.
		/// </summary>
		public abstract void SaveArgumentsFile(string fileName);
	}
}
