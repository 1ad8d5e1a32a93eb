namespace DatabaseSelection
{
	using System.Collections.Generic;

	/// <summary>
	/// The databases the search window offers and the ones selected.
	/// </summary>
	internal class DatabaseList
	{
		private readonly List<string> databases = new List<string>();
		private readonly List<string> selected = new List<string>();

		/// <summary>
		/// All databases, in the order the server gave them.
		/// </summary>
		public IList<string> Databases()
		{
			return databases;
		}

		/// <summary>
		/// The selected databases; changes go straight into the selection.
		/// </summary>
		public ICollection<string> SelectedDatabases()
		{
			return selected;
		}
	}
}
