using System;

namespace MantisLib
{
	/// <summary>
	/// Work item data carried by the Dragnet service.
	/// </summary>
	[Serializable]
	public class MantisTimeUnit
	{
		private int _id;
		private string _name;

		public MantisTimeUnit()
		{
		}

		public int ID { get { return _id; } set { _id = value; } }
		public string Name { get { return _name; } set { _name = value; } }
	}
}
