namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// A table offered on the static-data page of a link: its name, its schema and the name of its
	/// primary key (null when it has none, so its rows cannot be matched).
	/// </summary>
	public class StaticDataTableItem
	{
		public string Name { get; set; }

		public string Owner { get; set; }

		public string Key { get; set; }
	}
}
