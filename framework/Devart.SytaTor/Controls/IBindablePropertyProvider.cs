using System;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A control whose values a page reads and sets by id, and that tells when one changes.
	/// </summary>
	public interface IBindablePropertyProvider<T>
	{
		event EventHandler<PropertyChangedEventArgs<T>> BindablePropertyChanged;

		/// <summary>
		/// Whether the control holds the value.
		/// </summary>
		bool IsPropertySupported(T propertyId);

		object GetProperty(T propertyId);

		void SetProperty(T propertyId, object value);
	}
}
