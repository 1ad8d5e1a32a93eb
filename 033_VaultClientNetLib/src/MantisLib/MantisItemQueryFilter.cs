using System;

namespace MantisLib
{
	/// <summary>
	/// What a work item query selects.
	/// </summary>
	[Serializable]
	public class MantisItemQueryFilter
	{
		private int _projectID;
		private string _titleContains = string.Empty;

		public MantisItemQueryFilter()
		{
		}

		public int ProjectID { get { return _projectID; } set { _projectID = value; } }
		/// <summary>
		/// Text the title must contain; empty selects every item.
		/// </summary>
		public string TitleContains { get { return _titleContains; } set { _titleContains = value; } }
	}
}
