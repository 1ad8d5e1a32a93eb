namespace Devart.Shell
{
	/// <summary>
	/// A view the shell's find searches: the control that takes the search now (SearchTarget),
	/// the one after it (NextTarget) and how many items it searches.
	/// </summary>
	public interface ITextSearchProvider
	{
		int ItemCount { get; }

		ITextSearchProvider NextTarget { get; }

		ITextSearchProvider SearchTarget { get; }
	}
}
