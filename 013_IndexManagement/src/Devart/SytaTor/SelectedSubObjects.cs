using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// What the Index Manager is opened for (the argument of the "ShowIndexManager" command): a
	/// connection and database and, optionally, an object of the database and names selected in
	/// it. Any part may be null.
	/// </summary>
	public class SelectedSubObjects
	{
		public SelectedSubObjects(IDataConnectionSupport connectionSupport, string databaseName, string parentFullName, IEnumerable<string> selectedObjects)
		{
			ConnectionSupport = connectionSupport;
			DatabaseName = databaseName;
			ParentFullName = parentFullName;
			SelectedObjects = selectedObjects;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public string DatabaseName { get; private set; }

		public string ParentFullName { get; private set; }

		public IEnumerable<string> SelectedObjects { get; private set; }
	}
}
