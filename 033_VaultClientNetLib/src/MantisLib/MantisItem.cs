/*
 * Holds one work item's ID, project, status, title and description as plain get/set properties; it
 * is serializable and is passed to DragnetWebService.AddItemComment. Title and description start
 * as empty strings.
 */
using System;

namespace MantisLib
{
	/// <summary>
	/// A work item as it is added or modified.
	/// </summary>
	[Serializable]
	public class MantisItem
	{
		private int _id;
		private int _projectID;
		private string _title = string.Empty;
		private string _description = string.Empty;
		private int _statusID;

		public MantisItem()
		{
		}

		public int ID { get { return _id; } set { _id = value; } }
		public int ProjectID { get { return _projectID; } set { _projectID = value; } }
		public string Title { get { return _title; } set { _title = value; } }
		public string Description { get { return _description; } set { _description = value; } }
		public int StatusID { get { return _statusID; } set { _statusID = value; } }
	}
}
