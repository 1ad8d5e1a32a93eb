using System;

namespace MantisLib
{
	/// <summary>
	/// A work item as a query lists it, with the names of its values.
	/// </summary>
	[Serializable]
	public class MantisItemExpanded
	{
		private int _id;
		private string _title = string.Empty;
		private string _status = string.Empty;

		public MantisItemExpanded()
		{
		}

		public int ID { get { return _id; } set { _id = value; } }
		public string Title { get { return _title; } set { _title = value; } }
		public string Status { get { return _status; } set { _status = value; } }
	}
}
