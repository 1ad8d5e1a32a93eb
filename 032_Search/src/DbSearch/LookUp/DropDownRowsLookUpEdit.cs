/*
 * Lookup-edit repository item that uses a DbObjectsDataAdapter and exposes that adapter's visible
 * row count through a getter and a setter.
 */
using DevExpress.XtraEditors.ListControls;
using DevExpress.XtraEditors.Repository;
using DbSearch.DataAdapters;

namespace DbSearch.LookUp
{
  internal class DropDownRowsLookUpEdit: RepositoryItemLookUpEdit
  {
    protected override LookUpListDataAdapter CreateDataAdapter()
    {
      DbObjectsDataAdapter adapter = new DbObjectsDataAdapter(this);
      // The adapter starts with the base DropDownRows value, and SetAdapterRowCount can replace it
      // later.
      adapter.SetData(base.DropDownRows);
      return adapter;
    }

    public int GetAdapterRowCount()
    {
      return (DataAdapter as DbObjectsDataAdapter).GetBestVisibleDropDownRows();
    }

    public void SetAdapterRowCount(int value)
    {
      (DataAdapter as DbObjectsDataAdapter).SetData(value);
    }
  }
}
