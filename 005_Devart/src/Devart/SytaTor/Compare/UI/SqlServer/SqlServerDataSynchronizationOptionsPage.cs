/*
 * Gives the data synchronization options page the SQL Server options identifier; all other page
 * behaviour comes from the base page.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    internal class SqlServerDataSynchronizationOptionsPage : DataSynchronizationOptionsPage
    {
        public SqlServerDataSynchronizationOptionsPage(IWizard wizard) : base(wizard)
        {
        }

        protected override string OptionsId
        {
            get
            {
                return "SqlServerDataSynchronization";
            }
        }
    }
}
