namespace Devart.SytaTor
{
	/// <summary>
	/// A provider's choice of the SQL Search result columns.
	/// </summary>
	public interface ISearchResultItemProvider
	{
		/// <summary>
		/// True when the results show the property as a column.
		/// </summary>
		bool IsBindableProperty(string propertyName);
	}
}
