/*
 * Destination chooser that uses the SQL Server snapshot destination control. That control is built
 * with the container of the resolved comparison service, not with this control's own container.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SqlSchemaComparisonDestinationChooseControl : DestinationChooseControl
	{
		public SqlSchemaComparisonDestinationChooseControl(IIocContainer container)
			: base(container)
		{
		}

		protected override SnapshotDestinationControl CreateSnapshotDestinationControl()
		{
			return new App.SqlCompare.SqlSnapshotDestinationControl(Container.Resolve<IComparisonService>().Container);
		}
	}
}
