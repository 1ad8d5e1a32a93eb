using System;

namespace MantisLib
{
	/// <summary>
	/// Work item data carried by the Dragnet service.
	/// </summary>
	[Serializable]
	public class MantisItemComment
	{
		private string _comment;

		public MantisItemComment()
		{
		}

		public string Comment { get { return _comment; } set { _comment = value; } }
	}
}
