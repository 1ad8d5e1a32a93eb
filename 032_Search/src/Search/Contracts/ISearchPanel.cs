using Search.ViewModels;

namespace Search.Contracts
{
 /// <summary>
 /// The search window as its results view model sees it.
 /// </summary>
 internal interface ISearchPanel
 {
  /// <summary>
  /// Binds the window to the results view model that was created for it.
  /// </summary>
  void SetViewModel(SearchResultsViewModel viewModel);

  /// <summary>
  /// The results' filter was switched on or off.
  /// </summary>
  void OnFilterActiveChanged();

  /// <summary>
  /// Enables or disables repeating the search.
  /// </summary>
  void SetRefreshEnabled(bool refreshEnable);
 }
}
