using System.Collections;
using System.ComponentModel;
using Devart.Shell.Controls;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.SytaTor.FindInvalidObjects.Models;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.FindInvalidObjects.ViewModel
{
	/// <summary>
	/// Base of the providers' result view models: a row per error of each object found.
	/// </summary>
	public abstract class InvalidObjectResultViewModel : IInvalidObjectResultViewModel
	{
		private IList items = new BindingList<ResultViewModelItem>();

		public IList Items
		{
			get { return items; }
			protected set { items = value; }
		}

		public virtual void AddResult(InvalidObjectModel result)
		{
			foreach (InvalidObjectError error in result.Errors)
			{
				items.Add(new ResultViewModelItem(result, error));
			}
		}

		public virtual void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// Binds the rows: a column per property of the rows, the check column editable, the
		/// database and type shown with image combo boxes.
		/// </summary>
		public virtual void SetupGridView(CheckColumnGridView gridView)
		{
			gridView.SetDataSource(items);
			gridView.Columns["Checked"].ColumnEdit = new RepositoryItemCheckEdit();
			gridView.Columns["Database"].ColumnEdit = new RepositoryItemImageComboBox();
			gridView.Columns["Type"].ColumnEdit = new RepositoryItemImageComboBox();
		}
	}
}
