using System.ComponentModel;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// What a progress control shows and asks: the rows of the tasks, Cancel and Skip, and
	/// whether the OK button ends the progress.
	/// </summary>
	public interface IProgressControlPresenter
	{
		BindingList<TaskViewModel> DataSource { get; }

		void Cancel();

		void Skip();

		bool IsOkButtonEnabled();
	}
}
