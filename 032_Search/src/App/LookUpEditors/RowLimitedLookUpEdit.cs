/*
 * Lookup editor repository item that replaces the default data adapter with a
 * DropDownLookUpAdapter, seeding it with the item's DropDownRows when the adapter is created, and
 * exposes calls to read or change that adapter's row count afterwards.
 */
using Clq0kWPMCaenVmCcHE8;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ListControls;
using DevExpress.XtraEditors.Repository;
using System.Runtime.CompilerServices;
namespace App.LookUpEditors
{
	internal class RowLimitedLookUpEdit : RepositoryItemLookUpEdit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override LookUpListDataAdapter CreateDataAdapter()
		{
			DropDownLookUpAdapter e = new DropDownLookUpAdapter(this);
			e.SetDropDownRows(base.DropDownRows);
			return e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetAdapterDropDownRows()
		{
			// Both accessors rely on DataAdapter being the adapter built by CreateDataAdapter
			// above.
			return (base.DataAdapter as DropDownLookUpAdapter).GetDropDownRows();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAdapterDropDownRows(int e)
		{
			(base.DataAdapter as DropDownLookUpAdapter).SetDropDownRows(e);
		}
	}
}
