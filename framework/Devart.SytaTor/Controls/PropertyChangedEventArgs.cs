using System;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A bindable value of a control has changed: the id of the value.
	/// </summary>
	public class PropertyChangedEventArgs<T> : EventArgs
	{
		public PropertyChangedEventArgs(T propertyId)
		{
			PropertyId = propertyId;
		}

		public T PropertyId { get; private set; }
	}
}
