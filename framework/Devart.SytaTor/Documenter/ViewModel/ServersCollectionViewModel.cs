using Devart.Shell;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The view model of the project's collection of servers.
	/// </summary>
	public class ServersCollectionViewModel : CollectionViewModel
	{
		public ServersCollectionViewModel(DocModelCollection model, IIncludedSection includedSection, IEventAggregator eventAggregator)
			: base(model, includedSection, eventAggregator)
		{
		}
	}
}
