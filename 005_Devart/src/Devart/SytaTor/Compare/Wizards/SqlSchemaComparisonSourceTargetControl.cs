/*
 * Adapts the generic source/target selection control for SQL schema comparison by supplying a
 * schema-comparison-specific destination chooser that shares this control's container.
 */
using Devart.SytaTor.Controls;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using Devart.SytaTor.Compare;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
    public class SqlSchemaComparisonSourceTargetControl : SourceTargetControl
    {
        public SqlSchemaComparisonSourceTargetControl(StorageTypes types, IIocContainer container)
            : base(types, container)
        {
        }

        protected override DestinationChooseControl CreateDestinationControl()
        {
            // Each call builds a new chooser and gives it the inherited Container.
            return new SqlSchemaComparisonDestinationChooseControl(this.Container);
        }
    }
}
