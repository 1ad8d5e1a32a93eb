using System;

namespace MantisLib
{
	/// <summary>
	/// A status a work item can have.
	/// </summary>
	[Serializable]
	public class MantisStatus
	{
		private int _id;
		private string _name = string.Empty;

		public MantisStatus()
		{
		}

		public int ID { get { return _id; } set { _id = value; } }
		public string Name { get { return _name; } set { _name = value; } }
	}
}
