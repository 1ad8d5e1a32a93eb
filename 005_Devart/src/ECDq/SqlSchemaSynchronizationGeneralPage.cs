/*
 * Options page of the SQL Server schema synchronization wizard; it only overrides OptionsId with a
 * fixed string for the base page to use.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace ECDq {
	internal class SqlSchemaSynchronizationGeneralPage<T> : DatabaseSynchronizationOptionsPage<T> where T : class, Devart.SytaTor.Compare.IComparisonObject {
		public SqlSchemaSynchronizationGeneralPage(Devart.Shell.IWizard wizard)
			: base(wizard) {
		}

		protected override string OptionsId {
			get {
				return "SqlServerSchemaSynchronization";
			}
		}
	}
}
