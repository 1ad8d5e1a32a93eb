namespace oDF0
{
	/// <summary>
	/// A criterion to read one object of a database by: its schema and name, and its object id
	/// (-1 while the server's id is not known).
	/// </summary>
	internal class SampleObject
	{
		public string Name { get; set; }

		public string SchemaName { get; set; }

		public long ObjectId { get; set; }
	}
}
