namespace Devart.SytaTor
{
	/// <summary>
	/// Pairs the search window's modes with the find providers' modes.
	/// </summary>
	public static class ObjectSearchModes
	{
		/// <summary>
		/// The provider's mode of a window mode: Objects searches the metadata, Attributes (and
		/// its absolute match) the definitions, DataSearch the data; a provider mode stays itself.
		/// </summary>
		public static ObjectSearchMode GetProviderMode(ObjectSearchMode mode)
		{
			switch (mode)
			{
				case ObjectSearchMode.Objects:
					return ObjectSearchMode.Metadata;
				case ObjectSearchMode.Attributes:
				case ObjectSearchMode.Attributes_AbsoluteMatch:
					return ObjectSearchMode.Ddl;
				case ObjectSearchMode.DataSearch:
					return ObjectSearchMode.Data;
				default:
					return mode;
			}
		}
	}
}
