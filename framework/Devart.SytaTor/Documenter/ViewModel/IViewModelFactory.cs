using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// Makes the view model the documenter document shows for a node of the documentation tree
	/// (registered per provider).
	/// </summary>
	public interface IViewModelFactory
	{
		/// <summary>
		/// The event aggregator of the document the view models belong to.
		/// </summary>
		IEventAggregator Events { get; set; }

		INotifyPropertyChanged CreateViewModel(IDocModel model, IIncludedSection includedSection);
	}
}
