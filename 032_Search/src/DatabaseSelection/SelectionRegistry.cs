namespace DatabaseSelection
{
	using System.Collections.Generic;

	/// <summary>
	/// The database selections of the open search windows, to restore a connection's selection.
	/// </summary>
	internal class SelectionRegistry
	{
		private readonly List<DatabaseSelectionModel> models = new List<DatabaseSelectionModel>();

		public void Register(DatabaseSelectionModel model)
		{
			if (!models.Contains(model))
			{
				models.Add(model);
			}
		}

		public IEnumerable<DatabaseSelectionModel> Models()
		{
			return models;
		}
	}
}
