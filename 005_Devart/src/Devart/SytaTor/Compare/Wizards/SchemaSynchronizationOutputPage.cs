using Devart.Shell;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The output page of a schema synchronization wizard: the script is saved to a file (and
	/// opened in an editor) or executed on the target.
	/// </summary>
	public class SchemaSynchronizationOutputPage : DatabaseSynchronizationOutputPage<SchemaComparisonObject>
	{
		public SchemaSynchronizationOutputPage(IWizard wizard)
			: base(wizard)
		{
		}
	}
}
