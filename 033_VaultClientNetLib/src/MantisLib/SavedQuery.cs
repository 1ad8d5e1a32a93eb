using System;

namespace MantisLib
{
	/// <summary>
	/// Work item data carried by the Dragnet service.
	/// </summary>
	[Serializable]
	public class SavedQuery
	{
		public SavedQuery()
		{
		}
	}
}
