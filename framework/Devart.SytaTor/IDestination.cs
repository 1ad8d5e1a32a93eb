namespace Devart.SytaTor
{
	/// <summary>
	/// A chosen source or target of a tool (a connection, a database): whether it can be used.
	/// </summary>
	public interface IDestination
	{
		bool IsValid { get; }

		/// <summary>
		/// The kind of storage the destination is.
		/// </summary>
		StorageTypes Type { get; }

		bool IsPropertySupported(Controls.DestinationProperty property);

		object GetProperty(Controls.DestinationProperty property);

		void SetProperty(Controls.DestinationProperty property, object value);
	}
}
