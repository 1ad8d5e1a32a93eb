namespace Devart.SytaTor
{
	/// <summary>
	/// A property provider whose properties can be set.
	/// </summary>
	public interface IPropertyContainer : IPropertyProvider
	{
		void SetProperty(string propertyId, object value);
	}
}
