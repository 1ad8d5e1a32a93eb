/*
 * Binds the generic additional-scripts wizard page to data comparison objects; the constructor
 * only passes the wizard to the base page.
 */
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;

namespace Devart.SytaTor.Compare.Wizards
{
    public class DataSynchronizationAdditionalScriptsPage : DatabaseSynchronizationAdditionalScriptsPage<DataComparisonObject>
    {
        public DataSynchronizationAdditionalScriptsPage(Devart.Shell.IWizard wizard) : base(wizard)
        {
        }
    }
}
